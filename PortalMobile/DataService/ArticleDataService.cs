/*
 * Loads one article from the backend API into a single shared detail view model. Instance creates
 * the service on first access, and ArticleDetailPageViewModel likewise creates one view model with
 * empty name and content. PopulateDataFromApi overwrites that same object on each call. It copies
 * the article's id, title, created date and body, then chooses an image: the related file's URL
 * when the article has an image relationship, otherwise the first img src found in the body. A
 * fallback logo stays in place when neither gives a well-formed absolute URL.
 */
using System;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using PortalMobile.Backend;
using PortalMobile.Models;
using PortalMobile.Parameters;
using PortalMobile.ViewModels;
using Xamarin.Forms;

namespace PortalMobile.DataService
{
    public class ArticleDataService
    {
        private static ArticleDataService articleDataService;

        public static ArticleDataService Instance
        {
            get
            {
                return articleDataService ?? (articleDataService = new ArticleDataService());
            }
        }

        private ArticleDetailPageViewModel articleDetailPageViewModel;

        public ArticleDetailPageViewModel ArticleDetailPageViewModel
        {
            get
            {
                if (articleDetailPageViewModel == null)
                {
                    articleDetailPageViewModel = new ArticleDetailPageViewModel()
                    {
                        ArticleName = string.Empty,
                        ArticleContent = string.Empty,
                    };
                }

                return articleDetailPageViewModel;
            }
        }

        public async Task PopulateDataFromApi(string articleId)
        {
            var apiClient = new Backend.LornetorAPIClient();

            // Fetch from Drupal
            var response = await apiClient.GetArticleByIdAsync(articleId);
            // A missing response or data ends the load early, so the view model keeps whatever
            // values the previous load left in it.
            if (response?.data == null) return;

            var article = response.data;
            var vm = ArticleDetailPageViewModel;
            
            vm.ArticleId = article.id;
            vm.ArticleName = article.attributes.title;
            vm.ArticleDate = article.attributes.created;
            
            // Handle body (e.g. value or summary)
            vm.ArticleContent = article.attributes.body?.value ?? "";

            // Global fallback image
            vm.ArticleImage = "https://portal.example/sites/default/files/LOGO_gold.png";
            var imageId = article.relationships?.field_image?.data?.id;
            // The body is only scanned when there is no image relationship; if the relationship
            // exists but the file lookup gives no usable URL, the fallback logo stays.
            if (!string.IsNullOrEmpty(imageId))
            {
                var file = await apiClient.GetImageByIdAsync(imageId);
                var url = file?.attributes?.uri?.url;
                // The file's uri.url is a path, so the check runs on the server prefix plus that
                // path, which is the exact string that gets stored.
                if (!string.IsNullOrEmpty(url) && Uri.IsWellFormedUriString(EndPoints.LornetorImageServerPath + url, UriKind.Absolute))
                {
                    vm.ArticleImage = EndPoints.LornetorImageServerPath + url;
                }
            }
            else
            {
                var bodyHtml = article.attributes.body?.value ?? "";
                var match = Regex.Match(bodyHtml, @"<img[^>]*src=[""']([^""']+)[""']");
                var imgSrc = match.Success ? match.Groups[1].Value : "";
                // A relative src such as /files/x.jpg, or the empty string when nothing matched,
                // fails this check and leaves the logo.
                if (Uri.IsWellFormedUriString(imgSrc, UriKind.Absolute))
                {
                    vm.ArticleImage = imgSrc;
                }
            }

            // Each load replaces Files with a new empty collection.
            vm.Files = new ObservableCollection<FileViewModel>();
        }
    }
}
