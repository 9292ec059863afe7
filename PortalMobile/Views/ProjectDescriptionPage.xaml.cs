/*
 * Xamarin.Forms page that only loads its XAML layout, compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectDescriptionPage : ContentPage
    {
        public ProjectDescriptionPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
