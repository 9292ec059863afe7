/*
 * Code-behind for a build-time compiled XAML resource dictionary that loads its markup entries
 * when constructed.
 */
namespace PortalMobile.Styles
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelStyles : ResourceDictionary
    {
        public LabelStyles()
        {
            // Without this call, the dictionary holds none of its XAML-declared entries.
            this.InitializeComponent();
        }
    }
}
