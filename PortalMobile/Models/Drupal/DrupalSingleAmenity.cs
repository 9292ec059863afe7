/*
 * Single-resource response for an amenity, whose data holds an id, a type and attributes with a
 * name.
 */
namespace PortalMobile.Models.Drupal
{
    public class SingleAmenityData
    {
        public AmenityData data { get; set; }
    }

    public class AmenityData
    {
        public string id { get; set; }
        public string type { get; set; }
        public AmenityAttributes attributes { get; set; }
    }

    public class AmenityAttributes
    {
        public string name { get; set; }
    }
}
