using System;
using PortalMobile.Backend;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfNavigationDrawer.XForms;

namespace PortalMobile.Views
{
    /// <summary>
    /// This is the app's main page, where users can look for points of interest.
    /// </summary>
    public partial class StartPage
    {
        /// <summary>
        /// Runs when a location button is tapped; any sender that is not a Button is ignored.
        /// </summary>
        private async void OnLocationSelected(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button == null)
            {
                return;
            }

            // Menu entries carry an em dash as decoration, so it is stripped and whitespace
            // trimmed to get the bare name used for display and lookup.
            var locationName = button.Text.Replace("—", "").Trim();
            BtnLocations.Text = locationName;
            BtnLocations.TextColor = Color.FromHex("#333333");
            _selectedLocationName = locationName;
            // Cleared before the lookup so an earlier location's identifier never stays paired
            // with the new name.
            _selectedLocationUuid = null;

            try
            {
                var client = new LornetorAPIClient();
                var locationUuid = await client.GetListingLocationUuidByNameAsync(locationName);
                // A null or empty reply leaves the identifier null; a reply for a location that
                // is no longer the selected one is dropped.
                if (!string.IsNullOrEmpty(locationUuid) && _selectedLocationName == locationName)
                {
                    _selectedLocationUuid = locationUuid;
                }
            }
            catch (Exception)
            {
                // A failed lookup leaves the identifier null.
            }

            LocationsMenu.IsVisible = false;
            LocationsMenu.Opacity = 0;

            // Without an identifier the search would ignore the location the button shows, so the
            // button goes back to all locations and the user is told. The all-locations entry
            // needs no identifier.
            if (_selectedLocationUuid == null && _selectedLocationName == locationName && locationName != "Όλες οι Τοποθεσίες")
            {
                BtnLocations.Text = "Όλες οι Τοποθεσίες";
                await DisplayAlert("Τοποθεσίες", "Δεν βρέθηκε τοποθεσία: " + locationName, "OK");
            }
        }
    }
}
