/*
 * One menu item in the drawer's three-level tree and the logic that opens its target.
 * MenuItemsDataService fills the item's fields and child collections. The tap commands take the
 * item as their parameter and either toggle a sub-list or call OpenTarget. The static OpenTarget
 * is shared with FourthLevel items.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using PortalMobile.DataService;
using PortalMobile.Models;
using PortalMobile.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PortalMobile.ViewModels
{
    /// <summary>
    /// One item of the drawer's menu. First-level items hold the second level, second-level items
    /// the third; deeper items open in FourthLevel.
    /// </summary>
    public class MenuItemViewModel : BaseViewModel
    {
        /// <summary>
        /// Visibility flags for the second-level and third-level lists; both start false, so the
        /// tree starts collapsed.
        /// </summary>
        private bool isInnerListVisible;
        private bool isSubListVisible;

        public string MenuItemID { get; set; }
        public string Title { get; set; }
        public string ParentId { get; set; }
        public MenuItemCategory Category { get; set; }
        public MenuItemPage Page { get; set; }
        public string Url { get; set; }

        /// <summary>
        /// Filled by MenuItemsDataService.PopulateDataFromApi; empty for items with no children at
        /// that level.
        /// </summary>
        public ObservableCollection<MenuItemViewModel> SecondLevelMenuItems { get; } = new ObservableCollection<MenuItemViewModel>();
        public ObservableCollection<MenuItemViewModel> ThirdLevelMenuItems { get; } = new ObservableCollection<MenuItemViewModel>();

        public bool IsInnerListVisible
        {
            get { return isInnerListVisible; }
            set { SetProperty(ref isInnerListVisible, value); }
        }

        public bool IsSubListVisible
        {
            get { return isSubListVisible; }
            set { SetProperty(ref isSubListVisible, value); }
        }

        // A tapped second-level item shows or hides its third level, or opens its target.
        public Command InnerListTapCommand { get; } = new Command<MenuItemViewModel>(async item =>
        {
            if (item.ThirdLevelMenuItems.Count > 0)
            {
                item.IsSubListVisible = !item.IsSubListVisible;
            }
            else
            {
                await item.OpenTarget();
            }
        });

        /// <summary>
        /// A third-level tap always opens the target; it has no list of its own to toggle.
        /// </summary>
        public Command SubListTapCommand { get; } = new Command<MenuItemViewModel>(async item => await item.OpenTarget());

        /// <summary>
        /// A missing category or page gives a null id, which skips that branch of the static
        /// overload.
        /// </summary>
        public Task OpenTarget()
        {
            return OpenTarget(MenuItemID, Title, Category?.id, Page?.id, Url);
        }

        // An item with children lists them in FourthLevel, else it opens its category, page or URL.
        public static Task OpenTarget(string menuItemId, string title, string categoryId, string pageId, string url)
        {
            Xamarin.Forms.Page page;
            // Checks run in this order: children, category, page, URL, and otherwise NoDataPage.
            // Children are looked up in MenuItemsOtherLevels, which is empty until the menu has
            // loaded. Example: an item with both a category id and a URL opens SimpleArticlesList,
            // and an item with children opens FourthLevel even when it also has a category.
            if (MenuItemsDataService.Instance.MenuItemsViewModel.MenuItemsOtherLevels.Any(i => i.ParentId == menuItemId))
            {
                page = new FourthLevel { ParentId = menuItemId, ParentTitle = title };
            }
            else if (!string.IsNullOrEmpty(categoryId))
            {
                page = new SimpleArticlesList { CategoryId = categoryId };
            }
            else if (!string.IsNullOrEmpty(pageId))
            {
                page = new ArticleDetailPage(pageId);
            }
            else if (!string.IsNullOrEmpty(url))
            {
                // A URL opens outside the app, so no page is pushed.
                return Launcher.OpenAsync(url);
            }
            else
            {
                page = new NoDataPage();
            }

            return Navigation.PushAsync(page);
        }
    }
}
