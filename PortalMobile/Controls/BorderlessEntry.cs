using Xamarin.Forms;

namespace PortalMobile.Controls
{
    /// <summary>
    /// Entry that BorderlessEntryStyle targets; the style draws it without a background.
    /// </summary>
    public class BorderlessEntry : Entry
    {
    }
}
