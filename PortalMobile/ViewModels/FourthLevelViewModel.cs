/*
 * The same type serves as the FourthLevel page, holding ParentTitle and FourthLevelItems, and as
 * each of its items. An item's tap runs the same target logic as a drawer item.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace PortalMobile.ViewModels
{
    /// <summary>
    /// The FourthLevel page (ParentTitle, FourthLevelItems) and each of its menu items.
    /// </summary>
    public class FourthLevelViewModel : BaseViewModel
    {
        private string parentTitle;

        public FourthLevelViewModel()
        {
            // The lambda reads the properties when it runs, not when it is built, so values set
            // after construction are used. An item with children of its own opens another
            // FourthLevel.
            MenuItemTapCommand = new Command(async () => await MenuItemViewModel.OpenTarget(MenuItemId, MenuTitle, CategoryId, PageId, Url));
        }

        /// <summary>
        /// Get-only, so the page binds once and the collection is filled in place.
        /// </summary>
        public ObservableCollection<FourthLevelViewModel> FourthLevelItems { get; } = new ObservableCollection<FourthLevelViewModel>();

        public string MenuItemId { get; set; }
        public string MenuTitle { get; set; }
        public string CategoryId { get; set; }
        public string PageId { get; set; }
        public string Url { get; set; }

        public string ParentTitle
        {
            get { return parentTitle; }
            set { SetProperty(ref parentTitle, value); }
        }

        public Command MenuItemTapCommand { get; }
    }
}
