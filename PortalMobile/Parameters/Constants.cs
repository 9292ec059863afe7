/*
 * Keeps server locations and locale defaults as static strings. EndPoints lists alternative API
 * base urls, along with the image base and the jsonapi base that ServiceResources uses by default.
 */
using Xamarin.Essentials;

namespace PortalMobile.Parameters

{
    public static class Constants
    {

        #region Server Constants
        public readonly static string ImageServerPath = "https://cms.portal-cms.example";
        /// <summary>
        /// "el" is the ISO 639-1 code for Greek.
        /// </summary>
        public readonly static string SetLocale = "el";
        
        #endregion

        /// <summary>
        /// ShareUri for sharing current page
        /// </summary>
        public static string ShareUri = "https://cms.portal-cms.example/pages/";
        /// <summary>
        /// Unlike the readonly fields above, ShareUri and ContactUri are writable, so any code may
        /// change them at runtime.
        /// </summary>
        public static string ContactUri = "https://www.portal-site.example/index.php?module=contact&type=user&func=main";
    }

    public class EndPoints
    {
        public static string DevelopUrl = "http://192.168.1.21:5000/api/";
        public static string DevelopRogUrl = "http://192.168.1.5:5000/api/";
        public static string LegionOfficeUrl = "http://192.168.0.50:3008/api/";
        public static string LegionHomeUrl = "http://192.168.1.21:5000/api/";
        public static string TestingUrl = "http://192.168.0.79:5000/api/";
        public static string StagingUrl = "http://10.8.0.18:5000/api/";
        public static string Gray = "http://192.168.0.107:9203/api/";

        public static string LornetorImageServerPath = "https://services.portal-site.example";
        public static string LornetorDrupalUrl = "https://services.portal-site.example/jsonapi/";


        /// <summary>
        /// The constructor does nothing, since every member is static and can be read without an
        /// instance.
        /// </summary>
        public EndPoints()
        {
        }
    }
}
