/*
 * Builds the drawer menu and keeps it for lookups. PopulateDataFromApi fetches the flat menu list
 * and turns each entry into a MenuItemViewModel. It then hangs the children of each first-level
 * item into SecondLevelMenuItems and their children into ThirdLevelMenuItems, matched by ParentId.
 * It stores every non-root item in MenuItemsOtherLevels for OpenTarget to search, and returns the
 * roots.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PortalMobile.Backend;
using PortalMobile.ViewModels;

namespace PortalMobile.DataService
{
    /// <summary>
    /// Singleton holding the menu: MenuItemsOtherLevels keeps every item that has a parent, which
    /// FourthLevel lists by ParentId.
    /// </summary>
    public class MenuItemsDataService
    {
        private static MenuItemsDataService menuItemsDataService;

        public static MenuItemsDataService Instance
        {
            get
            {
                // The instance is created on first access and shared from then on.
                return menuItemsDataService ?? (menuItemsDataService = new MenuItemsDataService());
            }
        }

        public MenuItemsViewModel MenuItemsViewModel { get; } = new MenuItemsViewModel();

        // Returns the first-level items, each holding its second and third level.
        public async Task<List<MenuItemViewModel>> PopulateDataFromApi()
        {
            var menus = await new APIClient(null).GetMenus();
            // A failed request or a missing list becomes an empty array, so the method then
            // returns an empty list.
            var items = (menus?.menus?.data ?? new Models.Menu[0]).Select(m => new MenuItemViewModel()
            {
                MenuItemID = m.id,
                Title = m.attributes.name,
                ParentId = m.attributes.parent?.data?.id,
                Category = m.attributes.category?.data,
                Page = m.attributes.page?.data,
                Url = m.attributes.url
            }).ToList();

            // Example: root A, B with ParentId A, C with ParentId B gives A.SecondLevelMenuItems
            // [B], B.ThirdLevelMenuItems [C] and MenuItemsOtherLevels [B, C]. A deeper item is not
            // attached to any collection here and can be reached only through
            // MenuItemsOtherLevels.
            var firstLevel = items.Where(i => i.ParentId == null).ToList();
            foreach (var first in firstLevel)
            {
                foreach (var second in items.Where(i => i.ParentId == first.MenuItemID))
                {
                    first.SecondLevelMenuItems.Add(second);
                    foreach (var third in items.Where(i => i.ParentId == second.MenuItemID))
                    {
                        second.ThirdLevelMenuItems.Add(third);
                    }
                }
            }

            // The list is replaced on every call, and each call also makes new view models, so a
            // second call adds no duplicates.
            MenuItemsViewModel.MenuItemsOtherLevels = items.Where(i => i.ParentId != null).ToList();
            return firstLevel;
        }
    }
}
