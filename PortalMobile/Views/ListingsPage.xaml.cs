/*
 * Code-behind for a page listing Drupal listings. Each constructor builds its view model as
 * unfiltered, category-filtered or location-filtered, binds it and sets the title. Listings load
 * whenever the page appears. A tap opens a detail page, and clearing the search text hides the
 * search bar.
 */
using PortalMobile.Models.Drupal;
using PortalMobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListingsPage : ContentPage
    {
        /// <summary>
        /// The same instance is assigned to BindingContext, so this field and the bindings share
        /// one state.
        /// </summary>
        private ListingsPageViewModel viewModel;

        public ListingsPage()
        {
            InitializeComponent();
            viewModel = new ListingsPageViewModel();
            BindingContext = viewModel;
        }

        // Constructor for category filtering
        public ListingsPage(string categoryUuid, string categoryName = null)
        {
            InitializeComponent();
            viewModel = new ListingsPageViewModel(categoryUuid, categoryName);
            BindingContext = viewModel;

            Title = string.IsNullOrEmpty(categoryName) ? "Επιχειρήσεις" : $"Επιχειρήσεις: {categoryName}";
        }

        // Constructor for location filtering
        public ListingsPage(string locationUuid, string locationName, bool isLocation)
        {
            InitializeComponent();
            // isLocation is never read. It only keeps this overload's signature apart from the
            // category constructor, which also takes two strings.
            viewModel = new ListingsPageViewModel(null, null, locationUuid, locationName);
            BindingContext = viewModel;

            Title = string.IsNullOrEmpty(locationName) ? "Επιχειρήσεις" : $"Επιχειρήσεις: {locationName}";
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, including the return from a detail page, so listings are
            // reloaded each time.
            await viewModel.LoadListingsAsync();
        }

        private async void OnListingTapped(object sender, ItemTappedEventArgs e)
        {
            // Selection is cleared only after the awaited push finishes, and also for items that
            // are not listings.
            if (e.Item is DrupalListing listing)
            {
                await Navigation.PushAsync(new ListingDetailPage(listing));
            }

            // Deselect item
            ((ListView)sender).SelectedItem = null;
        }

        private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // When search bar is cleared, hide it
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                // Whitespace-only text is replaced with an empty string before the search command
                // runs.
                if (BindingContext is ListingsPageViewModel viewModel)
                {
                    viewModel.IsSearchBarVisible = false;
                    viewModel.SearchText = string.Empty;
                    viewModel.PerformSearchCommand.Execute(null);
                }
            }
        }
    }
}
