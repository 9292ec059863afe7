using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading.Tasks;
using PortalMobile.Backend;
using PortalMobile.Helpers;
using PortalMobile.Models.Drupal;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PortalMobile.ViewModels
{
    /// <summary>
    /// One listing as ListingDetailPage shows it. The amenity names arrive after construction.
    /// </summary>
    public class DrupalListingDetailPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Turns one listing into the read-only values ListingDetailPage binds to. The constructor
        /// copies the attributes, strips or cleans HTML, rewrites a YouTube link and parses the
        /// coordinates. It then starts loading amenity names without awaiting them, so the
        /// constructor returns at once and Amenities fills in as each name arrives.
        /// </summary>
        public DrupalListingDetailPageViewModel(DrupalListing listing)
        {
            // listing and its Attributes must be non-null; every later line reads from them.
            var attributes = listing.Attributes;
            Title = attributes.Title;
            Address = attributes.Address;
            Email = attributes.Email;
            Phone = attributes.Phone;
            Website = attributes.Website;
            // With no body, the ?. passes null on instead of reading value.
            Description = HtmlHelper.StripAllHtml(attributes.Body?.value);
            OpeningHours = HtmlHelper.CleanHtmlLineBreaks(attributes.FieldListingTime?.Value);
            Facebook = attributes.Facebook;
            // A YouTube watch page can't be framed; its embed page can.
            EmbeddedVideoUrl = attributes.Video?.Replace("youtube.com/watch?v=", "youtube.com/embed/");
            Price = attributes.Price;
            // A listing without a map point stays at 0, 0.
            double.TryParse(attributes.FieldListingMap?.Lat, NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude);
            double.TryParse(attributes.FieldListingMap?.Lon, NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude);
            Latitude = latitude;
            Longitude = longitude;
            MapLabel = attributes.Title;
            // CanExecute is false when there is no Facebook link, and since Facebook is read-only
            // it never changes.
            OpenFacebookCommand = new Command(async () => await Launcher.OpenAsync(Facebook), () => !string.IsNullOrEmpty(Facebook));

            // Amenities is already created by its initializer before this line runs, so the loader
            // can add to it at once.
            _ = LoadAmenitiesAsync(attributes.FieldListingAmenities);
        }

        public string Title { get; }
        public string Address { get; }
        public string Email { get; }
        public string Phone { get; }
        public string Website { get; }
        public string Description { get; }
        public string OpeningHours { get; }
        public string Facebook { get; }
        public string EmbeddedVideoUrl { get; }
        public string Price { get; }
        public double Latitude { get; }
        public double Longitude { get; }
        public string MapLabel { get; }
        public Command OpenFacebookCommand { get; }
        public ObservableCollection<Amenity> Amenities { get; } = new ObservableCollection<Amenity>();

        private async Task LoadAmenitiesAsync(DrupalFieldMultipleReference amenities)
        {
            // Without amenity references the list stays empty.
            if (amenities?.Data == null) return;

            // Names are fetched one request at a time in the order of Data, so they appear in that
            // order; a null name, such as from a failed lookup, is skipped.
            var client = new LornetorAPIClient();
            foreach (var amenity in amenities.Data)
            {
                var name = await client.GetAmenityNameByIdAsync(amenity.Id);
                if (name != null)
                {
                    Amenities.Add(new Amenity { Display = name });
                }
            }
        }

        /// <summary>
        /// Wraps a name in Display so the amenity list can bind to it.
        /// </summary>
        public class Amenity
        {
            public string Display { get; set; }
        }
    }
}
