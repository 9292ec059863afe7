/*
 * One type serves both the list page and each row. FeaturedStories and LatestStories hold
 * instances of it. The commands take the tapped row as their parameter, so each command instance
 * is used only as an action on that row.
 */
using System.Collections.ObjectModel;
using PortalMobile.Views;
using Xamarin.Forms;

namespace PortalMobile.ViewModels
{
    /// <summary>
    /// An article list page (FeaturedStories, LatestStories and the commands) and each of its
    /// articles.
    /// </summary>
    public class ArticleListPageViewModel : BaseViewModel
    {
        private bool isBookmarked;

        /// <summary>
        /// The setters raise no notification, so the collections have to be assigned before the
        /// page binds to them.
        /// </summary>
        public ObservableCollection<ArticleListPageViewModel> FeaturedStories { get; set; }
        public ObservableCollection<ArticleListPageViewModel> LatestStories { get; set; }

        public string ArticleTitle { get; set; }
        public string PublishedDate { get; set; }
        public string ArticleId { get; set; }
        public string PhotoUrl { get; set; }
        public string Locale { get; set; }

        public bool IsBookmarked
        {
            get { return isBookmarked; }
            set { SetProperty(ref isBookmarked, value); }
        }

        /// <summary>
        /// Opens the article page for the tapped row's ArticleId.
        /// </summary>
        public Command ItemSelectedCommand { get; } = new Command<ArticleListPageViewModel>(async article =>
            await Navigation.PushAsync(new ArticleDetailPage(article.ArticleId)));

        // The rotator's featured articles open the same way.
        public Command FeatureStoriesCommand => ItemSelectedCommand;

        /// <summary>
        /// Flips the flag on the tapped row; IsBookmarked raises PropertyChanged, so the row's icon
        /// updates, and the shown code stores the flag nowhere else.
        /// </summary>
        public Command BookmarkCommand { get; } = new Command<ArticleListPageViewModel>(article => article.IsBookmarked = !article.IsBookmarked);
    }
}
