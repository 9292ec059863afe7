/*
 * JSON shape of a listing's relationships, mapped by Newtonsoft through the JsonProperty names. A
 * relationship is an object whose "data" value points at the related resource; a key absent from
 * the JSON leaves its property null.
 */
using Newtonsoft.Json;

namespace PortalMobile.Models.Drupal
{
    /// <summary>
    /// The listing's related terms and image. The single-value fields hold one object, the plural
    /// ones a list.
    /// </summary>
    public class DrupalListingRelationships
    {
        [JsonProperty("field_listing_category")]
        public DrupalSingleRelationship ListingCategory { get; set; }

        [JsonProperty("field_listing_categories")]
        public DrupalGenericRelationship ListingCategories { get; set; }

        [JsonProperty("field_listing_location")]
        public DrupalSingleRelationship ListingLocation { get; set; }

        [JsonProperty("field_listing_locations")]
        public DrupalGenericRelationship ListingLocations { get; set; }

        [JsonProperty("field_listing_image")]
        public DrupalSingleRelationship Image { get; set; }
    }

    /// <summary>
    /// Here "data" is a single object, not a list.
    /// </summary>
    public class DrupalSingleRelationship
    {
        [JsonProperty("data")]
        public DrupalRelData Data { get; set; }
    }

    /// <summary>
    /// A type and id pair that identifies the related resource; any other fields in the JSON are
    /// ignored.
    /// </summary>
    public class DrupalRelData
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
