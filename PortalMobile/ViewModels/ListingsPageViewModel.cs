/*
 * Loads and filters business listings. The constructors fix the scope: none for all listings, a
 * category, or a category with a location. LoadListingsAsync fetches for that scope, attaches the
 * included images and keeps the result in loadedListings. ShowMatchingListings copies the entries
 * that match SearchText into the bound Listings, and PerformSearchCommand runs it again on demand.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using PortalMobile.Backend;
using PortalMobile.Helpers;
using PortalMobile.Models.Drupal;
using Xamarin.Forms;

namespace PortalMobile.ViewModels
{
    /// <summary>
    /// The listings of a location, of a category, or all of them; Listings shows those that match
    /// SearchText.
    /// </summary>
    public class ListingsPageViewModel : BaseViewModel
    {
        private readonly string categoryUuid;
        private readonly string locationUuid;
        /// <summary>
        /// The full result of the last load; filtering always starts from here, so a search never
        /// narrows an earlier search.
        /// </summary>
        private List<DrupalListing> loadedListings = new List<DrupalListing>();
        private string searchText;

        public ListingsPageViewModel()
        {
            PerformSearchCommand = new Command(ShowMatchingListings);
        }

        public ListingsPageViewModel(string categoryUuid, string categoryName) : this()
        {
            this.categoryUuid = categoryUuid;
        }

        /// <summary>
        /// Chains through the category constructor, so both ids are set; at load time the location
        /// takes precedence.
        /// </summary>
        public ListingsPageViewModel(string categoryUuid, string categoryName, string locationUuid, string locationName) : this(categoryUuid, categoryName)
        {
            this.locationUuid = locationUuid;
        }

        public ObservableCollection<DrupalListing> Listings { get; } = new ObservableCollection<DrupalListing>();

        public string SearchText
        {
            get { return searchText; }
            // Setting the text does not filter; only PerformSearchCommand or a new load applies
            // it.
            set { SetProperty(ref searchText, value); }
        }

        /// <summary>
        /// No notification is raised, so the value must be set before the page binds.
        /// </summary>
        public bool IsSearchBarVisible { get; set; } = true;

        public Command PerformSearchCommand { get; }

        public async Task LoadListingsAsync()
        {
            var client = new LornetorAPIClient();
            // Precedence: location, then category, then all. Example: with both ids set, only the
            // location request is made.
            var response = locationUuid != null ? await client.GetListingsByLocationUuidAsync(locationUuid)
                : categoryUuid != null ? await client.GetListingsByCategoryUuidAsync(categoryUuid)
                : await client.GetListingsAsync();
            // A failed request keeps the listings already shown.
            if (response?.Data == null) return;

            // The images are mapped before the listings are shown, so rows bind to listings that
            // already carry them.
            DrupalHelper.MapListingImages(response.Data, response.Included);
            // The whole set is replaced, never merged with the previous one.
            loadedListings = response.Data;
            ShowMatchingListings();
        }

        // Empty text shows every loaded listing.
        private void ShowMatchingListings()
        {
            // Clears and refills rather than updating in place. A listing matches when its title,
            // address or HTML-stripped body contains the trimmed text, ignoring case: "  hotel "
            // matches "Grand Hotel". A null field gives a null index, which fails the >= 0 test
            // and so matches nothing.
            Listings.Clear();
            foreach (var listing in loadedListings.Where(l => string.IsNullOrWhiteSpace(SearchText)
                || new[] { l.Attributes.Title, l.Attributes.Address, HtmlHelper.StripAllHtml(l.Attributes.Body?.value) }
                    .Any(text => text?.IndexOf(SearchText.Trim(), StringComparison.OrdinalIgnoreCase) >= 0)))
            {
                Listings.Add(listing);
            }
        }
    }
}
