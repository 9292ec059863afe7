/*
 * Gives the settings page its frame in code. The constructor loads the XAML, then swaps in a
 * template that stacks a title bar above a ContentPresenter holding the page's own content. The
 * title bar's back button gets its command from the page's BindingContext, and its style and text
 * from a resource lookup that checks the page before the application.
 */
using PortalMobile.Controls;
using Syncfusion.XForms.Buttons;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage
    {
        private ContentPage settingPage;

        public SettingsPage()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the page resources loaded from XAML are there when
            // the template looks up keys.
            ControlTemplate = CreatePageTemplate();
        }

        private ControlTemplate CreatePageTemplate()
        {
            return new ControlTemplate(() =>
            {
                var layout = new StackLayout { Spacing = 0 };

                var titleView = new TitleView();
                titleView.SetValue(TitleView.TitleProperty, "Settings");
                titleView.SetValue(VisualElement.BackgroundColorProperty, Color.CornflowerBlue);

                var backButton = new SfButton { StyleId = "backButton" };
                // TemplateBinding resolves against the templated page, so this path reaches the
                // page's BindingContext.
                backButton.SetBinding(SfButton.CommandProperty, new TemplateBinding("BindingContext.BackButtonCommand"));
                // The command receives the button itself as its parameter.
                backButton.SetValue(SfButton.CommandParameterProperty, backButton);
                backButton.Style = (Style)FindResource("IconButtonStyle");
                // A missing key gives null, which leaves the default style or no text.
                backButton.Text = (string)FindResource("Back");
                backButton.SetValue(SfButton.TextColorProperty, Color.White);

                titleView.SetValue(TitleView.LeadingViewProperty, backButton);

                layout.Children.Add(titleView);
                // Marks where the page's Content appears, below the title bar.
                layout.Children.Add(new ContentPresenter());
                return layout;
            });
        }

        private object FindResource(string key)
        {
            // Page resources win over application resources with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
