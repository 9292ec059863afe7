/*
 * Code-behind for the start screen: the user picks a category or location from two dropdown panels
 * that fade in and out, the choice is kept in private fields, and the search button opens a
 * listings page for that choice. A stored location UUID takes precedence over a category. When no
 * category UUID is stored, the category button's text is used as a fallback lookup key. The other
 * handlers close the side drawer and then push a page, replace the app's root page, open an
 * external link, or start a phone call.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using System.Net.Http;
using Newtonsoft.Json;
using PortalMobile.ViewModels;
using PortalMobile.DataService;
using PortalMobile.Parameters; // ServiceResources για social URLs, ListingCategories

namespace PortalMobile.Views
{
    public partial class StartPage : ContentPage
    {
        // ΚΡΑΤΑΜΕ ΤΑ SELECTIONS ΓΙΑ ΝΑ ΜΠΟΡΕΣΕΙΣ ΝΑ ΕΚΤΕΛΕΣΕΙΣ ΑΝΑΖΗΤΗΣΗ
        private string _selectedCategoryUuid;
        /// <summary>
        /// Checked first by the search handler. When the name is null, the location button's
        /// current text is shown as the title instead.
        /// </summary>
        private string _selectedLocationUuid;
        private string _selectedLocationName;

        public StartPage()
        {
            InitializeComponent();
        }

        // --- ΚΛΕΙΣΙΜΟ ΣΤΟ OUTSIDE TAP ---
        private void OnPageTapped(object sender, EventArgs e)
        {
            if (CategoriesMenu.IsVisible || LocationsMenu.IsVisible)
            {
                CategoriesMenu.IsVisible = false;
                LocationsMenu.IsVisible = false;
            }
        }


        // --- ΑΝΑΖΗΤΗΣΗ ---
        private async void OnSearchClicked(object sender, EventArgs e)
        {
            // 1) Αν έχει επιλεγεί συγκεκριμένη τοποθεσία
            //    → άνοιξε ListingsPage με location context
            if (!string.IsNullOrEmpty(_selectedLocationUuid))
            {
                // Any exception from the push is caught. The app root is then replaced by a new
                // NavigationPage holding the same listings page, which discards the existing
                // navigation stack.
                try
                {
                    await Navigation.PushAsync(new ListingsPage(_selectedLocationUuid, _selectedLocationName ?? BtnLocations.Text, isLocation: true));
                }
                catch
                {
                    Application.Current.MainPage = new NavigationPage(new ListingsPage(_selectedLocationUuid, _selectedLocationName ?? BtnLocations.Text, isLocation: true));
                }
                return;
            }

            // 2) Διαφορετικά τρέξε τη λογική Category → Listings
            var displayName = (BtnCategories.Text ?? "").Trim();
            // A stored category UUID wins over whatever the button text says.
            if (!string.IsNullOrEmpty(_selectedCategoryUuid))
            {
                await LaunchListingsAsync(_selectedCategoryUuid, displayName);
                return;
            }

            // Fallback lookup: the button text is trimmed and upper-cased before use as a map key,
            // so a label of "abc " is looked up as "ABC".
            if (ListingCategories.Map.TryGetValue(displayName.ToUpperInvariant(), out var uuid))
            {
                await LaunchListingsAsync(uuid, (BtnCategories.Text ?? "").Trim());
            }
            else
            {
                // With no match, an unfiltered ListingsPage is opened through its parameterless
                // constructor.
                await LaunchListingsAsync(null, null);
            }
        }

        // --- Κατηγορίες dropdown ---
        private async void OnCategoriesClicked(object sender, EventArgs e)
        {
            // Αν είναι ανοιχτά τα locations, κλείσ’ τα πρώτα
            if (LocationsMenu.IsVisible)
            {
                // Closing the other panel first keeps both dropdowns from being open at once. The
                // view is hidden only after the 120 ms fade, so it stops taking taps once it is
                // invisible.
                await LocationsMenu.FadeTo(0, 120);
                LocationsMenu.IsVisible = false;
            }

            await ToggleMenuAsync(CategoriesMenu, anchor: BtnCategories);
        }

        // --- Τοποθεσίες dropdown ---
        private async void OnLocationsClicked(object sender, EventArgs e)
        {
            // Αν είναι ανοιχτά οι κατηγορίες, κλείσ’ τες πρώτα
            if (CategoriesMenu.IsVisible)
            {
                await CategoriesMenu.FadeTo(0, 120);
                CategoriesMenu.IsVisible = false;
            }

            await ToggleMenuAsync(LocationsMenu, anchor: BtnLocations);
        }
          /// <summary>
          /// Handles a button inside the categories panel. The trimmed label becomes both the text
          /// of the categories button and the map key for the UUID. The panel closes without
          /// animation.
          /// </summary>
          private void OnCategoryClicked(object sender, EventArgs e)
        {
            if (sender is Button b)
            {
                var clickedName = b.Text.Trim();

                // Εμφάνιση επιλεγμένης κατηγορίας μέσα στο ίδιο κουμπί
                BtnCategories.Text = clickedName;
                // The darker colour marks the button as showing a real selection rather than its
                // prompt text.
                BtnCategories.TextColor = Color.FromHex("#333333");

                // Αποθήκευση UUID (να εμφανίζεται αυτό στο αίτημα)
                if (ListingCategories.Map.TryGetValue(clickedName.ToUpperInvariant(), out var uuid))
                    _selectedCategoryUuid = uuid;
                else
                    _selectedCategoryUuid = null; // θα γίνει fallback στο listing

                // Κλείσιμο του dropdown
                CategoriesMenu.IsVisible = false;
                // Opacity is reset to 0 to match the state a fade-out leaves behind.
                CategoriesMenu.Opacity = 0;
            }
        }

        /// <summary>
        /// Prepares the shared search view model before navigating. Results are cleared and a
        /// single prompt item is added, so the search page opens with instructions instead of stale
        /// results.
        /// </summary>
        private void generalSearch_Clicked(object sender, EventArgs e)
        {
            SearchDataService.Instance.SearchViewModel.ArticlesList.Clear();
            SearchDataService.Instance.SearchViewModel.ArticlesList.Add(new ArticleViewModel() { ArticleTitle = "ΓΡΑΨΤΕ ΜΙΑ ΛΕΞΗ ΚΛΕΙΔΙ ΓΙΑ ΝΑ ΠΡΑΓΜΑΤΟΠΟΙΗΣΕΤΕ ΑΝΑΖΗΤΗΣΗ"});
            // The push is not awaited, so the handler returns before navigation finishes.
            Navigation.PushAsync(new GeneralSearchPage());
        }

        /// <summary>
        /// Same selection logic as OnCategoryClicked, but the name comes from the tap recognizer's
        /// CommandParameter.
        /// </summary>
        private void OnCategoryTap(object sender, EventArgs e)
        {
            var name = (sender as TapGestureRecognizer)?.CommandParameter as string;
            if (!string.IsNullOrEmpty(name))
            {
                BtnCategories.Text = name;
                BtnCategories.TextColor = Color.FromHex("#333333");

                if (ListingCategories.Map.TryGetValue(name.ToUpperInvariant(), out var uuid))
                    _selectedCategoryUuid = uuid;
                else
                    _selectedCategoryUuid = null;
            }
            // The panel closes even when the parameter is missing or empty, and in that case the
            // previous selection is left unchanged.
            CategoriesMenu.IsVisible = false;
            CategoriesMenu.Opacity = 0;
        }

        /// <summary>
        /// Unlike OnLocationsClicked, this toggles the locations panel without first closing the
        /// categories panel.
        /// </summary>
        private async void OnToggleLocations(object sender, EventArgs e)
        {
            await ToggleMenuAsync(LocationsMenu, anchor: BtnLocations);
        }

        // ----------------------------
        // Animated Dropdown
        // ----------------------------
        private async Task ToggleMenuAsync(View menu, View anchor = null)
        {
            // A null menu makes the call a no-op.
            if (menu == null) return;

            // Open panel: fade out over 120 ms, then hide. Closed panel: set opacity to 0 before
            // showing it, then fade in over 150 ms, so it never appears at its old opacity first.
            if (menu.IsVisible)
            {
                // Fade-out
                await menu.FadeTo(0, 120, Easing.CubicOut);
                menu.IsVisible = false;
            }
            else
            {
                // Fade-in
                menu.Opacity = 0;
                menu.IsVisible = true;
                await menu.FadeTo(1, 150, Easing.CubicIn);
            }
        }

        // --- Εκτέλεση αναζήτησης και άνοιγμα Listings ---
        private async Task LaunchListingsAsync(string categoryUuid, string categoryName)
        {
            // A null or empty UUID opens the unfiltered listings page. The catch below uses the
            // same fallback of replacing the root page with a new NavigationPage.
            try
            {
                if (!string.IsNullOrEmpty(categoryUuid))
                {
                    await Navigation.PushAsync(new ListingsPage(categoryUuid, categoryName));
                }
                else
                {
                    await Navigation.PushAsync(new ListingsPage());
                }
            }
            catch
            {
                if (!string.IsNullOrEmpty(categoryUuid))
                    Application.Current.MainPage = new NavigationPage(new ListingsPage(categoryUuid, categoryName));
                else
                    Application.Current.MainPage = new NavigationPage(new ListingsPage());
            }
        }

        // --- Hamburger / Drawer toggle ---
        private void hamburgerButton_Clicked(object sender, EventArgs e)
        {
            // The null-conditional call skips the toggle when the drawer reference is null.
            navigationDrawer?.ToggleDrawer();
        }

        // Πλοήγηση στην αρχική σελίδα
        private void HomeButton_Clicked(object sender, EventArgs e)
        {
            if (navigationDrawer != null) navigationDrawer.IsOpen = false;
            // Replaces the root with a fresh StartPage, so the navigation stack is dropped and all
            // selection fields start out null again.
            Application.Current.MainPage = new NavigationPage(new StartPage());
        }

        // Κουμπί "Εξερευνήστε την περιοχή" → DiscoverPage
        private async void DiscoverButton_Clicked(object sender, EventArgs e)
        {
            // The drawer is closed before pushing, so it is not left open behind the new page.
            if (navigationDrawer != null) navigationDrawer.IsOpen = false;
            await Navigation.PushAsync(new DiscoverPage());
        }

        // Μενού ΣΤΡΑΤΗΓΙΚΟ ΠΡΟΓΡΑΜΜΑ → ProjectDescriptionPage
        private async void ProjectDescriptionButton_Clicked(object sender, EventArgs e)
        {
            if (navigationDrawer != null) navigationDrawer.IsOpen = false;
            await Navigation.PushAsync(new ProjectDescriptionPage());
        }

        // Drawer → ΔΕΛΤΙΑ ΤΥΠΟΥ → MainPage (νέα σελίδα MainPage.xaml)
        private async void DeltiaTypou_Clicked(object sender, EventArgs e)
        {
            if (navigationDrawer != null) navigationDrawer.IsOpen = false;
            await Navigation.PushAsync(new MainPage());
        }

        // Drawer → ΕΠΙΜΕΛΗΤΗΡΙΟ (open in browser)
        private async void EpimelitirioButton_Clicked(object sender, EventArgs e)
        {
            if (navigationDrawer != null) navigationDrawer.IsOpen = false;
            // Launcher hands the address to the system browser; the app stays on this page.
            await Launcher.OpenAsync("https://businesspromotionservices.chamber.example/");
        }

        // Drawer → ΕΠΙΚΟΙΝΩΝΙΑ
        private async void EpikoinoniaButton_Clicked(object sender, EventArgs e)
        {
            if (navigationDrawer != null) navigationDrawer.IsOpen = false;
            await Launcher.OpenAsync("https://businesspromotionservices.chamber.example/el/contact");
        }

        // Drawer → ΕΠΙΧΕΙΡΗΣΕΙΣ (προεπιλεγμένη λίστα επιχειρήσεων)
        private async void EpixeiriseisButton_Clicked(object sender, EventArgs e)
        {
            if (navigationDrawer != null) navigationDrawer.IsOpen = false;
            // Opens the listings page with no category or location filter.
            await Navigation.PushAsync(new ListingsPage());
        }

        // Τηλέφωνο επικοινωνίας (κλήση)
        private void telephoneButton_Clicked(object sender, EventArgs e)
        {
            // Any exception from the dialer, for example on a device that cannot place calls, is
            // swallowed, so the tap simply does nothing.
            try { PhoneDialer.Open("+302100000000"); } catch { /* αν δεν έχει phone app */ }
        }

        // Social links από ServiceResources
        [Obsolete]
        private void facebookButton_Clicked(object sender, EventArgs e)
        {
            // Device.OpenUri is marked obsolete in Xamarin.Forms, and the attribute on the handler
            // suppresses that warning inside it. new Uri throws if the configured string is not an
            // absolute URI.
            Device.OpenUri(new Uri(ServiceResources.facebook_url));
        }

        [Obsolete]
        private void youtubeImage_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri(ServiceResources.youtube_url));
        }

        [Obsolete]
        private void instagramButton_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri(ServiceResources.instagram_url));
        }

        // Πολιτική απορρήτου
        private void privacy_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://www.chamber.example/index.php?module=pages&type=user&func=details&id=147"));
        }

        // Βοηθητικό helper για να μεταβείς στην MainPage αν χρειαστεί
        private void GoToHome()
        {
            // Replaces the whole navigation stack with a new NavigationPage rooted at MainPage.
            Application.Current.MainPage = new NavigationPage(new MainPage());
        }
    }
}
