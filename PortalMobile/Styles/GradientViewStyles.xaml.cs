/*
 * Code-behind whose constructor loads this class's build-time compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace PortalMobile.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GradientViewStyles
    {
        public GradientViewStyles()
        {
            // Without this call, nothing declared in the XAML gets loaded.
            InitializeComponent();
        }
    }
}
