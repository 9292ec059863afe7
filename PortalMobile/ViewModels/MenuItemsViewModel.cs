/*
 * Holds every non-root menu item; OpenTarget searches it for an item's children.
 */
using System.Collections.Generic;

namespace PortalMobile.ViewModels
{
    public class MenuItemsViewModel
    {
        public List<MenuItemViewModel> MenuItemsOtherLevels { get; set; } = new List<MenuItemViewModel>();
    }
}
