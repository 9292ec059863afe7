/*
 * Fills one shared list view model with the titled articles of a category fetched from the API.
 * The constructor creates that view model with an empty list. PopulateDataFromApi clears it,
 * refills it and returns the same instance each time. PopulateData deserializes a JSON resource
 * embedded in the app assembly.
 */
using Newtonsoft.Json;
using PortalMobile.Backend;
using PortalMobile.Models;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using PortalMobile.ViewModels;
using Xamarin.Forms.Internals;
using PortalMobile.DataService;

namespace PortalMobile.DataService
{
    /// <summary>
    /// Tells the Xamarin linker to keep every member of this class.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ArticlesListDataService
    {
        private static ArticlesListDataService articlesListDataService;

        public static ArticlesListDataService Instance
        {
            get
            {
                return articlesListDataService ?? (articlesListDataService = new ArticlesListDataService());
            }
        }

        private SimpleArticlesListViewModel articlesViewModel;

        public ArticlesListDataService()
        {
            articlesViewModel = new SimpleArticlesListViewModel()
            {
                ArticlesList = new ObservableCollection<ArticleViewModel>()
            };
        }

        public SimpleArticlesListViewModel SimpleArticlesListViewModel
        {
            get
            {
                // The field is set in the constructor and never reassigned, so this returns the
                // shared instance; the fallback object would not be stored.
                return articlesViewModel ?? new SimpleArticlesListViewModel()
                {
                    ArticlesList = new ObservableCollection<ArticleViewModel>()
                };
            }
        }

        /// <summary>
        /// The resource name is the fixed prefix plus fileName, e.g. articles.json becomes
        /// PortalMobile.Data.articles.json, read with DataContractJsonSerializer rather than
        /// Newtonsoft.
        /// </summary>
        private static T PopulateData<T>(string fileName)
        {
            T items;
            var assembly = typeof(App).GetTypeInfo().Assembly;
            const string resource = "PortalMobile.Data.";
            var stream = assembly.GetManifestResourceStream(resource + fileName);
            using (stream)
            {
                var jsonSerializer = new DataContractJsonSerializer(typeof(T));
                items = (T)jsonSerializer.ReadObject(stream);
            }
            return items;
        }

        public async Task<SimpleArticlesListViewModel> PopulateDataFromApi(string categoryId)
        {
            // Clearing comes before the request, so the previous list is gone even if the request
            // then throws.
            articlesViewModel.ArticlesList.Clear();

            //Make a request

            var apiClient = new APIClient(null);
            var category = await apiClient.GetArticleByCategory(categoryId);

            foreach (var item in category.category.data.attributes.pages.data)
            {
                // Pages with a null or empty title are left out of the list.
                if (!string.IsNullOrEmpty(item.attributes.title))
                {
                    articlesViewModel.ArticlesList.Add(new ArticleViewModel()
                    {
                        ArticleTitle = item.attributes.title,
                        PublishedDate = item.attributes.published,
                        ArticleId = item.id
                    });
                }
            }
            // When nothing was added, a single entry is shown instead of an empty list.
            if (articlesViewModel.ArticlesList.Count == 0)
            {
                // The entry has only a title, a Greek message that the category has no articles,
                // and no ArticleId or date.
                articlesViewModel.ArticlesList.Add(new ArticleViewModel()
                {
                    ArticleTitle = "ΔΕΝ ΥΠΑΡΧΟΥΝ ΑΡΘΡΑ ΣΤΗΝ ΣΥΓΚΕΚΡΙΜΈΝΗ ΚΑΤΗΓΟΡΙΑ"
                });
            }

            return articlesViewModel;
        }
    }
}
