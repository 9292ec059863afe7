/*
 * Header control made of a horizontal stack: a content slot for the leading view, followed by a
 * label for the title. The three bindable properties hold no view state of their own. Each one's
 * change callback copies the new value into the matching private child, so Title, LeadingView and
 * FontAttributes always show through those two children. The field initializers create the
 * children before the constructor body runs, so the callbacks always find them.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PortalMobile.Controls
{
    /// <summary>
    /// Page header: the leading view (a back or menu button) followed by the title.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TitleView : ContentView
    {
        /// <summary>
        /// The callback runs only when the value changes; with the default null the label stays
        /// empty until Title is set.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(TitleView), null,
            propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable).titleLabel.Text = (string)newValue);

        public static readonly BindableProperty LeadingViewProperty = BindableProperty.Create(nameof(LeadingView), typeof(View), typeof(TitleView), null,
            propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable).leadingContent.Content = (View)newValue);

        /// <summary>
        /// FontAttributes set here is written straight onto the label, so it takes precedence over
        /// the value the NavBarLabelStyle style gives.
        /// </summary>
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(TitleView), FontAttributes.None,
            propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable).titleLabel.FontAttributes = (FontAttributes)newValue);

        /// <summary>
        /// Slot for LeadingView; setting LeadingView to null clears the slot.
        /// </summary>
        private readonly ContentView leadingContent = new ContentView { VerticalOptions = LayoutOptions.Center };

        /// <summary>
        /// The 16-unit horizontal margin is the only gap between the leading view and the title,
        /// and FillAndExpand lets the title take all the remaining width.
        /// </summary>
        private readonly Label titleLabel = new Label
        {
            Margin = new Thickness(16, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center
        };

        public TitleView()
        {
            // A dynamic resource, so the label follows a later replacement of NavBarLabelStyle in
            // the resources.
            titleLabel.SetDynamicResource(StyleProperty, "NavBarLabelStyle");
            Padding = new Thickness(8);
            // Spacing 0 leaves the label's margin as the only space between the two children.
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0, Children = { leadingContent, titleLabel } };
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public View LeadingView
        {
            get { return (View)GetValue(LeadingViewProperty); }
            set { SetValue(LeadingViewProperty, value); }
        }

        public FontAttributes FontAttributes
        {
            get { return (FontAttributes)GetValue(FontAttributesProperty); }
            set { SetValue(FontAttributesProperty, value); }
        }
    }
}
