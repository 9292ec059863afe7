/*
 * Shows one article's details, bound to the shared view model held by the article data service
 * singleton. Each time the page appears it reloads that model from the API for the stored article
 * id and rebinds, hiding the calendar button when the article has no event start. Leaving the page
 * flags the model as disposed. Sharing sends a link built from the id, and the calendar button
 * opens a calendar event template that covers the event's days.
 */
using PortalMobile.DataService;
using PortalMobile.Parameters;
using PortalMobile.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortalMobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArticleDetailPage : ContentPage
    {
        public string ArticleId { get; set; }
        public ArticleDetailPage(string articleId)
        {
            InitializeComponent();
            ArticleId = articleId;

            // The data is not loaded yet, so OnAppearing binds again after the fetch, in case the
            // service now holds a different model.
            BindingContext = ArticleDataService.Instance.ArticleDetailPageViewModel;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (BindingContext is ArticleDetailPageViewModel viewModel)
            {
                viewModel.IsDisposed = true;
            }
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            await ArticleDataService.Instance.PopulateDataFromApi(ArticleId);
            this.BindingContext = ArticleDataService.Instance.ArticleDetailPageViewModel;
            // Once hidden and disabled, the button stays that way for this page instance, because
            // no branch shows it again.
            if (string.IsNullOrEmpty((BindingContext as ArticleDetailPageViewModel)?.EventStart))
            {
                addToCalendarButton.IsVisible = false;
                addToCalendarButton.IsEnabled = false;

            }
        }

        async void shareButton_Clicked(object sender, System.EventArgs e)
        {
            if (BindingContext is ArticleDetailPageViewModel viewModel)
            {
                await viewModel.ShareUri(Constants.ShareUri + ArticleId);
            }
        }

        [Obsolete]
        void addToCalendarButton_Clicked(object sender, System.EventArgs e)
        {
            var viewModel = BindingContext as ArticleDetailPageViewModel;
            var articleName = Uri.EscapeDataString(viewModel?.ArticleName ?? "");
            // Removing the dashes turns a yyyy-MM-dd date into yyyyMMdd. A null start concatenates
            // as empty and leaves only T000000Z.
            var eventStart = viewModel?.EventStart?.Replace("-", "") + "T000000Z";
            // T240000Z marks the end of the last event day, so the range covers whole days; an
            // event without an end date ends on its start day.
            var eventTo = (string.IsNullOrEmpty(viewModel?.EventTo) ? viewModel?.EventStart : viewModel.EventTo)?.Replace("-", "") + "T240000Z";

            // The dates parameter takes a start and an end joined by a slash.
            Device.OpenUri(new Uri("https://www.google.com/calendar/render?action=TEMPLATE&text=" + articleName + "&dates=" + eventStart + "/" + eventTo));
        }
    }
}
