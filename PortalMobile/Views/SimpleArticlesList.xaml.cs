/*
 * Shows a category's articles: the page binds to a shared view model when built, then on each
 * appearance awaits an API load for CategoryId, binds the view model again and stops the activity
 * indicator.
 */
using System;
using PortalMobile.DataService;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleArticlesList : ContentPage
    {
        public SimpleArticlesList()
        {
            InitializeComponent();
            BindingContext = ArticlesListDataService.Instance.SimpleArticlesListViewModel;
        }

        /// <summary>
        /// Set this before the page appears, since OnAppearing passes it to the load.
        /// </summary>
        public string CategoryId { get; set; }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ArticlesListDataService.Instance.PopulateDataFromApi(CategoryId);
            // Reads the property again so that a view model set during the load is the one bound.
            this.BindingContext = ArticlesListDataService.Instance.SimpleArticlesListViewModel;
            this.ActivityIndicator.IsRunning = false;
        }
    }
}
