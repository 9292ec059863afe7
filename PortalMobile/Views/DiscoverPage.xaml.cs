/*
 * Handles taps on page tiles: a tapped Grid scales down and back, then its ClassId is looked up as
 * a location name, opening a listings page for the returned id or showing an alert if none comes
 * back.
 */
using System;
using PortalMobile.Backend;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiscoverPage : ContentPage
    {
        public DiscoverPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only Grid senders are handled, and any other sender does nothing.
        /// </summary>
        private async void OnTileTapped(object sender, EventArgs e)
        {
            // --- "Pop" animation ------------------------------------------------
            // Press-down then release.
            if (sender is Grid g) {
                // Each step takes 80 ms and is awaited, so the lookup starts only after the tile
                // is back to full size.
                await g.ScaleTo(0.98, 80, Easing.CubicOut);
                await g.ScaleTo(1.0,  80, Easing.CubicIn);

                // --- Destination lookup → push ListingsPage -------------------------
                string locationName = g.ClassId;
                var client = new LornetorAPIClient();
                string uuid = await client.GetListingLocationUuidByNameAsync(locationName);
                // A null or empty id is treated as not found.
                if (!string.IsNullOrEmpty(uuid)) {
                    await Navigation.PushAsync(new ListingsPage(uuid, locationName, isLocation: true));
                } else {
                    await DisplayAlert("Ανακαλύψτε", "Δεν βρέθηκε τοποθεσία: " + locationName, "OK");
                }
            }
        }
    }
}
