/*
 * A Grid-based XAML template that registers three object-typed bindable properties, so a page can
 * bind values onto it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]
    public partial class ArticleListTemplate : Grid
    {
        /// <summary>
        /// Each property defaults to null and binds one-way, so values flow from the source into
        /// the template and are not pushed back.
        /// </summary>
        public static readonly BindableProperty ParentBindingContextProperty = BindableProperty.Create(nameof(ParentBindingContext), typeof(object),
           typeof(ArticleListTemplate), null, BindingMode.OneWay);

        public static readonly BindableProperty ParentElementProperty = BindableProperty.Create(nameof(ParentElement), typeof(object),
            typeof(ArticleListTemplate), null, BindingMode.OneWay);

        public static readonly BindableProperty ChildElementProperty = BindableProperty.Create(nameof(ChildElement), typeof(object),
            typeof(ArticleListTemplate), null, BindingMode.OneWay);

        /// <summary>
        /// The wrappers only forward to GetValue and SetValue, and bindings set the registered
        /// property directly, so logic added here would be bypassed.
        /// </summary>
        public object ParentBindingContext
        {
            get { return GetValue(ParentBindingContextProperty); }
            set { SetValue(ParentBindingContextProperty, value); }
        }

        public object ParentElement
        {
            get { return GetValue(ParentElementProperty); }
            set { SetValue(ParentElementProperty, value); }
        }

        public object ChildElement
        {
            get { return GetValue(ChildElementProperty); }
            set { SetValue(ChildElementProperty, value); }
        }

        public ArticleListTemplate()
        {
            // Builds the children declared in the XAML, which do not exist until this returns.
            InitializeComponent();
        }
    }
}
