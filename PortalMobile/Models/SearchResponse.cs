/*
 * Nests its search result types inside SearchResponse, so Page and PageAttributes here are
 * separate from the top-level types of the same names and add a body field.
 */
using System.Collections.Generic;

namespace PortalMobile.Models

{
    public class SearchResponse
    {


        public class EmbeddedObject<T>
        {
            public T data { get; set; }
        }

        public class Searchobject
        {
            public SearchData data { get; set; }
        }

        public class SearchData
        {
            public SearchData()
            {
                // Seeds pages.data with an empty array, so a fresh SearchData reports zero results
                // instead of a null array.
                var d = new List<Page>();
                pages = new EmbeddedObject<Page[]>();
                pages.data = d.ToArray();
            }

            public EmbeddedObject<Page[]> pages { get; set; }
        }

        public class PageAttributes
        {
            public string title { get; set; }
            public string body { get; set; }
            public string published { get; set; }
        }

        public class Page
        {
            public string id { get; set; }
            public PageAttributes attributes { get; set; }
        }
    }
}
