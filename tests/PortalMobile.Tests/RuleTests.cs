/*
 * Checks the rules the app's pages rely on. The HTML, text and Drupal helpers are called directly,
 * and the data services are driven after App.Start. Each data service is reached through a shared
 * Instance, and its results are read from the view models it holds. Some tests seed those shared
 * lists or view models before checking a page.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PortalMobile.DataService;
using PortalMobile.Helpers;
using PortalMobile.Models.Drupal;
using PortalMobile.ViewModels;
using PortalMobile.Views;
using Xamarin.Forms;
using Xunit;

namespace PortalMobile.Tests
{
    /// <summary>The rules the jobs rest on, against the backend stand-in where the app uses it.</summary>
    public class RuleTests
    {
        // An included entity that matches both id and type gives its url, else the site's address and its uri.url.
        [Theory]
        [InlineData("{'id':'f1','type':'file--file','attributes':{'url':'https://cdn.example/a.jpg','uri':{'url':'/b.jpg'}}}", "https://cdn.example/a.jpg")]
        [InlineData("{'id':'f1','type':'file--file','attributes':{'uri':{'url':'/b.jpg'}}}", "https://portal.example/b.jpg")]
        [InlineData("{'id':'f1','type':'media--image','attributes':{'url':'https://cdn.example/a.jpg'}}", null)]
        [InlineData("{'id':'f2','type':'file--file','attributes':{'url':'https://cdn.example/a.jpg'}}", null)]
        public void DrupalHelperPicksTheImageOfTheFileWithTheSameId(string included, string expected)
        {
            // The first entry shares the id f1 but is an article node, so matching on id alone
            // would pick it instead of the file.
            var files = JsonConvert.DeserializeObject<List<DrupalIncluded>>($"[{{'id':'f1','type':'node--article'}},{included}]");
            var article = JsonConvert.DeserializeObject<DrupalArticle>("{'relationships':{'field_image':{'data':{'id':'f1'}}}}");
            // The listing starts with "kept", so a miss must leave its image untouched rather than
            // clear it.
            var listing = JsonConvert.DeserializeObject<DrupalListing>("{'ImageUrl':'kept','relationships':{'field_listing_image':{'data':{'id':'f1'}}}}");

            DrupalHelper.MapListingImages(new List<DrupalListing> { listing }, files);

            // Article and listing lookups must agree. For example, the second case has no url, so
            // the site address is joined to "/b.jpg"; the third has the right id but the wrong
            // type, so it gives null.
            Assert.Equal(expected, DrupalHelper.GetArticleImageUrl(article, files));
            Assert.Equal(expected ?? "kept", listing.ImageUrl);
        }

        [Theory]
        [InlineData("<p>Ένα &amp; δύο</p><p>Τρία<br>τέσσερα<br />πέντε</p>", "Ένα & δύο\nΤρία\nτέσσερα\nπέντε")]
        [InlineData("<div><b>Ζίτσα</b>&nbsp;ΠΟΠ</div>", "Ζίτσα ΠΟΠ")]
        [InlineData("  ", "")]
        public void StripAllHtmlLeavesPlainText(string html, string text)
        {
            // Paragraph ends and <br> become newlines, entities are decoded, &nbsp; turns into a
            // plain space, and text that is only spaces comes back empty.
            Assert.Equal(text, HtmlHelper.StripAllHtml(html));
        }

        [Theory]
        [InlineData("<p>Δευτέρα: 9-5<BR  />Τρίτη: 9-3<br>Τετάρτη</p>", "Δευτέρα: 9-5\nΤρίτη: 9-3\nΤετάρτη")]
        [InlineData("<p>Α &amp; Β</p><p>Γ</p>", "Α &amp; ΒΓ")]
        [InlineData(null, "")]
        public void CleanHtmlLineBreaksKeepsOnlyTheBreaks(string html, string text)
        {
            // Only <br> in any case and spacing becomes a newline. Other tags vanish without one,
            // so "Β" and "Γ" join, entities stay encoded, and null gives an empty string.
            Assert.Equal(text, HtmlHelper.CleanHtmlLineBreaks(html));
        }

        [Theory]
        [InlineData("ΕΠΙΜΕΛΗΤΉΡΙΟ", "επιμελητήριο")]
        [InlineData("Τζουμέρκα Άραχθος", "τζουμέρκα άραχθοσ")]
        public void RemoveAccentFoldsCaseOnly(string text, string folded)
        {
            // Despite its name, the tonos marks stay: the text is lower-cased and final ς becomes
            // σ, so "Άραχθος" becomes "άραχθοσ".
            Assert.Equal(folded, text.RemoveAccent());
        }

        // The image file, else the body's first absolute <img>, else the logo.
        [Theory]
        [InlineData("74e69a5d-0dd2-4a65-bd62-8881ad1b72db", "https://services.portal-site.example/sites/default/files/2026-11/imerida.jpg")]
        [InlineData("8f2c6ec8-cc41-49a3-ae3a-2b7fdfe01893", "https://portal.example/sites/default/files/2026-11/ekthesi.jpg")]
        [InlineData("64e50cad-6623-4a04-a5e7-e4236472f1a3", "https://portal.example/sites/default/files/LOGO_gold.png")]
        public async Task ArticleImageChoice(string articleId, string image)
        {
            // App.Start must come first so the data service has an app to work with.
            App.Start();
            await ArticleDataService.Instance.PopulateDataFromApi(articleId);
            // The result is read from the service's shared detail view model, not from the call's
            // return. The three ids hit the three choices in order.
            Assert.Equal(image, ArticleDataService.Instance.ArticleDetailPageViewModel.ArticleImage);
        }

        [Fact]
        public async Task AnArticleThatDoesNotComeBackKeepsTheLastOne()
        {
            App.Start();
            // The view model is taken before loading, to show the same instance is reused across
            // loads.
            var article = ArticleDataService.Instance.ArticleDetailPageViewModel;
            await ArticleDataService.Instance.PopulateDataFromApi("dbf4a8b2-b0c4-412d-a020-3626f3fe39c0");
            await ArticleDataService.Instance.PopulateDataFromApi("no-such-article");
            // An unknown id leaves the name and id from the earlier load in place.
            Assert.Equal("Ιστορία του Επιμελητηρίου", article.ArticleName);
            Assert.Equal("dbf4a8b2-b0c4-412d-a020-3626f3fe39c0", article.ArticleId);
        }

        [Fact]
        public async Task HomePageArticlesWithoutACoverShowTheLogo()
        {
            App.Start();
            var stories = (await HomePageArticlesDataService.Instance.PopulateDataFromApi()).LatestStories;
            Assert.EndsWith("/sites/default/files/2026-11/imerida.jpg", stories.Last(s => s.ArticleTitle.StartsWith("Ημερίδα")).PhotoUrl);
            // A story without a cover gets the logo's file name, with no host, in place of a URL.
            Assert.Equal("logoGarlerel.png", stories.Last(s => s.ArticleTitle.StartsWith("Νέο πρόγραμμα")).PhotoUrl);
        }

        [Fact]
        public async Task AnEmptyCategoryShowsOneRowThatOpensNothing()
        {
            App.Start();
            // Category "3" yields a single placeholder row, and its null id gives a tap no article
            // to open.
            var row = Assert.Single((await ArticlesListDataService.Instance.PopulateDataFromApi("3")).ArticlesList);
            Assert.Equal("ΔΕΝ ΥΠΑΡΧΟΥΝ ΑΡΘΡΑ ΣΤΗΝ ΣΥΓΚΕΚΡΙΜΈΝΗ ΚΑΤΗΓΟΡΙΑ", row.ArticleTitle);
            Assert.Null(row.ArticleId);
        }

        [Theory]
        [InlineData("ΓΡΑΨΤΕ ΜΙΑ ΛΕΞΗ ΚΛΕΙΔΙ ΓΙΑ ΝΑ ΠΡΑΓΜΑΤΟΠΟΙΗΣΕΤΕ ΑΝΑΖΗΤΗΣΗ", false)]
        [InlineData("ΔΕΝ ΒΡΕΘΗΚΑΝ ΑΠΟΤΕΛΕΣΜΑΤΑ ΓΙΑ ΤΗΝ ΑΝΑΖΗΤΗΣΗ", false)]
        [InlineData("Σεμινάριο ψηφιακού μάρκετινγκ", true)]
        public void SearchResultsAreTappableOnlyWhenTheyAreArticles(string firstTitle, bool enabled)
        {
            App.Start();
            var rows = SearchDataService.Instance.SearchViewModel.ArticlesList;
            // The shared result list is cleared and given one row, so the page's check sees only
            // this title.
            rows.Clear();
            rows.Add(new ArticleViewModel { ArticleTitle = firstTitle });
            var page = new GeneralSearchPage();
            page.ListActivation();
            // Either prompt as the first title disables the list; an article title enables it.
            Assert.Equal(enabled, page.FindByName<VisualElement>("ArticlesList").IsEnabled);
        }

        // Children first, then the category, the page, the URL; with none the no-data page. Item 6 has children.
        [Theory]
        [InlineData("6", "2", "a7abe1c2-9e1a-4ef4-b341-e07a83f73f16", "https://a.example/", "== FourthLevel")]
        [InlineData("x", "2", "a7abe1c2-9e1a-4ef4-b341-e07a83f73f16", "https://a.example/", "== SimpleArticlesList")]
        [InlineData("x", null, "a7abe1c2-9e1a-4ef4-b341-e07a83f73f16", "https://a.example/", "== ArticleDetailPage")]
        [InlineData("x", null, null, "https://a.example/", "DEVICE Browser: https://a.example/")]
        [InlineData("x", null, null, null, "== NoDataPage")]
        public async Task MenuItemTargets(string id, string categoryId, string pageId, string url, string shown)
        {
            var phone = App.Start();
            // The menu must be loaded first so that id "6" is found with children, while "x"
            // matches no item and falls through to the next target.
            await MenuItemsDataService.Instance.PopulateDataFromApi();
            // Each case drops one more target, ending with none, and the result is a page header
            // or a device action.
            Assert.Contains(shown, phone.OnUi(() => MenuItemViewModel.OpenTarget(id, "Τίτλος", categoryId, pageId, url)));
        }
    }
}
