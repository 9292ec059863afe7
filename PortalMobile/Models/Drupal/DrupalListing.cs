/*
 * Classes mapping JSON:API listing responses, using Newtonsoft JsonProperty attributes to bind
 * snake_case keys to PascalCase properties. A list response carries data and included, and each
 * listing has an id, attributes and relationships. Nested types cover formatted text, multiple
 * references and map settings. The listing's ImageUrl has no JSON key;
 * DrupalHelper.MapListingImages fills it from the included files.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PortalMobile.Models.Drupal
{
    /// <summary>
    /// A formatted text field holding the raw Value, its Format and the Processed output.
    /// </summary>
    public class DrupalFieldText
    {
        public string Value { get; set; }

        public string Format { get; set; }

        public string Processed { get; set; }
    }

    /// <summary>
    /// A relationship to several resources, each given by Type and Id.
    /// </summary>
    public class DrupalFieldMultipleReference
    {
        public List<DrupalReferenceData> Data { get; set; }
    }

    public class DrupalReferenceData
    {
        public string Type { get; set; }

        public string Id { get; set; }
    }

    public class DrupalHtmlField
    {
        public string Processed { get; set; }
    }

    public class DrupalListing
    {
        /// <summary>
        /// Id and Attributes have no JsonProperty, so Newtonsoft binds them to id and attributes by
        /// its default case-insensitive name match.
        /// </summary>
        public string Id { get; set; }

        public DrupalListingAttributes Attributes { get; set; }

        // We'll fill this after fetching the image relationship
        public string ImageUrl { get; set; }
        
        /// <summary>
        /// DrupalHelper reads the image id from Relationships.Image.Data.Id.
        /// </summary>
        [JsonProperty("relationships")]
        public DrupalListingRelationships Relationships { get; set; }
    }

    /// <summary>
    /// Relationship data given as a list rather than a single object.
    /// </summary>
    public class DrupalGenericRelationship
    {
        [JsonProperty("data")]
        public List<DrupalRelData> Data { get; set; }
    }

    public class DrupalListingAttributes
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>
        /// Newtonsoft parses the date string into a DateTime; when the key is absent the property
        /// stays default(DateTime).
        /// </summary>
        [JsonProperty("created")]
        public DateTime Created { get; set; }

        [JsonProperty("field_listing_address")]
        public string Address { get; set; }

        [JsonProperty("field_listing_email")]
        public string Email { get; set; }

        [JsonProperty("field_listing_phone")]
        public string Phone { get; set; }

        [JsonProperty("field_listing_website")]
        public string Website { get; set; }

        /// <summary>
        /// Reuses the article DrupalBody type.
        /// </summary>
        [JsonProperty("body")]
        public DrupalBody Body { get; set; }
        
        [JsonProperty("field_listing_facebook")]
        public string Facebook { get; set; }
        
        [JsonProperty("field_listing_video")]
        public string Video { get; set; }
        
        [JsonProperty("field_listing_price")]
        public string Price { get; set; }
        
        /// <summary>
        /// Unlike the plain string fields, time arrives as a formatted text object.
        /// </summary>
        [JsonProperty("field_listing_time")]
        public DrupalFieldText FieldListingTime { get; set; }
        
        /// <summary>
        /// Amenities are referenced by type and id only; their names need a separate lookup.
        /// </summary>
        [JsonProperty("field_listing_amenities")]
        public DrupalFieldMultipleReference FieldListingAmenities { get; set; }
        
        [JsonProperty("field_listing_map")]
        public FieldListingMap FieldListingMap { get; set; }
    }

    public class DrupalListingsData
    {
        [JsonProperty("data")]
        public List<DrupalListing> Data { get; set; }

        [JsonProperty("included")]
        public List<DrupalIncluded> Included { get; set; }
    }

    /// <summary>
    /// Map display settings, with most values kept as strings.
    /// </summary>
    public class FieldListingMap
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        
        /// <summary>
        /// Lat and Lon are strings, so callers must parse them, with the invariant culture to keep
        /// a dot as the decimal separator.
        /// </summary>
        [JsonProperty("lat")]
        public string Lat { get; set; }
        
        [JsonProperty("lon")]
        public string Lon { get; set; }
        
        [JsonProperty("zoom")]
        public string Zoom { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }
        
        [JsonProperty("width")]
        public string Width { get; set; }
        
        [JsonProperty("height")]
        public string Height { get; set; }
        
        /// <summary>
        /// Marker, Traffic and Controls are bound as integers.
        /// </summary>
        [JsonProperty("marker")]
        public int Marker { get; set; }
        
        [JsonProperty("traffic")]
        public int Traffic { get; set; }
        
        [JsonProperty("marker_icon")]
        public string MarkerIcon { get; set; }
        
        [JsonProperty("controls")]
        public int Controls { get; set; }
        
        [JsonProperty("infowindow")]
        public string Infowindow { get; set; }
    }
}
