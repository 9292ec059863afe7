namespace PortalMobile.ViewModels
{
    /// <summary>
    /// Only the back button acts: the locale is fixed (Constants.SetLocale).
    /// </summary>
    public class SettingsPageViewModel : BaseViewModel
    {
    }
}
