/*
 * Runs an article search from a text entry. Completing the entry strips accents from the typed
 * text, awaits the shared search service to fetch results, and then rebinds the page to that
 * service's view model. The service singleton's SearchViewModel is the only state the page shares,
 * and it is re-read on every appearance and search. After each bind, ListActivation enables or
 * disables the article list.
 */
using PortalMobile.DataService;
using PortalMobile.Helpers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeneralSearchPage : ContentPage
    {
        public string SearchText { get; set; }
      
        public GeneralSearchPage()
        {
            InitializeComponent();

            BindingContext = SearchDataService.Instance.SearchViewModel;
        }

        protected async override void OnAppearing()

        {
            base.OnAppearing();
            BindingContext = SearchDataService.Instance.SearchViewModel;

            ListActivation();


        }

        private async void SearchEntry_Completed(object sender, EventArgs e)
        {
            ActivityIndicator.IsRunning = true;
            ActivityIndicator.IsVisible = true;

            var text = (sender as InputView).Text;

            // Accents are removed before the text is stored and sent, so accented and plain
            // spellings give the same query.
            SearchText = StringInsensitive.RemoveAccent(text);            

            await SearchDataService.Instance.PopulateDataFromApi(SearchText);

            BindingContext = SearchDataService.Instance.SearchViewModel;
            ListActivation();
            ActivityIndicator.IsRunning = false;
            ActivityIndicator.IsVisible = false;

        }

        public void ListActivation()
        {
            // Only the first article is checked: if its title matches either of two fixed titles,
            // the list is disabled; otherwise it is enabled.
            var title = SearchDataService.Instance.SearchViewModel.ArticlesList[0].ArticleTitle;
            if (title == "ΔΕΝ ΒΡΕΘΗΚΑΝ ΑΠΟΤΕΛΕΣΜΑΤΑ ΓΙΑ ΤΗΝ ΑΝΑΖΗΤΗΣΗ" || title == "ΓΡΑΨΤΕ ΜΙΑ ΛΕΞΗ ΚΛΕΙΔΙ ΓΙΑ ΝΑ ΠΡΑΓΜΑΤΟΠΟΙΗΣΕΤΕ ΑΝΑΖΗΤΗΣΗ")
            {
                ArticlesList.IsEnabled = false;
            }
            else
            {
                ArticlesList.IsEnabled = true;
            }

        }
    }
}
