/*
 * Search results backed by a shared singleton. ArticlesList is one ObservableCollection that stays
 * bound across searches. PopulateDataFromApi clears it, asks the API, adds one row per page found,
 * and adds a placeholder row when nothing was found.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using PortalMobile.Backend;
using PortalMobile.ViewModels;

namespace PortalMobile.DataService
{
    /// <summary>
    /// Singleton whose SearchViewModel holds the rows of the last search.
    /// </summary>
    public class SearchDataService
    {
        private static SearchDataService searchDataService;

        public static SearchDataService Instance
        {
            get
            {
                return searchDataService ?? (searchDataService = new SearchDataService());
            }
        }

        public SearchViewModel SearchViewModel { get; } = new SearchViewModel()
        {
            ArticlesList = new ObservableCollection<ArticleViewModel>()
        };

        public async Task PopulateDataFromApi(string text)
        {
            var articlesList = SearchViewModel.ArticlesList;
            // The list is cleared before the request is awaited, so the bound list is already
            // empty while the request runs.
            articlesList.Clear();

            var result = await new APIClient(null).SearchArticles(text);
            // A failed request gives a null result and is handled like a search with no matches.
            if (result?.pages?.data != null)
            {
                foreach (var item in result.pages.data)
                {
                    articlesList.Add(new ArticleViewModel()
                    {
                        ArticleTitle = item.attributes.title,
                        PublishedDate = item.attributes.published,
                        ArticleId = item.id
                    });
                }
            }

            // GeneralSearchPage reads the first row, so the list never stays empty.
            if (articlesList.Count == 0)
            {
                // This row has only a title; its ArticleId and PublishedDate stay null.
                articlesList.Add(new ArticleViewModel() { ArticleTitle = "ΔΕΝ ΒΡΕΘΗΚΑΝ ΑΠΟΤΕΛΕΣΜΑΤΑ ΓΙΑ ΤΗΝ ΑΝΑΖΗΤΗΣΗ" });
            }
        }
    }
}
