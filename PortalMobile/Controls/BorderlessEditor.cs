using Xamarin.Forms;

namespace PortalMobile.Controls
{
    /// <summary>
    /// Editor that BorderlessEditorStyle targets; the style draws it without a background.
    /// </summary>
    public class BorderlessEditor : Editor
    {
    }
}
