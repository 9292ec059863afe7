using System.Collections.ObjectModel;
using PortalMobile.Views;
using Xamarin.Forms;

namespace PortalMobile.ViewModels
{
    public class SimpleArticlesListViewModel : BaseViewModel
    {
        public ObservableCollection<ArticleViewModel> ArticlesList { get; set; }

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
