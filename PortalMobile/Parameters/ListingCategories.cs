/*
 * Maps each listing category label to a fixed identifier string.
 */
using System.Collections.Generic;

namespace PortalMobile.Parameters
{
    public static class ListingCategories
    {
        /// <summary>
        /// Lookups use the default ordinal comparer, so keys must match case and accents exactly,
        /// and the indexer throws KeyNotFoundException for an unknown label.
        /// </summary>
        public static readonly Dictionary<string, string> Map = new Dictionary<string, string>
        {
            { "ΒΙΟΤΕΧΝΙΚΟ", "e0d6daad-12e6-477a-a431-8b118b576eae" },
            { "ΕΜΠΟΡΙΚΟ", "d9f0d0e3-9286-4066-8fbb-1a9f60881707" },
            { "ΕΞΑΓΩΓΩΝ", "47f7f616-5d38-414c-b492-05e3213515dd" },
            { "ΜΕΤΑΠΟΙΗΤΙΚΟ", "6a7d4d04-5e64-4e80-9466-537d4d308b90" },
            { "ΤΟΥΡΙΣΤΙΚΟ ΚΑΙ ΜΕΤΑΦΟΡΩΝ", "edb52da6-edb2-4bce-b47c-cabc53b66dfd" },
            { "ΥΠΗΡΕΣΙΩΝ", "d714b16c-2b3a-4caf-bbe0-f45e91b3e1e9" }
        };

    }
}
