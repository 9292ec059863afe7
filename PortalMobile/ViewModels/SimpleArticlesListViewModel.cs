using System.Collections.ObjectModel;
using PortalMobile.Views;
using Xamarin.Forms;

namespace PortalMobile.ViewModels
{
    public class SimpleArticlesListViewModel : BaseViewModel
    {
        private string searchText;

        public ObservableCollection<ArticleViewModel> ArticlesList { get; set; }

        // The text the list's rows are filtered by.
        public string SearchText
        {
            get { return searchText; }
            set { SetProperty(ref searchText, value); }
        }

        // Placeholder rows carry no ArticleId and open nothing.
        public Command ItemTappedCommand { get; } = new Command<ArticleViewModel>(async article =>
        {
            if (article.ArticleId != null)
            {
                await Navigation.PushAsync(new ArticleDetailPage(article.ArticleId));
            }
        });
    }
}
