/*
 * Holds the API base and the external links as static values.
 */
namespace PortalMobile.Parameters
{
     public class ServiceResources
    {
        /// <summary>
        /// The value is read once at type initialization, so later changes to
        /// EndPoints.LornetorDrupalUrl do not reach ServiceUrl; only setting ServiceUrl itself
        /// changes it.
        /// </summary>
        public static string ServiceUrl { get; set; } = EndPoints.LornetorDrupalUrl;
        public static string PortalWebGarlerel = "https://www.portal-site.example/index.php";

        public static string facebook_url = "https://www.facebook.com/exampleportal/?locale=el_GR";
        public static string instagram_url = "https://www.instagram.com/exampleportal/?hl=el";
        public static string youtube_url = "https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID";
    }
}
