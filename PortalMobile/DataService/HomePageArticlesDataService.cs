/*
 * Fetches the latest articles from the backend API and turns each one into a list-item view model
 * inside a single shared page model. The static Instance creates one service on first use, so
 * every caller sees the same LatestStories collection that PopulateDataFromApi refills.
 * FeaturedStories is created empty and is not filled anywhere in this file.
 */
namespace PortalMobile.DataService
{
    using PortalMobile.ViewModels;
    using System;
    using Backend;
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;
    using PortalMobile.Helpers;

    public class HomePageArticlesDataService
    {
        private static HomePageArticlesDataService homePageArticlesDataService = null;

        /// <summary>
        /// Both collections exist before any fetch, so reading them before the first call never
        /// yields null.
        /// </summary>
        ArticleListPageViewModel articleListPageViewModel = new ArticleListPageViewModel()
        {
            FeaturedStories = new ObservableCollection<ArticleListPageViewModel>(), 
            LatestStories = new ObservableCollection<ArticleListPageViewModel>()
        };

        public HomePageArticlesDataService()
        {

        }

        public static HomePageArticlesDataService Instance //get only
        {
            get { return homePageArticlesDataService ?? (homePageArticlesDataService = new HomePageArticlesDataService()); }
        }

        public ArticleListPageViewModel ArticleListPageViewModel
        {
            get
            {
                // The field is never reassigned here, so this fallback is not reached; if it were,
                // the fresh model would not be stored.
                return articleListPageViewModel ?? new ArticleListPageViewModel { FeaturedStories = new ObservableCollection<ArticleListPageViewModel>(), LatestStories = new ObservableCollection<ArticleListPageViewModel>() }; 
            }

        }

        public async Task<ArticleListPageViewModel> PopulateDataFromApi ()
        {

                Backend.APIClient apiClient = new Backend.APIClient(null);
                Models.HomePageData homePageData = await apiClient.GetLatestArticles();

            if (homePageData != null)
            {
                // The shared list is refilled in place, so a second call does not add the same
                // articles again; a failed fetch keeps the ones already shown.
                articleListPageViewModel.LatestStories.Clear();
                foreach (var item in homePageData.pages.data)
                {
                    string newPhoto = "";
                    // Articles without cover data get a bundled image file name instead of a URL.
                    if(item.attributes.cover.data == null)
                    {
                        newPhoto = "logoGarlerel.png";
                    }
                    else
                    {
                        newPhoto = item.attributes.cover.data?.attributes.url;
                    }

                    // PublishedDate is the default ToString of the published value, so its format
                    // follows that type and culture.
                    articleListPageViewModel.LatestStories.Add(new ArticleListPageViewModel
                    {
                        ArticleTitle = item.attributes.title,
                        PublishedDate = item.attributes.published.ToString(),
                        ArticleId = item.id,
                        PhotoUrl = newPhoto,
                        Locale = item.attributes.locale

                    }) ;
                }

                // This returns the shared model itself, the same object the
                // ArticleListPageViewModel property exposes.
                return articleListPageViewModel;
            }

            else
            {

                // A null response yields a new model with no collections set by this code, while
                // the shared model keeps its earlier stories.
                return new ArticleListPageViewModel();
            }

        }

    }
}
