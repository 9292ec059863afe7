/*
 * Classes shaped like JSON:API article responses. A list response carries data and included, and
 * each article has an id, attributes with title, created and body, and a field_image relationship.
 * That relationship points by id and type to an included file entry whose attributes hold either a
 * full url or a uri path.
 */
using System.Collections.Generic;

namespace PortalMobile.Models.Drupal
{
    public class DrupalArticlesData
    {
        public List<DrupalArticle> data { get; set; }
        public List<DrupalIncluded> included { get; set; }
    }

    public class DrupalArticle
    {
        public string id { get; set; }

        public DrupalArticleAttributes attributes { get; set; }
        public DrupalArticleRelationships relationships { get; set; }
    }

    public class DrupalArticleAttributes
    {
        public string title { get; set; }
        /// <summary>
        /// Created is kept as a string here, while DrupalListingAttributes.Created is a DateTime.
        /// </summary>
        public string created { get; set; }

        public DrupalBody body { get; set; }
    }

    public class DrupalBody
    {
        public string value { get; set; }
        public string summary { get; set; }
        public string Processed { get; set; } // Drupal may return both value and processed
    }
    
    public class DrupalArticleRelationships
    {
        public DrupalFieldImage field_image { get; set; }
    }

    public class DrupalFieldImage
    {
        public DrupalImageData data { get; set; }
    }

    public class DrupalImageData
    {
        public string id { get; set; }
        public string type { get; set; }
    }

    /// <summary>
    /// Serves both as an entry of the included array and as the data of a single file response.
    /// </summary>
    public class DrupalIncluded
    {
        public string id { get; set; }
        public string type { get; set; }
        public DrupalImageAttributes attributes { get; set; }
    }

    public class DrupalImageAttributes
    {
        public DrupalUri uri { get; set; }
        /// <summary>
        /// DrupalHelper uses url as it stands but puts the base URL in front of uri.url.
        /// </summary>
        public string url { get; set; }
    }

    public class DrupalUri
    {
        public string url { get; set; }
    }
}
