/*
 * Shows one listing's details by wrapping it in a view model used for binding, then centering the
 * map on its coordinates with a single pin.
 */
using PortalMobile.ViewModels;
using Xamarin.Forms;
using PortalMobile.Models.Drupal;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListingDetailPage : ContentPage
    {
      
        public ListingDetailPage(DrupalListing listing)
        {
            // Must run first so the XAML-named BusinessMap exists before it is used below.
            InitializeComponent();
            BindingContext = new DrupalListingDetailPageViewModel(listing);
            if (BindingContext is DrupalListingDetailPageViewModel vm)
            {
                // Center map at listing coordinates
                var position = new Position(vm.Latitude, vm.Longitude);
                // A 1 km radius around the listing shows an area about 2 km across.
                BusinessMap.MoveToRegion(Xamarin.Forms.Maps.MapSpan.FromCenterAndRadius(position, Distance.FromKilometers(1)));
                
                // Add pin
                BusinessMap.Pins.Add(new Pin
                {
                    Label = vm.MapLabel,
                    Position = position,
                    Type = PinType.Place
                });
            }
        }
    }
}
