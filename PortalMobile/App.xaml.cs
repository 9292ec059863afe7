using PortalMobile.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortalMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            // The start page searches local businesses; the other pages are pushed from it.
            MainPage = new NavigationPage(new StartPage());
        }
    }
}
