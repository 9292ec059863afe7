/*
 * View model of the main page; it derives from the article-list view model, so it inherits that
 * class's row commands. The constructor creates both story lists. PopulateDataFromApi fills them
 * with the latest articles and then loads the drawer's first-level menu. OpenDrawer and
 * FirstLevelMenuItems raise change, so the drawer follows them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using PortalMobile.Backend;
using PortalMobile.DataService;
using PortalMobile.Helpers;
using Xamarin.Forms;

namespace PortalMobile.ViewModels
{
    /// <summary>
    /// MainPage: the press releases as an article list, and the drawer with its menu.
    /// </summary>
    public class NestedListViewViewModel : ArticleListPageViewModel
    {
        private bool openDrawer;
        private List<MenuItemViewModel> firstLevelMenuItems;

        public NestedListViewViewModel()
        {
            // These collections are created only here; PopulateDataFromApi adds to them without
            // clearing.
            FeaturedStories = new ObservableCollection<ArticleListPageViewModel>();
            LatestStories = new ObservableCollection<ArticleListPageViewModel>();
        }

        public bool OpenDrawer
        {
            get { return openDrawer; }
            set { SetProperty(ref openDrawer, value); }
        }

        public List<MenuItemViewModel> FirstLevelMenuItems
        {
            get { return firstLevelMenuItems; }
            set { SetProperty(ref firstLevelMenuItems, value); }
        }

        // A first-level item shows or hides its second level.
        public Command OuterListTapCommand { get; } = new Command<MenuItemViewModel>(item => item.IsInnerListVisible = !item.IsInnerListVisible);

        public async Task PopulateDataFromApi()
        {
            var articles = await new LornetorAPIClient().GetLatestArticlesAsync();
            // A failed article request leaves both lists as they are, and the menu is still loaded
            // afterwards.
            if (articles?.data != null)
            {
                foreach (var article in articles.data)
                {
                    // The same object goes into both lists, so toggling its bookmark in one list
                    // shows in the other.
                    var item = new ArticleListPageViewModel
                    {
                        ArticleTitle = article.attributes.title,
                        PublishedDate = article.attributes.created,
                        ArticleId = article.id,
                        // Articles without an image show the bundled logo.
                        PhotoUrl = DrupalHelper.GetArticleImageUrl(article, articles.included) ?? "logoGarlerel.png"
                    };
                    FeaturedStories.Add(item);
                    LatestStories.Add(item);
                }
            }

            // Runs after the articles have loaded; assigning the list raises change, so the drawer
            // shows the new roots.
            FirstLevelMenuItems = await MenuItemsDataService.Instance.PopulateDataFromApi();
        }
    }
}
