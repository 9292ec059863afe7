/*
 * Shows one menu level as a list. Each time the page appears it rebuilds its view model's rows
 * from the shared menu data, keeping the items whose ParentId matches this page's ParentId and
 * copying each item's id, title, category, page id and URL into a new row.
 */
using System.Collections.Generic;
using System.Linq;
using PortalMobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
	[Preserve(AllMembers = true)]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FourthLevel : ContentPage
	{
        public FourthLevel()
        {
            InitializeComponent();   
            BindingContext = viewModel;             
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the view model exists when the
        /// constructor binds it.
        /// </summary>
        FourthLevelViewModel viewModel = new FourthLevelViewModel();

        public string ParentId { get; set; }

        public string ParentTitle { get;  set; }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Clearing first stops rows from piling up when the page appears again.
            viewModel.FourthLevelItems.Clear();
            viewModel.ParentTitle = ParentTitle;

            // Set ParentId before the page appears; if it is null, only items with a null ParentId
            // match.
            List<MenuItemViewModel> items = DataService.MenuItemsDataService.Instance.MenuItemsViewModel.MenuItemsOtherLevels.Where(i => i.ParentId == ParentId).ToList();
            foreach(MenuItemViewModel item in items)
            {
                // Each child row gets the page's ParentTitle as well.
                viewModel.FourthLevelItems.Add(new FourthLevelViewModel()
                {
                    MenuItemId = item.MenuItemID,
                    MenuTitle = item.Title,
                    ParentTitle = ParentTitle,
                    CategoryId = item.Category?.id,
                    PageId = item.Page?.id,
                    Url = item.Url,
                });
            }

            BindingContext = viewModel;
        } 
    }
}
