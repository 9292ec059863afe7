/*
 * Resolves image URLs for articles and listings from the included array of a JSON:API response.
 * Both methods follow the item's image relationship id to an included entry of type file--file.
 * They prefer that entry's attributes.url as it stands and otherwise put the site base URL in
 * front of attributes.uri.url. GetArticleImageUrl returns the URL or null, while MapListingImages
 * writes it into each listing's ImageUrl and leaves unmatched listings untouched.
 */
using System.Collections.Generic;
using System.Linq;
using PortalMobile.Models.Drupal;
using PortalMobile.Models;

namespace PortalMobile.Helpers
{
    public static class DrupalHelper
    {
        private const string DrupalBaseUrl = "https://portal.example";

        /// <summary>
        /// Resolves the image URL using the Drupal JSON:API "included" array.
        /// </summary>
        public static string GetArticleImageUrl(DrupalArticle article, List<DrupalIncluded> included)
        {
            if (included == null || article == null) return null;

            var imageId = article.relationships?.field_image?.data?.id;
            if (string.IsNullOrEmpty(imageId)) return null;

            // Takes the first entry whose id and type both match; with no match the
            // null-conditional checks below carry null through to the final return.
            var imageMatch = included.FirstOrDefault(i => i.id == imageId && i.type == "file--file");
            
            // Drupal JSON:API can be weird; some endpoints give the full URL directly in attributes.url
            if (!string.IsNullOrEmpty(imageMatch?.attributes?.url))
            {
                return imageMatch.attributes.url;
            }

            var path = imageMatch?.attributes?.uri?.url;
            if (!string.IsNullOrEmpty(path))
            {
                // E.g. a path /sites/default/files/a.jpg becomes the base URL followed by that
                // path.
                return DrupalBaseUrl + path;
            }

            return null;
        }

        /// <summary>
        /// Resolves the images using the Drupal JSON:API "included" array.
        /// </summary>
        public static void MapListingImages(List<DrupalListing> listings, List<DrupalIncluded> included)
        {
            // With either list null, no listing is changed.
            if (listings == null || included == null) return;

            foreach (var listing in listings)
            {
                var imageId = listing.Relationships?.Image?.Data?.Id;
                // Listings without an image relationship keep their current ImageUrl.
                if (string.IsNullOrEmpty(imageId)) continue;

                var fileMatch = included.FirstOrDefault(i => i.id == imageId && i.type == "file--file");
                if (!string.IsNullOrEmpty(fileMatch?.attributes?.url))
                {
                    listing.ImageUrl = fileMatch.attributes.url;
                }
                else if (!string.IsNullOrEmpty(fileMatch?.attributes?.uri?.url))
                {
                    listing.ImageUrl = DrupalBaseUrl + fileMatch.attributes.uri.url;
                }
            }
        }
    }
}
