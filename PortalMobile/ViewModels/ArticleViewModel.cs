namespace PortalMobile.ViewModels
{
    /// <summary>
    /// One row of an article list. Placeholder rows have a title only.
    /// </summary>
    public class ArticleViewModel
    {
        public string ArticleTitle { get; set; }
        public string PublishedDate { get; set; }
        public string ArticleId { get; set; }
    }
}
