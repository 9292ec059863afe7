/*
 * Gives a JSON deserializer classes to fill for two response shapes: a single page
 * (RootobjectPage) and a category with its pages (RootobjectCategory). Each related item sits in
 * an EmbeddedObject whose data holds either the item or an array of items. Each item keeps its
 * fields under attributes, so a page title is reached as data.page.data.attributes.title. Property
 * names are lowercase to mirror the JSON keys.
 */
namespace PortalMobile.Models
{
    /// <summary>
    /// Generic envelope for a data key, where T is either a single object or an array, as in
    /// EmbeddedObject&lt;Files[]&gt;.
    /// </summary>
    public class EmbeddedObject<T>
    {
        public T data { get; set; }
    }

    public class RootobjectPage
    {
        public PageData data { get; set; }
    }

    public class PageData
    {
        public EmbeddedObject<PageDetails> page { get; set; }
    }

    public class PageDetailsAttributes
    {
        public string locale { get; set; }
        public string published { get; set; }
        public string title { get; set; }
        public string body { get; set; }
        /// <summary>
        /// Event bounds, like published, are kept as unparsed strings, so any date handling happens
        /// outside these classes.
        /// </summary>
        public string event_start { get; set; }
        public string event_to { get; set; }
      
        /// <summary>
        /// Each translation carries only an id and a locale.
        /// </summary>
        public EmbeddedObject<PageLocalization[]> localizations {get;set;}

        public EmbeddedObject<Cover> cover { get; set;}

        public EmbeddedObject<Files[]> files { get; set; }

    }

   

    public class PageDetails
    {
        public string id { get; set; }
        public PageDetailsAttributes attributes { get; set; }
    }

    public class CoverAttributes
    {


        public string url { get; set; }
      
    }

    public class Cover
    {
        public CoverAttributes attributes { get; set; }

    }

    public class FilesAttributes
    {
        public string name { get; set; }
        public string url { get; set; }
    }

    public class Files
    {
        public string id { get; set; }
        public FilesAttributes attributes { get; set; }
    }

    public class PageLocalizationAttributes
    {
        public string locale { get; set; }
    }

    public class PageLocalization
    {
        public string id { get; set; }
        public PageLocalizationAttributes attributes { get; set; }
    }





    /*rootobject for category page*/

    public class RootobjectCategory
    {
        public CategoryData data { get; set; }
    }

    public class CategoryData
    {
        public EmbeddedObject<PagesCategory> category { get; set; }
    }

    public class PagesCategoryAttributes
    {
        public EmbeddedObject<Page[]> pages { get; set; }
    }

    public class PagesCategory
    {
        public string id { get; set; }
        public PagesCategoryAttributes attributes { get; set; }
    }

    public class PageAttributes
    {
        public string title { get; set; }
        public string published { get; set; }
    }

    public class Page
    {
        public string id { get; set; }
        public PageAttributes attributes { get; set; }
    }

}
