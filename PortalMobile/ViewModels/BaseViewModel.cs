using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace PortalMobile.ViewModels
{
    /// <summary>
    /// Change notification and the app's navigation stack, shared by the view models.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        // The app's MainPage is a NavigationPage; pages are pushed on and popped from it.
        protected static INavigation Navigation => Application.Current.MainPage.Navigation;

        public Command BackButtonCommand { get; } = new Command(async () => await Navigation.PopAsync());

        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            OnPropertyChanged(propertyName);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
