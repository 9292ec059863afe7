/*
 * State of the shown article. The fields the page shows raise PropertyChanged when set. Setting
 * ArticleContent also raises WebViewArticleContent, which is rebuilt from it, while the id, date
 * and event fields are plain properties. ClickUrl and ShareUri hand URLs to Xamarin.Essentials.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PortalMobile.ViewModels
{
    /// <summary>
    /// The shown article. ArticleDataService refills the one shared instance, so the shown fields
    /// raise PropertyChanged.
    /// </summary>
    public class ArticleDetailPageViewModel : BaseViewModel
    {
        private string articleName;
        private string articleContent;
        private string articleImage;
        private ObservableCollection<FileViewModel> files;

        /// <summary>
        /// These auto-properties raise no notification, so a binding sees only the value they held
        /// when it last read them.
        /// </summary>
        public string ArticleId { get; set; }
        public string ArticleDate { get; set; }
        public string EventStart { get; set; }
        public string EventTo { get; set; }
        public bool IsDisposed { get; set; }

        public string ArticleName
        {
            get { return articleName; }
            set { SetProperty(ref articleName, value); }
        }

        public string ArticleContent
        {
            get { return articleContent; }
            set
            {
                SetProperty(ref articleContent, value);
                // WebViewArticleContent is computed and builds a new HtmlWebViewSource on every
                // read; without this notification the web view would keep the old HTML.
                OnPropertyChanged(nameof(WebViewArticleContent));
            }
        }

        // The body's HTML as ExtendedWebView shows it.
        public HtmlWebViewSource WebViewArticleContent => new HtmlWebViewSource { Html = ArticleContent };

        public string ArticleImage
        {
            get { return articleImage; }
            set { SetProperty(ref articleImage, value); }
        }

        public ObservableCollection<FileViewModel> Files
        {
            get { return files; }
            set { SetProperty(ref files, value); }
        }

        // Opens the tapped file's FileUrl.
        public Command ClickUrl { get; } = new Command<string>(async url => await Launcher.OpenAsync(url));

        /// <summary>
        /// The share sheet gets the URI together with the current ArticleName as its title.
        /// </summary>
        public Task ShareUri(string uri)
        {
            return Share.RequestAsync(new ShareTextRequest { Uri = uri, Title = ArticleName });
        }
    }
}
