/*
 * Drives the app through text commands and checks the screen text that comes back. Each test
 * starts the app and sends commands: Go takes several separated by newlines, and Run takes one.
 * The tests check the page header that begins with "==", labels and bracketed buttons, and lines
 * beginning with "DEVICE" for actions handed to the phone. Row counts come from App.Rows applied
 * to a screen. A test that keeps one phone across calls depends on the order of its commands,
 * because each command acts on the page the previous one left open.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using PortalMobile.Helpers;
using PortalMobile.Views;
using Xamarin.Forms;
using Xunit;

namespace PortalMobile.Tests
{
    /// <summary>One test per job of the app, from the start as the program does and through the phone's commands.</summary>
    public class JobTests
    {
        /// <summary>
        /// Opens the drawer, goes to the press releases and swipes. Several tests use it as a
        /// prefix, and ActionsReachTheDevice uses it to reach the drawer that a swipe leads to, as
        /// opposed to the one "tap ☰" opens at the start.
        /// </summary>
        const string Drawer = "tap ☰\ntap Δελτία Τύπου\nswipe";

        [Fact]
        public void StartPage()
        {
            // Built from Phone.Device and started by hand, where the other tests call App.Start.
            var phone = new Phone.Device();
            var screen = phone.Start();
            Assert.StartsWith("== StartPage", screen);
            // The search form's prompt, both filter buttons, the search button and the drawer
            // button must all be on the first screen.
            foreach (var shown in new[] { "Τι ψάχνετε;", "[Όλες οι Κατηγορίες]", "[Όλες οι Τοποθεσίες]", "[Αναζήτηση]", "[☰]" })
                Assert.Contains(shown, screen);
            // The locations menu's own first entry chooses all locations, with no alert.
            screen = phone.Go("tap Όλες οι Τοποθεσίες\ntap Όλες οι Τοποθεσίες #2");
            // Picking that entry keeps the button label at its default.
            Assert.Contains("[Όλες οι Τοποθεσίες]", screen);
            Assert.DoesNotContain("ALERT", screen);
            // With neither filter narrowed, a search lists all 11 listings, the same count
            // AllListings expects.
            Assert.Equal(11, App.Rows(phone.Run("tap Αναζήτηση")));
        }

        [Fact]
        public void ListingsOfACategoryChosenInTheMenu()
        {
            var screen = App.Start().Go("tap Όλες οι Κατηγορίες\ntap ΜΕΤΑΠΟΙΗΤΙΚΟ\ntap Αναζήτηση");
            Assert.StartsWith("== ListingsPage: Επιχειρήσεις: ΜΕΤΑΠΟΙΗΤΙΚΟ", screen);
            // Pins the order: the image line comes first, then the title on the next line indented
            // by two spaces.
            Assert.Contains("(image https://portal.example/sites/default/files/listings/metsovitiko.jpg)\n  Τυροκομείο «Μετσοβίτικο»", screen);
            Assert.Contains("Οινοποιείο «Ζίτσα»", screen);
            // The hotel is in another category, so its absence shows the category filter drops it.
            Assert.DoesNotContain("Λίμνη", screen);
        }

        [Theory]
        [InlineData("Μέτσοβο", "Τυροκομείο «Μετσοβίτικο»", "Ξενώνας «Μηλιά»")]
        [InlineData("ΔΕ Πραμάντων", "Rafting «Άραχθος»", "Μελισσοκομείο «Τζουμέρκα»")]
        public void ListingsOfAPlaceChosenInTheMenu(string place, string first, string second)
        {
            var screen = App.Start().Go($"tap Όλες οι Τοποθεσίες\ntap {place}\ntap Αναζήτηση");
            Assert.StartsWith($"== ListingsPage: Επιχειρήσεις: {place}", screen);
            Assert.Contains(first, screen);
            Assert.Contains(second, screen);
            // Exactly two rows per place, so the location filter keeps only that place's two
            // listings.
            Assert.Equal(2, App.Rows(screen));
        }

        [Theory]
        [InlineData("tap Αναζήτηση")]
        [InlineData("tap ☰\ntap Επιχειρήσεις")]
        public void AllListings(string commands)
        {
            var screen = App.Start().Go(commands);
            // Both ways in, an unfiltered search and the drawer entry, must open the same full
            // list.
            Assert.StartsWith("== ListingsPage: Οι Επιχειρήσεις μας", screen);
            Assert.Equal(11, App.Rows(screen));
        }

        [Fact]
        public void ListingSearchBox()
        {
            var phone = App.Start();
            phone.Run("tap Αναζήτηση");
            // Upper-case text with a tonos still finds "Λίμνη", so matching folds case before
            // comparing.
            var match = phone.Run("type ΛΊΜΝΗ");
            Assert.Contains("- Ξενοδοχείο «Λίμνη»", match);
            Assert.Equal(1, App.Rows(match));
            // A word no listing contains leaves zero rows rather than the previous results.
            Assert.Equal(0, App.Rows(phone.Run("type ποδόσφαιρο")));
            // Typing empty text restores all 11 rows.
            Assert.Equal(11, App.Rows(phone.Run("type ")));
        }

        [Fact]
        public void ListingDetail()
        {
            var phone = App.Start();
            var screen = phone.Go("tap Αναζήτηση\ntap Ξενοδοχείο «Λίμνη»");
            Assert.StartsWith("== ListingDetailPage: Ξενοδοχείο «Λίμνη»", screen);
            // Address, email, phone, web site, description, the opening-hours block, price, the
            // amenity list and the map pin with its coordinates must all appear on the one detail
            // page.
            foreach (var shown in new[] { "Λεωφόρος Δωδώνης 10, Ιωάννινα", "info@limni-hotel.example", "2651000001", "https://www.limni-hotel.example",
                "Ξενοδοχείο δίπλα στη λίμνη Παμβώτιδα", "Ώρες Λειτουργίας:\nΚαθημερινά: 09:00 - 21:00\n", "Από 60 € τη βραδιά",
                "- Δωρεάν Wi-Fi\n- Χώρος στάθμευσης\n- Κλιματισμός\n", "Pin: Ξενοδοχείο «Λίμνη» (39.665, 20.8537)" })
                Assert.Contains(shown, screen);
            // Tapping the social link does not open a page; it hands a browser action to the
            // device.
            Assert.Contains("DEVICE Browser: https://www.facebook.com/limni.hotel.example", phone.Run("tap https://www.facebook.com/limni.hotel.example"));
        }

        [Fact]
        public void DiscoverTileToItsListings()
        {
            // A discover tile opens the listings filtered by that place, with the place in the
            // header.
            var screen = App.Start().Go("tap ☰\ntap Ανακαλύψτε\ntap Ζαγόρι");
            Assert.StartsWith("== ListingsPage: Επιχειρήσεις: Ζαγόρι", screen);
            Assert.Contains("Είδη λαϊκής τέχνης «Ζαγόρι»", screen);
        }

        [Fact]
        public void ProjectDescription()
        {
            var screen = App.Start().Go("tap ☰\ntap Περιγραφή Έργου");
            Assert.StartsWith("== ProjectDescriptionPage: Περιγραφή Έργου", screen);
            // The budget figure sits on the line right after its heading.
            Assert.Contains("Προϋπολογισμός\n155.000,00 €", screen);
        }

        [Fact]
        public void HomeFromTheDrawer()
        {
            var phone = App.Start();
            // Even from the press releases, the drawer's home entry returns to the start page.
            Assert.StartsWith("== StartPage", phone.Go(Drawer + "\ntap Αρχική"));
            // A new root: back has nowhere to go.
            Assert.StartsWith("== StartPage", phone.Run("back"));
        }

        [Fact]
        public void PressReleases()
        {
            var phone = App.Start();
            var screen = phone.Go("tap ☰\ntap Δελτία Τύπου");
            Assert.StartsWith("== MainPage: ΔΕΛΤΙΑ ΤΥΠΟΥ", screen);
            // The article's title, then its date, then an empty star button, each on its own line.
            Assert.Contains("Ημερίδα για την εξωστρέφεια των επιχειρήσεων της Ηπείρου\n2026-11-20T10:00:00+02:00\n[☆]", screen);
            Assert.Contains("Ιστορία του Επιμελητηρίου", screen);
            // Tapping the empty star turns that article's button into a filled star.
            Assert.Contains("Ημερίδα για την εξωστρέφεια των επιχειρήσεων της Ηπείρου\n2026-11-20T10:00:00+02:00\n[★]", phone.Run("tap ☆"));
            // After a swipe, the categories entry leads to the listings of the chosen category.
            screen = phone.Go("swipe\ntap Κατηγορίες\ntap ΕΜΠΟΡΙΚΟ");
            Assert.StartsWith("== ListingsPage: Επιχειρήσεις: ΕΜΠΟΡΙΚΟ", screen);
            Assert.Contains("Είδη λαϊκής τέχνης «Ζαγόρι»", screen);
        }

        [Theory]
        [InlineData("tap > #2", "== SimpleArticlesList", "Νέο πρόγραμμα ενίσχυσης μικρών επιχειρήσεων")]
        [InlineData("tap > #1", "== ArticleDetailPage", "Ιστορία του Επιμελητηρίου")]
        [InlineData("tap > #3\ntap Πιστοποιητικά", "== FourthLevel", "[←]\nΠιστοποιητικά\n[Έκδοση πιστοποιητικών]")]
        [InlineData("tap > #3\ntap Μητρώο επιχειρήσεων", "== MainPage", "DEVICE Browser: https://www.chamber.example/mitroo")]
        [InlineData("tap > #3\ntap Πιστοποιητικά\ntap Οδηγός μελών", "== NoDataPage", "Δεν βρέθηκαν διαθέσιμα δεδομένα.")]
        public void PressReleasesMenu(string commands, string page, string shown)
        {
            // "tap ^" opens the menu, and "> #n" taps the n-th arrow. The cases cover each menu
            // target: a category list, one article, a level of children, a child with only a link
            // (the browser opens and MainPage stays), and a child with nothing, which gives the
            // no-data page.
            var screen = App.Start().Go(Drawer + "\ntap ^\n" + commands);
            Assert.StartsWith(page, screen);
            Assert.Contains(shown, screen);
        }

        [Fact]
        public void CategoryArticlesAndTheirSearchBox()
        {
            var phone = App.Start();
            var screen = phone.Go(Drawer + "\ntap ^\ntap > #2");
            Assert.Contains("Ημερίδα για την εξωστρέφεια", screen);
            // 🔍 opens the list's search box; upper-case accented input still filters down to the
            // matching article.
            screen = phone.Go("tap 🔍\ntype ΝΈΟ");
            Assert.Contains("Νέο πρόγραμμα ενίσχυσης μικρών επιχειρήσεων", screen);
            Assert.DoesNotContain("Ημερίδα", screen);
            // Tapping the row that survived the filter opens its article.
            screen = phone.Run("tap Νέο πρόγραμμα");
            Assert.StartsWith("== ArticleDetailPage", screen);
            Assert.Contains("Ανοίγει το νέο πρόγραμμα ενίσχυσης", screen);
        }

        [Fact]
        public void Article()
        {
            var phone = App.Start();
            var screen = phone.Go("tap ☰\ntap Δελτία Τύπου\ntap Ημερίδα");
            Assert.StartsWith("== ArticleDetailPage", screen);
            // Surrounding newlines make the title match a whole line of the page.
            Assert.Contains("\nΗμερίδα για την εξωστρέφεια των επιχειρήσεων της Ηπείρου\n", screen);
            Assert.Contains("Web: Το Επιμελητήριο διοργανώνει ημερίδα", screen);
            // Sharing hands the title and a page link to the device; the link ends in the same
            // article id that ArticleImageChoice uses first.
            Assert.Contains("DEVICE Share: Ημερίδα για την εξωστρέφεια των επιχειρήσεων της Ηπείρου https://cms.portal-cms.example/pages/74e69a5d-0dd2-4a65-bd62-8881ad1b72db",
                phone.Run("tap ⤴"));
        }

        [Fact]
        public void GeneralSearch()
        {
            var phone = App.Start();
            // The drawer's search entry and then 🔍 lead to the general search page, where the
            // typed word matches two articles.
            var screen = phone.Go("tap ☰\ntap Αναζήτηση\ntap 🔍\ntype Επιμελητήριο");
            Assert.StartsWith("== GeneralSearchPage", screen);
            Assert.Contains("Ημερίδα για την εξωστρέφεια", screen);
            Assert.Contains("Ιστορία του Επιμελητηρίου", screen);
            screen = phone.Run("type ποδόσφαιρο");
            // With no match, the message replaces the rows.
            Assert.Contains("ΔΕΝ ΒΡΕΘΗΚΑΝ ΑΠΟΤΕΛΕΣΜΑΤΑ ΓΙΑ ΤΗΝ ΑΝΑΖΗΤΗΣΗ", screen);
            Assert.DoesNotContain("Ημερίδα", screen);
            // A new word after a failed search still finds results, and a result opens its
            // article.
            screen = phone.Go("type σεμινάριο\ntap Σεμινάριο ψηφιακού μάρκετινγκ");
            Assert.StartsWith("== ArticleDetailPage", screen);
            Assert.Contains("Διήμερο σεμινάριο για την προβολή", screen);
        }

        [Fact]
        public void Calendar()
        {
            var phone = App.Start();
            var screen = phone.Go(Drawer + "\ntap Ημερολόγιο");
            Assert.StartsWith("== Calendar", screen);
            // The expected month comes from the current date, so the event must fall on the 12th
            // of the month the test runs in.
            Assert.Contains($"[12/{DateTime.Now:MM} Ημερίδα για την εξωστρέφεια", screen);
            // ">" moves to the next month: that month's event shows and this month's is gone.
            screen = phone.Run("tap >");
            Assert.Contains($"[05/{DateTime.Now.AddMonths(1):MM} Έκθεση τοπικών προϊόντων", screen);
            Assert.DoesNotContain("Ημερίδα", screen);
            screen = phone.Run("tap Έκθεση");
            Assert.StartsWith("== ArticleDetailPage", screen);
            Assert.Contains("Τριήμερη έκθεση", screen);
        }

        [Fact]
        public void SettingsAndBack()
        {
            var phone = App.Start();
            Assert.StartsWith("== SettingsPage", phone.Go(Drawer + "\ntap Ρυθμίσεις"));
            // The settings page's ← button goes back to the press releases' MainPage.
            Assert.StartsWith("== MainPage", phone.Run("tap ←"));
        }

        [Theory]
        [InlineData("tap ☰", "Επιμελητήριο", "Browser: https://businesspromotionservices.chamber.example/")]
        [InlineData("tap ☰", "Επικοινωνία", "Browser: https://businesspromotionservices.chamber.example/el/contact")]
        [InlineData("tap ☰", "Πολιτική Προστασίας", "Browser: https://www.chamber.example/index.php?module=pages&type=user&func=details&id=147")]
        [InlineData("tap ☰", "f", "Browser: https://www.facebook.com/exampleportal/?locale=el_GR")]
        [InlineData("tap ☰", "youtube.png", "Browser: https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID")]
        [InlineData("tap ☰", "📷", "Browser: https://www.instagram.com/exampleportal/?hl=el")]
        [InlineData("tap ☰", "2100000000", "Dialer: +302100000000")]
        [InlineData(Drawer, "Επιμελητήριο", "Browser: https://business.example/")]
        [InlineData(Drawer, "Επικοινωνία", "Browser: https://business.example/el/contact")]
        [InlineData(Drawer, "Πολιτική Προστασίας", "Browser: https://www.chamber.example/index.php?module=pages&type=user&func=details&id=147")]
        [InlineData(Drawer, "f", "Browser: https://www.facebook.com/exampleportal/?locale=el_GR")]
        [InlineData(Drawer, "youtube.png", "Browser: https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID")]
        [InlineData(Drawer, "📷", "Browser: https://www.instagram.com/exampleportal/?hl=el")]
        [InlineData(Drawer, "2100000000", "Dialer: +300000000000")]
        public void ActionsReachTheDevice(string drawer, string button, string action)
        {
            // The trailing newline makes the action match to its end. For example, the drawer's
            // "Browser: …/" case cannot be met by a line reading "Browser: …/el/contact".
            Assert.Contains("DEVICE " + action + "\n", App.Start().Go(drawer + "\ntap " + button));
        }

        [Fact]
        public void ArticleListPageOpenedDirectly()
        {
            var phone = App.Start();
            // OnUi runs the push and returns the screen afterwards. The page is pushed on the
            // current main page's navigation, so no menu leads to it.
            var screen = phone.OnUi(() => Application.Current.MainPage.Navigation.PushAsync(new ArticleListPage()));
            Assert.StartsWith("== ArticleListPage", screen);
            Assert.Contains("Ημερίδα για την εξωστρέφεια των επιχειρήσεων της Ηπείρου", screen);
            Assert.Contains("Νέο πρόγραμμα ενίσχυσης μικρών επιχειρήσεων", screen);
            screen = phone.Run("tap Νέο πρόγραμμα");
            Assert.StartsWith("== ArticleDetailPage", screen);
            // The list row's tap opens the full article body.
            Assert.Contains("Ανοίγει το νέο πρόγραμμα ενίσχυσης", screen);
            // Back on the list, its articles are loaded again and each still shows once.
            Assert.Single(Regex.Matches(phone.Run("back"), "Νέο πρόγραμμα ενίσχυσης"));
        }

        [Fact]
        public void LoggerAppendsToItsFile()
        {
            // Unique messages make the two lines findable whatever the log file already holds.
            var first = Guid.NewGuid().ToString();
            var second = Guid.NewGuid().ToString();
            Logger.Write(first);
            Logger.Write(second);
            var log = File.ReadAllText(Logger.GetLogFilePath());
            // Each line must be a "yyyy-MM-dd HH:mm:ss - " stamp followed by the message. The $
            // anchor makes the second message the file's last line, right after the first, which
            // shows both were appended in order.
            Assert.Matches($@"\d{{4}}-\d\d-\d\d \d\d:\d\d:\d\d - {first}\r?\n.* - {second}\r?\n$", log);
        }
    }
}
