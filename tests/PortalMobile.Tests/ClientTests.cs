/*
 * Drives LornetorAPIClient against a ScriptedServer whose Routes are keyed by a request's path and
 * query written unescaped, then checks both the listings returned and the exact order of requests
 * in server.Asked. A request with no route gets an answer the client treats as a failure (the
 * comments below call it a 400), so each test scripts only the steps that return an empty list or
 * data and lets the rest fail. The category and location searches are expected to walk a fixed
 * ladder of filter variants and stop at the first that yields listings. When none does, they fetch
 * every listing and filter on the device. Name look-ups, failure handling and URL escaping are
 * checked the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PortalMobile.Backend;
using PortalMobile.Models.Drupal;
using PortalMobile.Parameters;
using Xunit;

namespace PortalMobile.Tests
{
    /// <summary>LornetorAPIClient's fallbacks and escaping, against a scripted server.</summary>
    public class ClientTests
    {
        /// <summary>
        /// Empty is an answer with no listings, which the client is expected to treat as a miss and
        /// move past; Found holds one listing titled Found.
        /// </summary>
        const string Empty = "{\"data\":[]}";
        const string Found = "{\"data\":[{\"id\":\"l1\",\"attributes\":{\"title\":\"Found\"}}]}";

        /// <summary>
        /// Every listing query carries include=field_listing_image after its filter, so the
        /// expected requests are built with it appended.
        /// </summary>
        static string Filter(string filter) => "node/listing?" + filter + "&include=field_listing_image";

        static string Titles(DrupalListingsData listings) => string.Join(",", listings.Data.Select(l => l.Attributes.Title));

        /// <summary>
        /// Asked records requests percent-escaped, as the last test shows, so they are unescaped
        /// here to compare against the readable steps.
        /// </summary>
        static IEnumerable<string> Unescaped(ScriptedServer server) => server.Asked.Select(Uri.UnescapeDataString);

        // Every request a category search can make, in order; "7" is the category's tid.
        static readonly string[] CategorySteps =
        {
            Filter("filter[field_listing_category.id]=c1"),
            Filter("filter[field_listing_categories.id]=c1"),
            Filter("filter[cat][condition][path]=field_listing_category.id&filter[cat][condition][value]=c1"),
            Filter("filter[cat][condition][path]=field_listing_categories.id&filter[cat][condition][value]=c1"),
            "taxonomy_term/listing_category/c1",
            Filter("filter[field_listing_category.meta.drupal_internal__tid]=7"),
            Filter("filter[field_listing_categories.meta.drupal_internal__tid]=7"),
            Filter("filter[cat][condition][path]=field_listing_category.meta.drupal_internal__tid&filter[cat][condition][value]=7"),
            Filter("filter[cat][condition][path]=field_listing_categories.meta.drupal_internal__tid&filter[cat][condition][value]=7"),
            "node/listing",
        };

        // The steps before the answering one get a 400 or an empty list by turns; the last step filters on the device.
        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        [InlineData(5)]
        [InlineData(8)]
        [InlineData(9)]
        public async Task CategorySearchTriesTheNextVariantUntilOneFindsListings(int answering)
        {
            using var server = new ScriptedServer();
            // Odd steps before the answering one get an empty list and even ones stay unrouted;
            // for answering 5, steps 1 and 3 are empty, steps 0 and 2 fail, and step 4 gives the
            // tid.
            for (var i = 1; i < answering; i += 2)
                server.Routes[CategorySteps[i]] = Empty;
            // The term fetch gives tid 7, so a search that gets past the four uuid filters builds
            // the tid filters from it; when answering is below 4, this route is never asked.
            server.Routes[CategorySteps[4]] = "{\"data\":{\"attributes\":{\"drupal_internal__tid\":7}}}";
            // For step 9, the device filter keeps Found, whose field_listing_categories include C1
            // (matched ignoring case), and Single, whose field_listing_category is c1, and it
            // drops Other (c2), keeping server order.
            server.Routes[CategorySteps[answering]] = answering < 9 ? Found : "{\"data\":["
                + "{\"attributes\":{\"title\":\"Found\"},\"relationships\":{\"field_listing_categories\":{\"data\":[{\"id\":\"x\"},{\"id\":\"C1\"}]}}},"
                + "{\"attributes\":{\"title\":\"Other\"},\"relationships\":{\"field_listing_category\":{\"data\":{\"id\":\"c2\"}}}},"
                + "{\"attributes\":{\"title\":\"Single\"},\"relationships\":{\"field_listing_category\":{\"data\":{\"id\":\"c1\"}}}}]}";

            var listings = await new LornetorAPIClient().GetListingsByCategoryUuidAsync("c1");

            Assert.Equal(answering < 9 ? "Found" : "Found,Single", Titles(listings));
            // Take(answering + 1) proves the client stops right after the step that found listings
            // and skips none before it.
            Assert.Equal(CategorySteps.Take(answering + 1), Unescaped(server));
        }

        [Fact]
        public async Task CategorySearchWithoutATidGoesStraightToTheDevice()
        {
            using var server = new ScriptedServer();
            server.Routes["node/listing"] = Empty;

            // Step 4 is unrouted, so there is no tid; the four tid variants are skipped, and an
            // empty node/listing gives an empty Data list rather than null.
            Assert.Empty((await new LornetorAPIClient().GetListingsByCategoryUuidAsync("c1")).Data);
            Assert.Equal(CategorySteps.Take(5).Append("node/listing"), Unescaped(server));
        }

        // The location search's requests: the four direct filters, then every term (to find the units).
        static readonly string[] LocationSteps =
        {
            Filter("filter[field_listing_location.id]=m1"),
            Filter("filter[field_listing_locations.id]=m1"),
            Filter("filter[loc][condition][path]=field_listing_location.id&filter[loc][condition][value]=m1"),
            Filter("filter[loc][condition][path]=field_listing_locations.id&filter[loc][condition][value]=m1"),
            "taxonomy_term/listing_locations",
        };

        // Then, for a location without units, its parent's.
        static readonly string[] MunicipalitySteps = LocationSteps.Concat(new[] { "taxonomy_term/listing_locations/m1",
            Filter("filter[field_listing_location.id]=p1"), Filter("filter[field_listing_locations.id]=p1"), "node/listing" }).ToArray();

        const string Listings = "{\"data\":["
            + "{\"attributes\":{\"title\":\"In a unit\"},\"relationships\":{\"field_listing_locations\":{\"data\":[{\"id\":\"U1\"}]}}},"
            + "{\"attributes\":{\"title\":\"In the municipality\"},\"relationships\":{\"field_listing_location\":{\"data\":{\"id\":\"p1\"}}}},"
            + "{\"attributes\":{\"title\":\"Elsewhere\"},\"relationships\":{\"field_listing_location\":{\"data\":{\"id\":\"x\"}}}}]}";

        [Fact]
        public async Task LocationSearchFindsTheLocationDirectly()
        {
            using var server = new ScriptedServer();
            // Step 0 fails, step 1 is empty and step 2 answers, so exactly three requests are
            // expected.
            server.Routes[LocationSteps[1]] = Empty;
            server.Routes[LocationSteps[2]] = Found;

            Assert.Equal("Found", Titles(await new LornetorAPIClient().GetListingsByLocationUuidAsync("m1")));
            Assert.Equal(LocationSteps.Take(3), Unescaped(server));
        }

        [Fact]
        public async Task LocationSearchFindsAMunicipalityThroughItsUnits()
        {
            using var server = new ScriptedServer();
            // The full term list shows u1 with parent M1, matched to m1 ignoring case, and u2
            // under m2, so only u1 counts as a unit of m1.
            server.Routes[LocationSteps[4]] = "{\"data\":[{\"id\":\"u1\",\"relationships\":{\"parent\":{\"data\":[{\"id\":\"M1\"}]}}},"
                + "{\"id\":\"u2\",\"relationships\":{\"parent\":{\"data\":[{\"id\":\"m2\"}]}}}]}";
            server.Routes["node/listing"] = Listings;

            // Of the listings, only the one whose field_listing_locations include U1 (u1 ignoring
            // case) is kept; p1 and x are neither m1 nor its unit.
            Assert.Equal("In a unit", Titles(await new LornetorAPIClient().GetListingsByLocationUuidAsync("m1")));
            Assert.Equal(LocationSteps.Append("node/listing"), Unescaped(server));
        }

        // A unit with no listings: its municipality's, by the server's filters, else on the device.
        [Theory]
        [InlineData(7, Found, "Found")]
        [InlineData(8, Listings, "In the municipality")]
        public async Task LocationSearchFallsBackToTheMunicipality(int answering, string body, string titles)
        {
            using var server = new ScriptedServer();
            // No units come back, so the client fetches m1 itself (step 5) and finds its parent
            // p1, then retries the direct filters with p1.
            server.Routes[MunicipalitySteps[4]] = Empty;
            server.Routes[MunicipalitySteps[5]] = "{\"data\":{\"relationships\":{\"parent\":{\"data\":[{\"id\":\"p1\"}]}}}}";
            server.Routes[MunicipalitySteps[6]] = Empty;
            // With answering 7, the second p1 filter answers; with 8, step 7 fails, so
            // node/listing is filtered on the device and only the listing whose
            // field_listing_location is p1 survives.
            server.Routes[MunicipalitySteps[answering]] = body;

            Assert.Equal(titles, Titles(await new LornetorAPIClient().GetListingsByLocationUuidAsync("m1")));
            Assert.Equal(MunicipalitySteps.Take(answering + 1), Unescaped(server));
        }

        // filter[name], then filter[name][value] (each answering nothing or 400 in turn), then every term, matched trimmed and ignoring case.
        [Theory]
        [InlineData("listing_category", 0)]
        [InlineData("listing_category", 1)]
        [InlineData("listing_category", 2)]
        [InlineData("listing_locations", 0)]
        [InlineData("listing_locations", 1)]
        [InlineData("listing_locations", 2)]
        public async Task NameLookUps(string vocabulary, int answering)
        {
            using var server = new ScriptedServer();
            // The three look-ups in order: filter[name], filter[name][value], then the whole
            // vocabulary; step 1 is always empty, and step 0 is unrouted unless it answers.
            var steps = new[] { "?filter[name]=Μέτσοβο", "?filter[name][value]=Μέτσοβο", "" }.Select(s => "taxonomy_term/" + vocabulary + s).ToArray();
            server.Routes[steps[1]] = Empty;
            // A server-filtered answer gives t1 and t2 and the first id wins; the full list
            // instead needs a name match, where " μέτσοβο " trimmed and compared ignoring case is
            // the query, so t1 wins.
            server.Routes[steps[answering]] = answering < 2 ? "{\"data\":[{\"id\":\"t1\"},{\"id\":\"t2\"}]}"
                : "{\"data\":[{\"id\":\"t2\",\"attributes\":{\"name\":\"Μετσόβου\"}},{\"id\":\"t1\",\"attributes\":{\"name\":\" μέτσοβο \"}}]}";
            var client = new LornetorAPIClient();

            var id = vocabulary == "listing_category" ? await client.GetListingCategoryUuidByNameAsync("Μέτσοβο") : await client.GetListingLocationUuidByNameAsync("Μέτσοβο");

            Assert.Equal("t1", id);
            Assert.Equal(steps.Take(answering + 1), Unescaped(server));
        }

        /// <summary>
        /// Each entry runs one public client method with fixed arguments and boxes its result, so a
        /// single theory can cover every call.
        /// </summary>
        public static readonly Dictionary<string, Func<LornetorAPIClient, Task<object>>> Calls = new Dictionary<string, Func<LornetorAPIClient, Task<object>>>
        {
            ["articles"] = async c => await c.GetLatestArticlesAsync(),
            ["image"] = async c => await c.GetImageByIdAsync("f1"),
            ["listings"] = async c => await c.GetListingsAsync(),
            ["amenity"] = async c => await c.GetAmenityNameByIdAsync("a1"),
            ["category id"] = async c => await c.GetListingCategoryUuidByNameAsync("ΕΜΠΟΡΙΚΟ"),
            ["by category"] = async c => await c.GetListingsByCategoryUuidAsync("c1"),
            ["location id"] = async c => await c.GetListingLocationUuidByNameAsync("Ζίτσα"),
            ["by location"] = async c => await c.GetListingsByLocationUuidAsync("m1"),
        };

        public static IEnumerable<object[]> CallNames => Calls.Keys.Select(k => new object[] { k });

        [Theory]
        [MemberData(nameof(CallNames))]
        public async Task AFailedRequestGivesNull(string call)
        {
            // No ScriptedServer is created in this test; each call is expected to end in null
            // instead of throwing.
            EndPoints.LornetorDrupalUrl = $"http://127.0.0.1:{ScriptedServer.FreePort()}/jsonapi/";
            Assert.Null(await Calls[call](new LornetorAPIClient()));
        }

        [Fact]
        public async Task QueryKeysAndValuesAreEscapedApartAndJoinedToTheBaseByOneSlash()
        {
            using var server = new ScriptedServer();
            await new LornetorAPIClient().GetListingsByCategoryUuidAsync("a b&c=d/ε");
            // Only the value is escaped, including the slash and the UTF-8 bytes of ε, while the
            // key's brackets become %5B and %5D; nothing is routed, so only the first request is
            // checked.
            Assert.Equal("node/listing?filter%5Bfield_listing_category.id%5D=a%20b%26c%3Dd%2F%CE%B5&include=field_listing_image", server.Asked[0]);

            // With the trailing slash stripped from the base, the request must still read
            // node/listing, with exactly one slash joining them.
            EndPoints.LornetorDrupalUrl = server.Url.TrimEnd('/');
            await new LornetorAPIClient().GetListingsAsync();
            Assert.Equal("node/listing", server.Asked.Last());
        }
    }
}
