/*
 * Code-behind for a page built around a navigation drawer. When the page appears, it asks its
 * bound view model to load featured stories from the API, but only once. Its event handlers toggle
 * or close the drawer, push further pages onto the navigation stack, open external links and the
 * phone dialer, or expand an inline categories submenu. The submenu handler fades that submenu in
 * and out. A category button then looks up its category in ListingCategories.Map to get the code
 * that ListingsPage is opened with. The home handler replaces the application's root page instead
 * of pushing onto the stack.
 */
using PortalMobile.Controls;
using PortalMobile.DataService;
using PortalMobile.Parameters;
using PortalMobile.ViewModels;
using PortalMobile.Views;
using Syncfusion.ListView.XForms;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PortalMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]

    public partial class MainPage : ContentPage
    {

        public MainPage()
        {
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Binding Context
            var vm = this.BindingContext as NestedListViewViewModel;
            // This runs on every appearance, so the check on an empty FeaturedStories keeps a
            // return from a pushed page from fetching the stories a second time.
            if (vm.FeaturedStories.Count == 0) // Αν δεν το έχει ήδη κάνει
            {
                // Populate με θεματικές από API
                await vm.PopulateDataFromApi();
            }
        }

        // Ανοίγει και κλείνει το drawer
        private void hamburgerButton_Clicked(object sender, EventArgs e)
        {
            navigationDrawer.ToggleDrawer();
        }

        // Κλείνει το συρτάρι (drawer) στο listview επιλογή επιπέδου. 
        private void listView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // ToggleDrawer is used rather than setting IsOpen, so the drawer closes only if it is
            // open at the moment an item is selected.
            navigationDrawer.ToggleDrawer();
        }

        void settings_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new SettingsPage());
        }

        [Obsolete]
        void facebookButton_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri(ServiceResources.facebook_url));
        }

        [Obsolete]
        void youtubeImage_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri(ServiceResources.youtube_url));
        }

        [Obsolete]
        void instagramButton_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri(ServiceResources.instagram_url));
        }

        void telephoneButton_Clicked(object sender, EventArgs e)
        {

            // Any exception from PhoneDialer.Open is swallowed, so on a device without dialer
            // support the tap simply does nothing.
            try
            {
                // Make Sure it's a valid phone number in case you're reusing this code in another app
                PhoneDialer.Open("+300000000000");
            }
            catch (Exception)
            {
                // Phone Dialer is not supported on this device.
            }

        }

        void calendarButton_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new Calendar());
        }

        void generalSearch_Clicked(object sender, EventArgs e)
        {
            // The shared search view model's list is emptied and given one placeholder article
            // whose title asks for a keyword, so the search page opens with that prompt instead of
            // the results of an earlier search.
            SearchDataService.Instance.SearchViewModel.ArticlesList.Clear();
            SearchDataService.Instance.SearchViewModel.ArticlesList.Add(new ArticleViewModel() { ArticleTitle = "ΓΡΑΨΤΕ ΜΙΑ ΛΕΞΗ ΚΛΕΙΔΙ ΓΙΑ ΝΑ ΠΡΑΓΜΑΤΟΠΟΙΗΣΕΤΕ ΑΝΑΖΗΤΗΣΗ" });
            Navigation.PushAsync(new GeneralSearchPage());
        }

        async void EpimelitirioButton_Clicked(object sender, EventArgs e)
        {
            await Launcher.OpenAsync("https://business.example/");
        }

        async void EpikoinoniaButton_Clicked(object sender, EventArgs e)
        {
            await Launcher.OpenAsync("https://business.example/el/contact");
        }

        private async void EpixeiriseisButton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ListingsPage());
        }

        private async void CategoriesButton_Clicked(object sender, EventArgs e)
         {
             // grab the ScrollView
            var headerScroll = this.FindByName<ScrollView>("DrawerScroll")
                               ?? navigationDrawer.DrawerHeaderView?.FindByName<ScrollView>("HeaderScroll");
            // The scroll view is looked up on the page first and then inside the drawer header; if
            // neither is found, the submenu still toggles but nothing scrolls.
            var submenu      = this.FindByName<StackLayout>("CategoriesSubmenu");
            var categoriesBtn= this.FindByName<Button>("CategoriesButton");
             // Without the submenu there is nothing to toggle, so the handler returns.
             if (submenu is null) return;

             if (!submenu.IsVisible)
             {
                // open
                 submenu.Opacity = 0;
                 // Opacity was set to 0 before the submenu is made visible, so it does not flash
                 // at full opacity before the 150 ms fade-in.
                 submenu.IsVisible = true;
                 await submenu.FadeTo(1, 150, Easing.CubicIn);

                // After opening, the view scrolls to show the end of the submenu. After closing,
                // it scrolls back so the categories button stays in view.
                if (headerScroll != null)
                    await headerScroll.ScrollToAsync(submenu, ScrollToPosition.End, true);
             }
            else
             {
                // close
                 await submenu.FadeTo(0, 120, Easing.CubicOut);
                 // Hiding comes after the 120 ms fade-out finishes, so the fade can be seen before
                 // the submenu disappears.
                 submenu.IsVisible = false;

                if (headerScroll != null && categoriesBtn != null)
                    await headerScroll.ScrollToAsync(categoriesBtn, ScrollToPosition.MakeVisible, true);
             }
        }

        private async void CategoryItem_Clicked(object sender, EventArgs e)
        {
            // Only buttons whose CommandParameter is a string react. That string is both the key
            // looked up in the map and the title passed to ListingsPage.
            if (sender is Button btn && btn.CommandParameter is string category)
            {
                // drop the categories menu
                CategoriesSubmenu.IsVisible = false;

                // navigate
                if (!ListingCategories.Map.TryGetValue(category, out var code))
                {
                    // A category missing from the map brings up an alert naming it and no
                    // navigation happens. The submenu has already been hidden in either case.
                    await DisplayAlert("Σφάλμα", $"Η υποκατηγορία δεν έχει επιχειρήσεις: {category}", "OK");
                    return;
                }

                await Navigation.PushAsync(new ListingsPage(code, category));
            }
        }

        private void HomeButton_Clicked(object sender, EventArgs e)
         {
             navigationDrawer.IsOpen = false;
             // A new NavigationPage rooted at StartPage becomes the application's main page, which
             // discards the current navigation stack instead of pushing onto it.
             Application.Current.MainPage = new NavigationPage(new StartPage());
         }

        private async void ProjectDescriptionButton_Clicked(object sender, EventArgs e)
        {
            // The drawer is closed before the push, so it is not left open behind the new page.
            navigationDrawer.IsOpen = false;
            await Navigation.PushAsync(new ProjectDescriptionPage());
        }

        private async void DiscoverButton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new DiscoverPage());
        }

        private void privacy_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://www.chamber.example/index.php?module=pages&type=user&func=details&id=147"));
        }
    }
}
