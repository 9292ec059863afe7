/*
 * Xamarin.Forms page whose constructor only loads its XAML-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoDataPage : ContentPage
    {
        public NoDataPage()
        {
            // Builds the page from its compiled XAML markup.
            InitializeComponent();
        }
    }
}
