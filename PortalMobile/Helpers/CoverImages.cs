/*
 * Returns one of three fixed header image paths, chosen at random.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace PortalMobile.Helpers
{
    public static class CoverImages
    {
        private static List<string> ImagesForCovers = new List<string>()
        {
            "/assets/header01.jpg",
            "/assets/header02.jpg",
            "/assets/header03.jpg"
        };

        public static string RandomImage()
        {
            var rng = new System.Random();
            // Next(Count) gives 0 to Count-1, here 0, 1 or 2.
            var randomIndex = rng.Next(ImagesForCovers.Count);

            return ImagesForCovers[randomIndex];
        }
    }
}
