/*
 * Single-resource wrappers: one article, or one file whose data reuses DrupalIncluded.
 */
namespace PortalMobile.Models.Drupal
{
    public class SingleDrupalArticleData
    {
        public DrupalArticle data { get; set; }
    }

    public class SingleDrupalFileData
    {
        public DrupalIncluded data { get; set; }
    }
}
