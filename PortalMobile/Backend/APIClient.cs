/*
 * Reads the portal's REST routes. Each public method builds a route and passes it to GetAsync,
 * which puts baseUrl in front, sends a GET request and deserializes the JSON body into a root
 * wrapper type. The method then returns that wrapper's data member. A failed status, any exception
 * or a null wrapper all end as null, so callers test only for null and cannot tell these cases
 * apart.
 */
using Newtonsoft.Json;
using PortalMobile.Models;
using PortalMobile.Parameters;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace PortalMobile.Backend
{
    /// <summary>
    /// Reads the portal's REST API. Every method returns the data of the response, or null on a
    /// failed request.
    /// </summary>
    public class APIClient
    {
        private readonly HttpClient _httpClient;
        private readonly string baseUrl;

        // Without a platform service the default handler is used.
        public APIClient(IMyOwnNetService netService)
        {
            // One HttpClient is made per APIClient and reused by every call on it; with a service
            // given, its handler is used for all of them.
            _httpClient = netService == null ? new HttpClient() : new HttpClient(netService.GetHttpClientHandler());
            baseUrl = ServiceResources.ServiceUrl;
        }

        public async Task<HomePageData> GetLatestArticles()
        {
            return (await GetAsync<RootobjectHomePage>("pages"))?.data;
        }

        public async Task<CategoryData> GetArticleByCategory(string categoryId)
        {
            return (await GetAsync<RootobjectCategory>("categories/" + categoryId))?.data;
        }

        // Dates as yyyy-MM-dd.
        public async Task<EventResponse.EventData> GetEvents(string eventStart, string eventTo)
        {
            return (await GetAsync<EventResponse.Rootobject>("events?start=" + eventStart + "&to=" + eventTo))?.data;
        }

        public async Task<SearchResponse.SearchData> SearchArticles(string text)
        {
            // The search text is percent-encoded, so "a b" is sent as "a%20b" and an ampersand in
            // it cannot start a new query parameter.
            return (await GetAsync<SearchResponse.Searchobject>("search?text=" + Uri.EscapeDataString(text)))?.data;
        }

        public async Task<MenuData> GetMenus()
        {
            return (await GetAsync<Rootobject>("menus"))?.data;
        }

        private async Task<T> GetAsync<T>(string route) where T : class
        {
            try
            {
                // The route is appended with no separator, so baseUrl has to end with whatever
                // separator the routes need.
                var response = await _httpClient.GetAsync(baseUrl + route);
                if (!response.IsSuccessStatusCode) return null;

                var JsonData = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<T>(JsonData);
            }
            catch (Exception)
            {
                // Network errors, timeouts and JSON that fails to deserialize all land here and
                // give the same null as a non-success status.
                return null;
            }
        }
    }
}
