/*
 * One downloadable file of an article: its shown name and the URL that ClickUrl opens.
 */
namespace PortalMobile.ViewModels
{
    public class FileViewModel
    {
        public string FileName { get; set; }
        public string FileUrl { get; set; }
    }
}
