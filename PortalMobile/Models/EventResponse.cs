/*
 * Nests its own EmbeddedObject<T> and Rootobject inside EventResponse so they do not clash with
 * the top-level types of the same names. The list of event pages is reached as data.pages.data.
 */
namespace PortalMobile.Models
{
    public class EventResponse
    {
     
        public class EmbeddedObject<T>
        {
            public T data { get; set; }
        }

        public class Rootobject
        {
            public EventData data { get; set; }
        }

        public class EventData
        {
            public EmbeddedObject<EventPage[]> pages { get; set; }
        }

        public class EventPageAttributes
        {
            public string event_start { get; set; }
            public string event_to { get; set; }
            public string title { get; set; }

            /// <summary>
            /// The leading underscore avoids the C# keyword event.
            /// </summary>
            public bool _event { get; set; }

        }

        public class EventPage
        {
            public string id { get; set; }
            public EventPageAttributes attributes { get; set; }
        }




    }
}
