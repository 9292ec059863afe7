/*
 * Fetches articles, files, amenity names, taxonomy term ids and listings from a Drupal JSON:API
 * endpoint and turns the responses into model objects or id strings. Every public method except
 * GetArticleByIdAsync catches all exceptions and returns null instead. The category and location
 * listing lookups try an ordered chain of server-side filter variants and stop at the first one
 * that yields listings. If none does, they filter the unfiltered listing collection on the client.
 * Both call DetectServerAddsQuestionMarkAsync before building any query URL, so the static flag it
 * caches is set before BuildQueryUrl reads it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PortalMobile.Models.Drupal;
using PortalMobile.Parameters;
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Linq;

namespace PortalMobile.Backend
{
    /// <summary>
    /// Per-instance state is the HttpClient and base URL set in the constructor. The probe result
    /// is static, so every instance in the process shares it.
    /// </summary>
    public class LornetorAPIClient
    {
        /// <summary>
        /// Every request goes through this client, so the default headers added in the constructor
        /// apply to all calls, including the probe.
        /// </summary>
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Most methods append paths directly to this value, so it must end with a slash for those
        /// URLs to be well formed. Only BuildQueryUrl adds a missing slash itself.
        /// </summary>
        private readonly string baseUrl;
        // Probe whether the server turns '?' in our URL path into '%3F'.
        // Result is cached once per process so we don't probe on every request.
        private static bool? _serverAddsQuestionMark;
        /// <summary>
        /// Once the flag holds a value, this returns without a request. The probe's status code is
        /// ignored and only the body text is inspected. If the GET throws, the flag stays null and
        /// the exception reaches the caller's catch, so the next call probes again.
        /// </summary>
        private async Task DetectServerAddsQuestionMarkAsync()
        {
            if (_serverAddsQuestionMark != null) return;
            string probeUrl = baseUrl + "node/listing?jsonapi_client_probe=1";
            var resp = await _httpClient.GetAsync(probeUrl);
            string body = await resp.Content.ReadAsStringAsync();
            // True when the body echoes the probe parameter with '?' encoded as %3F or preceded by
            // a single quote. Any other body, including an error page with neither text, caches
            // false.
            _serverAddsQuestionMark = body.Contains("%3Fjsonapi_client_probe") || body.Contains("'?jsonapi_client_probe");
        }

        // Constructor for LornetorAPIClient
        public LornetorAPIClient()
        {
            _httpClient = new HttpClient();
            // Sets the JSON:API media type as the Accept header for every request from this
            // instance.
            _httpClient.DefaultRequestHeaders.Add("Accept", "application/vnd.api+json");
            // Uses the ISO code el, so every request asks the server for Greek-language content.
            _httpClient.DefaultRequestHeaders.Add("Accept-Language", "el");
            baseUrl = EndPoints.LornetorDrupalUrl;
        }

        // Method to get the latest articles from the API.
        public async Task<DrupalArticlesData?> GetLatestArticlesAsync()
        {
            // Any exception from the request or from deserialization is caught below and becomes
            // null.
            try
            {
                // No query parameters are sent, so the result is whatever the server returns for
                // the plain article collection.
                string url = baseUrl + "node/article";
                var response = await _httpClient.GetAsync(url);

                if (response.IsSuccessStatusCode)
                {
                    var JsonData = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<DrupalArticlesData>(JsonData);
                }
                else
                {
                    await response.Content.ReadAsStringAsync(); // For potential error handling
                    return null;
                }
            }
            catch (Exception) // Catch any exceptions
            {
                return null;
            }
        }

        // Method to get news article by id.
        public async Task<SingleDrupalArticleData?> GetArticleByIdAsync(string articleId)
        {
            // The id is appended unescaped. There is no try/catch, so network and JSON errors
            // propagate to the caller, while a non-success status yields null.
            string url = baseUrl + "node/article/" + articleId;

            var response = await _httpClient.GetAsync(url);

            if (response.IsSuccessStatusCode)
            {
                var JsonData = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<SingleDrupalArticleData>(JsonData);
            }
            else
            {
                await response.Content.ReadAsStringAsync(); // For potential error handling
                return null;
            }
        }

        // Method to get image by id.
        public async Task<DrupalIncluded?> GetImageByIdAsync(string imageId)
        {
            try
            {
                // The id is appended unescaped. Exceptions are caught below and become null.
                string url = baseUrl + "file/file/" + imageId;
                var response = await _httpClient.GetAsync(url);

                if (response.IsSuccessStatusCode)
                {
                    var JsonData = await response.Content.ReadAsStringAsync();
                    // Returns only the data member of the single-file document, typed as
                    // DrupalIncluded. The result is null if the body deserializes to null.
                    return JsonConvert.DeserializeObject<SingleDrupalFileData>(JsonData)?.data;
                }
                else
                {
                    await response.Content.ReadAsStringAsync(); // For potential error handling
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Method to retrieve all listings.
        public async Task<DrupalListingsData?> GetListingsAsync()
        {
            try
            {
                // An empty dictionary makes BuildQueryUrl return only the normalised base plus
                // path, with no '?'. This requests the unfiltered listing collection, which the
                // client-side fallbacks below also use.
                string url = BuildQueryUrl("node/listing", new Dictionary<string, string>());
                var response = await _httpClient.GetAsync(url);

                if (response.IsSuccessStatusCode)
                {
                    var JsonData = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<DrupalListingsData>(JsonData);
                }

                // A non-success status returns null without reading the body.
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<string?> GetAmenityNameByIdAsync(string amenityId)
        {
            try
            {
                // The amenity id is appended unescaped. The bare catch below turns any failure
                // into null.
                string url = baseUrl + "taxonomy_term/amenities/" + amenityId;
                var response = await _httpClient.GetAsync(url);

                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    var amenity = JsonConvert.DeserializeObject<SingleAmenityData>(json);
                    // Each step is null-conditional, so a missing data, attributes or name member
                    // yields null rather than an exception.
                    return amenity?.data?.attributes?.name;
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        // Method to get the UUID of a listing category by its name.
        public async Task<string?> GetListingCategoryUuidByNameAsync(string categoryName)
        {
            // Up to three lookups run in order: a shorthand name filter, a filter with an explicit
            // value key, then a scan of the full category list. A null categoryName makes
            // Uri.EscapeDataString throw, and the catch turns that into null.
            try
            {
                // Filter taxonomy terms by name.
                string url = baseUrl + "taxonomy_term/listing_category?filter[name]=" + Uri.EscapeDataString(categoryName);
                // Only the name is escaped and the brackets stay raw, so "Beach Bars" is sent as
                // filter[name]=Beach%20Bars.
                var response = await _httpClient.GetAsync(url);

                if (response.IsSuccessStatusCode)
                {
                    var JsonData = await response.Content.ReadAsStringAsync();
                    var jsonObject = JObject.Parse(JsonData);
                    // Takes the id of the first term in the data array, so if several terms share
                    // the name, the first returned wins. An empty array gives a null id and falls
                    // through to the next attempt.
                    var tid = jsonObject["data"]?.First?["id"]?.ToString();
                    if (!string.IsNullOrEmpty(tid)) return tid;
                }

                // Fallback: try filter[name][value]
                string url2 = baseUrl + "taxonomy_term/listing_category?filter[name][value]=" + Uri.EscapeDataString(categoryName);
                // This second attempt runs both when the first request fails and when it succeeds
                // without a term id.
                var resp2 = await _httpClient.GetAsync(url2);
                if (resp2.IsSuccessStatusCode)
                {
                    var json2 = await resp2.Content.ReadAsStringAsync();
                    var jo2 = JObject.Parse(json2);
                    var tid2 = jo2["data"]?.First?["id"]?.ToString();
                    if (!string.IsNullOrEmpty(tid2)) return tid2;
                }

                // Last fallback: fetch ALL categories and pick the one whose name matches (case-insensitive, trimmed)
                var allCategories = await GetAllListingCategoriesAsync();
                // Compares case-insensitively first as-is, then with both sides trimmed. A term
                // named " Hotels " therefore matches the argument "hotels".
                var match = allCategories?.FirstOrDefault(t => string.Equals((string?)t["attributes"]?["name"], categoryName, StringComparison.OrdinalIgnoreCase)
                                                             || string.Equals(((string?)t["attributes"]?["name"])?.Trim(), categoryName.Trim(), StringComparison.OrdinalIgnoreCase));
                // Null when the list could not be fetched or no term matched.
                return match?["id"]?.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Internal helper: fetch all listing categories.
        private async Task<List<JToken>?> GetAllListingCategoriesAsync()
        {
            // Returns null on a non-success status, a missing data member or any exception, so
            // callers cannot tell these apart. An empty data array gives an empty list.
            try
            {
                string url = baseUrl + "taxonomy_term/listing_category";
                var response = await _httpClient.GetAsync(url);
                if (!response.IsSuccessStatusCode) return null;

                var JsonData = await response.Content.ReadAsStringAsync();
                var jsonObject = JObject.Parse(JsonData);
                var data = jsonObject["data"];
                return data?.ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Method to get listings by a single listing category UUID.
        public async Task<DrupalListingsData?> GetListingsByCategoryUuidAsync(string categoryUuid)
        {
            try
            {
                // Must run before the BuildQueryUrl calls below so the cached flag is known when
                // URLs are built. After the first successful probe it makes no request.
                await DetectServerAddsQuestionMarkAsync();
                // Four variants are tried in this order: shorthand filters on the single-valued
                // and the multi-valued category field, then the same two paths as a condition
                // group named cat. Each variant also asks for field_listing_image to be included.
                var filterVariants = new[]
                {
                    new Dictionary<string, string> { { "filter[field_listing_category.id]", categoryUuid }, { "include", "field_listing_image" } },
                    new Dictionary<string, string> { { "filter[field_listing_categories.id]", categoryUuid }, { "include", "field_listing_image" } },
                    new Dictionary<string, string> { { "filter[cat][condition][path]", "field_listing_category.id" }, { "filter[cat][condition][value]", categoryUuid }, { "include", "field_listing_image" } },
                    new Dictionary<string, string> { { "filter[cat][condition][path]", "field_listing_categories.id" }, { "filter[cat][condition][value]", categoryUuid }, { "include", "field_listing_image" } }
                };

                foreach (var filterParams in filterVariants)
                {
                    string url = BuildQueryUrl("node/listing", filterParams);
                    var response = await _httpClient.GetAsync(url);
                    // The body is read whatever the status. A variant counts only if the status is
                    // success, the text contains a "data" key and the deserialized Data list is
                    // non-empty. Otherwise the next variant is tried.
                    var JsonData = await response.Content.ReadAsStringAsync();

                    if (response.IsSuccessStatusCode && JsonData?.Contains("\"data\"") == true)
                    {
                        // A deserialization exception is not caught per variant. It ends the whole
                        // method with null and skips the remaining fallbacks.
                        var listings = JsonConvert.DeserializeObject<DrupalListingsData>(JsonData);
                        if (listings?.Data?.Any() == true)
                        {
                            return listings;
                        }
                    }
                }

                // If no results found using UUID filters, try resolving the category UUID to a numeric tid
                string? tid = await GetListingCategoryTidByUuidAsync(categoryUuid);
                // The four numeric variants run only when the term lookup yields a tid. They
                // mirror the UUID variants but filter on meta.drupal_internal__tid.
                if (!string.IsNullOrEmpty(tid))
                {
                    var tidVariants = new[]
                    {
                        new Dictionary<string, string> { { "filter[field_listing_category.meta.drupal_internal__tid]", tid }, { "include", "field_listing_image" } },
                        new Dictionary<string, string> { { "filter[field_listing_categories.meta.drupal_internal__tid]", tid }, { "include", "field_listing_image" } },
                        new Dictionary<string, string> { { "filter[cat][condition][path]", "field_listing_category.meta.drupal_internal__tid" }, { "filter[cat][condition][value]", tid }, { "include", "field_listing_image" } },
                        new Dictionary<string, string> { { "filter[cat][condition][path]", "field_listing_categories.meta.drupal_internal__tid" }, { "filter[cat][condition][value]", tid }, { "include", "field_listing_image" } }
                    };

                    foreach (var filterParams in tidVariants)
                    {
                        string url = BuildQueryUrl("node/listing", filterParams);
                        var response = await _httpClient.GetAsync(url);
                        var JsonData = await response.Content.ReadAsStringAsync();

                        if (response.IsSuccessStatusCode && JsonData?.Contains("\"data\"") == true)
                        {
                            var listings = JsonConvert.DeserializeObject<DrupalListingsData>(JsonData);
                            if (listings?.Data?.Any() == true)
                            {
                                return listings;
                            }
                        }
                    }
                }

                // Fallback: fetch all listings and filter client-side by category id (if relationship data exists)
                var allListings = await GetListingsAsync();
                // Keeps listings whose single category id, or any id in the multi-valued
                // relationship, equals categoryUuid ignoring case. These listings come from a
                // request made without the include parameter.
                var filtered = allListings?.Data?.Where(x => x != null && (
                    (x.Relationships?.ListingCategory?.Data?.Id != null && string.Equals(x.Relationships.ListingCategory.Data.Id, categoryUuid, StringComparison.OrdinalIgnoreCase))
                    || (x.Relationships?.ListingCategories?.Data != null && x.Relationships.ListingCategories.Data.Any(d => string.Equals(d?.Id, categoryUuid, StringComparison.OrdinalIgnoreCase)))
                )).ToList();

                // Falls back to an empty list when the listing fetch failed, so null from this
                // method means an exception was thrown somewhere in the chain.
                return new DrupalListingsData { Data = filtered ?? new List<DrupalListing>() };
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Helper: given a listing_category UUID, return the drupal_internal__tid (numeric) if available
        private async Task<string?> GetListingCategoryTidByUuidAsync(string categoryUuid)
        {
            try
            {
                // Fetches the single term by UUID, appended unescaped. Any failure becomes null.
                string url = baseUrl + "taxonomy_term/listing_category/" + categoryUuid;
                var response = await _httpClient.GetAsync(url);
                if (!response.IsSuccessStatusCode) return null;

                var json = await response.Content.ReadAsStringAsync();
                var jo = JObject.Parse(json);
                // Returns the numeric tid as text, so a JSON value 12 becomes "12". The result is
                // null if the term fetch fails or the attribute is absent.
                return jo["data"]?["attributes"]?["drupal_internal__tid"]?.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds every filtered listing URL in this class. Reads the static probe flag, so it
        /// relies on the detection having run first.
        /// </summary>
        private string BuildQueryUrl(string path, IDictionary<string, string> queryParams, bool forceAmpersand = false)
        {
            string basePrefix = baseUrl;
            // Normalises the join, so a base without a trailing slash and a path "/node/listing"
            // still produce exactly one slash between them.
            if (!basePrefix.EndsWith("/")) basePrefix += "/";
            if (path.StartsWith("/")) path = path.Substring(1);
            string url = basePrefix + path;

            // Null or empty parameters return the bare path with no '?'.
            if (queryParams == null || queryParams.Count == 0) return url;

            var keyValueParts = new List<string>();
            foreach (var kvp in queryParams)
            {
                // Keys are escaped too, so "filter[field_listing_category.id]" is sent as
                // "filter%5Bfield_listing_category.id%5D". The name lookups elsewhere keep their
                // brackets raw.
                var key = Uri.EscapeDataString(kvp.Key);
                // A null value produces "key=" rather than throwing.
                var val = kvp.Value == null ? "" : Uri.EscapeDataString(kvp.Value);
                keyValueParts.Add(key + "=" + val);
            }

            string rest = string.Join("&", keyValueParts);
            // When the flag is true or forceAmpersand is passed, the separator is '&' if the URL
            // already holds '?', otherwise '?'.
            if (forceAmpersand || _serverAddsQuestionMark == true)
            {
                char sep2 = url.Contains("?") ? '&' : '?';
                return url + sep2 + rest;
            }

            // The default branch chooses the separator the same way. One variant gives
            // node/listing?filter%5Bfield_listing_category.id%5D=<uuid>&include=field_listing_image.
            char sep = url.Contains("?") ? '&' : '?';
            return url + sep + rest;
        }

        // Find listing_location term UUID by name
        public async Task<string?> GetListingLocationUuidByNameAsync(string locationName)
        {
            try
            {
                // Try exact match first
                string url = baseUrl + "taxonomy_term/listing_locations?filter[name]=" + Uri.EscapeDataString(locationName);
                var response = await _httpClient.GetAsync(url);
                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    var jo = JObject.Parse(json);
                    // The first term's id wins. An empty data array falls through to the next
                    // attempt.
                    var tid = jo["data"]?.First?["id"]?.ToString();
                    if (!string.IsNullOrEmpty(tid)) return tid;
                }

                // Fallback: try filter[name][value]
                string url2 = baseUrl + "taxonomy_term/listing_locations?filter[name][value]=" + Uri.EscapeDataString(locationName);
                var resp2 = await _httpClient.GetAsync(url2);
                if (resp2.IsSuccessStatusCode)
                {
                    var json2 = await resp2.Content.ReadAsStringAsync();
                    var jo2 = JObject.Parse(json2);
                    var tid2 = jo2["data"]?.First?["id"]?.ToString();
                    if (!string.IsNullOrEmpty(tid2)) return tid2;
                }

                // If still nothing, fetch all locations and find a case-insensitive (trimmed) name match
                string allUrl = baseUrl + "taxonomy_term/listing_locations";
                // Unlike the category lookup, the full term list is fetched inline here. A failed
                // fetch falls through to the null return below.
                var resp3 = await _httpClient.GetAsync(allUrl);
                if (resp3.IsSuccessStatusCode)
                {
                    var json3 = await resp3.Content.ReadAsStringAsync();
                    var jo3 = JObject.Parse(json3);
                    var data = jo3["data"];
                    // Compares as-is then trimmed, both ignoring case, so " Athens " in the data
                    // matches "athens".
                    var match = data?.FirstOrDefault(t => string.Equals((string?)t["attributes"]?["name"], locationName, StringComparison.OrdinalIgnoreCase)
                                                     || string.Equals(((string?)t["attributes"]?["name"])?.Trim(), locationName.Trim(), StringComparison.OrdinalIgnoreCase));
                    return match?["id"]?.ToString();
                }
            }
            catch (Exception)
            {
            }

            // Reached when nothing matched, when the full-list request failed, or when any step
            // threw, because the empty catch swallows every exception.
            return null;
        }

        // Get listings that belong to a given listing_location UUID
        public async Task<DrupalListingsData?> GetListingsByLocationUuidAsync(string locationUuid)
        {
            try
            {
                // Sets the static flag before the URLs below are built.
                await DetectServerAddsQuestionMarkAsync();
                // First, try filters directly for this location UUID
                var primaryVariants = new[]
                {
                    new Dictionary<string, string> { { "filter[field_listing_location.id]", locationUuid }, { "include", "field_listing_image" } },
                    new Dictionary<string, string> { { "filter[field_listing_locations.id]", locationUuid }, { "include", "field_listing_image" } },
                    new Dictionary<string, string> { { "filter[loc][condition][path]", "field_listing_location.id" }, { "filter[loc][condition][value]", locationUuid }, { "include", "field_listing_image" } },
                    new Dictionary<string, string> { { "filter[loc][condition][path]", "field_listing_locations.id" }, { "filter[loc][condition][value]", locationUuid }, { "include", "field_listing_image" } }
                };

                // The four location variants are tried in order and accepted under the same checks
                // as the category method: success status, a "data" key and a non-empty Data list.
                foreach (var filterParams in primaryVariants)
                {
                    string url = BuildQueryUrl("node/listing", filterParams);
                    var response = await _httpClient.GetAsync(url);
                    var JsonData = await response.Content.ReadAsStringAsync();

                    if (response.IsSuccessStatusCode && JsonData?.Contains("\"data\"") == true)
                    {
                        var listings = JsonConvert.DeserializeObject<DrupalListingsData>(JsonData);
                        if (listings?.Data?.Any() == true)
                        {
                            return listings;
                        }
                    }
                }

                // If none found directly, check if this location has children
                var children = await GetLocationChildrenUuidsAsync(locationUuid);
                // Only direct children count, meaning terms whose parent list names this UUID.
                // Grandchildren are not followed.
                if (children?.Any() == true)
                {
                    // Fetch all listings and match client-side by child locations
                    var allListings = await GetListingsAsync();
                    // A listing matches if any multi-valued location is one of the children, or if
                    // its single-valued location is the requested UUID itself. The single-valued
                    // field is never compared with the children.
                    var matching = allListings?.Data?.Where(x => x != null && (
                        (x.Relationships?.ListingLocations?.Data != null && x.Relationships.ListingLocations.Data.Any(l => children.Contains(l?.Id, StringComparer.OrdinalIgnoreCase)))
                        || (x.Relationships?.ListingLocation?.Data?.Id != null && string.Equals(x.Relationships.ListingLocation.Data.Id, locationUuid, StringComparison.OrdinalIgnoreCase))
                    )).ToList();

                    // An empty match falls through to the parent lookup rather than returning.
                    if (matching?.Any() == true)
                    {
                        return new DrupalListingsData { Data = matching };
                    }
                }

                // Fallback: resolve the parent location and query by parent
                var parentUuid = await GetLocationParentUuidAsync(locationUuid);
                // Widens the search to the first parent term, so a location with no listings of
                // its own can return listings tagged with its parent.
                if (!string.IsNullOrEmpty(parentUuid))
                {
                    // Try primary variants with parent UUID
                    var parentVariants = new[]
                    {
                        new Dictionary<string, string> { { "filter[field_listing_location.id]", parentUuid }, { "include", "field_listing_image" } },
                        new Dictionary<string, string> { { "filter[field_listing_locations.id]", parentUuid }, { "include", "field_listing_image" } }
                    };

                    // Only the two shorthand filters are tried for the parent, without
                    // condition-group variants.
                    foreach (var filterParams in parentVariants)
                    {
                        string url = BuildQueryUrl("node/listing", filterParams);
                        var response = await _httpClient.GetAsync(url);
                        var JsonData = await response.Content.ReadAsStringAsync();

                        if (response.IsSuccessStatusCode && JsonData?.Contains("\"data\"") == true)
                        {
                            var listings = JsonConvert.DeserializeObject<DrupalListingsData>(JsonData);
                            if (listings?.Data?.Any() == true)
                            {
                                return listings;
                            }
                        }
                    }

                    // If still nothing, fetch all listings and match client-side by parent
                    var allListings = await GetListingsAsync();
                    // Matches the parent on either the single-valued or the multi-valued location
                    // relationship, ignoring case, with every access null-guarded.
                    var parentMatching = allListings?.Data?.Where(x =>
                        string.Equals(x?.Relationships?.ListingLocation?.Data?.Id, parentUuid, StringComparison.OrdinalIgnoreCase) ||
                        (x?.Relationships?.ListingLocations?.Data?.Any(d => string.Equals(d?.Id, parentUuid, StringComparison.OrdinalIgnoreCase)) == true)
                    ).ToList();

                    if (parentMatching?.Any() == true)
                    {
                        return new DrupalListingsData { Data = parentMatching };
                    }
                }

                // Empty result
                return new DrupalListingsData { Data = new List<DrupalListing>() };
            }
            catch (Exception)
            {
                // Null only when something threw. Every no-match path returns an empty list
                // instead.
                return null;
            }
        }

        // Get the parent UUID of a location term (if any)
        private async Task<string?> GetLocationParentUuidAsync(string locationUuid)
        {
            try
            {
                string url = baseUrl + "taxonomy_term/listing_locations/" + locationUuid;
                var resp = await _httpClient.GetAsync(url);
                // A non-success status means no parent is known.
                if (!resp.IsSuccessStatusCode) return null;

                var json = await resp.Content.ReadAsStringAsync();
                var jo = JObject.Parse(json);
                // The parent relationship is read as an array, so a term with several parents
                // yields only the first. If the value is not an array, the cast gives null and so
                // does the result.
                var parents = jo["data"]?["relationships"]?["parent"]?["data"] as JArray;
                var parentId = parents?.FirstOrDefault()?["id"]?.ToString();
                // An empty id string is normalised to null so callers can test one value.
                return string.IsNullOrEmpty(parentId) ? null : parentId;
            }
            catch
            {
                return null;
            }
        }

        // Get all child term UUIDs for a given parent location UUID
        private async Task<List<string>> GetLocationChildrenUuidsAsync(string locationUuid)
        {
            try
            {
                // Fetches the whole listing_locations collection in one request and scans only the
                // terms present in that response.
                string url = baseUrl + "taxonomy_term/listing_locations";
                var resp = await _httpClient.GetAsync(url);
                // Never returns null: a non-success status or an exception gives an empty list.
                if (!resp.IsSuccessStatusCode) return new List<string>();

                var json = await resp.Content.ReadAsStringAsync();
                var jo = JObject.Parse(json);
                var data = jo["data"] as JArray;
                var children = new List<string>();
                foreach (var term in data ?? new JArray())
                {
                    var parents = term["relationships"]?["parent"]?["data"] as JArray;
                    if (parents != null)
                    {
                        // A term is a child if any of its parent ids equals the given UUID,
                        // ignoring case. Terms without a parent array are skipped.
                        if (parents.Any(p => string.Equals((string?)p["id"], locationUuid, StringComparison.OrdinalIgnoreCase)))
                        {
                            var id = term["id"]?.ToString();
                            // Terms without an id are left out, so the list never contains null or
                            // empty entries.
                            if (!string.IsNullOrEmpty(id)) children.Add(id);
                        }
                    }
                }

                return children;
            }
            catch
            {
                return new List<string>();
            }
        }
    }
}
