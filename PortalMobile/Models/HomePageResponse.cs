/*
 * Holds the home page list, where data.pages.data is an array of pages. Each page has a title, a
 * locale, a pinned flag and an optional cover whose url sits under cover.data.attributes.
 */
namespace PortalMobile.Models
{
    public class RootobjectHomePage
    {
        public HomePageData data { get; set; }
    }

    public class HomePageData
    {
        public HomePageData()
        {
            // Starts pages as an empty envelope so it is not null after construction, but
            // pages.data stays null until it is filled.
            pages = new EmbeddedObject<HomePage[]>();
        }

        public EmbeddedObject<HomePage[]> pages { get; set; }
    }

    public class HomePage
    {
        public string id { get; set; }
        public  HomePageAttributes attributes { get; set; }
    }

    public class HomePageAttributes
    {
        public string title { get; set; }
        public string published { get; set; }
        public string locale { get; set; }
        public bool pinned { get; set; }

        public EmbeddedObject<HomePageCover> cover { get; set; }
    }

    public class HomePageCover
    {
        public HomePageCoverAttributes attributes { get; set; }
    }

    public class HomePageCoverAttributes
    {
        public string url { get; set; }
    }
}
