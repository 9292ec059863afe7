/*
 * Displays the article list bound to the shared view model of
 * HomePageArticlesDataService.Instance, fetching from the API on appearing when no featured
 * stories are loaded.
 */
using Newtonsoft.Json;
using PortalMobile.Helpers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]
    public partial class ArticleListPage : ContentPage
    {
        public ArticleListPage()
        {
            InitializeComponent();
            BindingContext = DataService.HomePageArticlesDataService.Instance.ArticleListPageViewModel;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Only an empty FeaturedStories list triggers a fetch, so later appearances reuse
            // stories already loaded.
            if (DataService.HomePageArticlesDataService.Instance.ArticleListPageViewModel.FeaturedStories.Count == 0)
            {
                await DataService.HomePageArticlesDataService.Instance.PopulateDataFromApi();
            }
            // Rebinds the same shared view model after any fetch completes.
            this.BindingContext = DataService.HomePageArticlesDataService.Instance.ArticleListPageViewModel;
        }
    }
}
