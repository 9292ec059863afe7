using Xamarin.Forms;

namespace PortalMobile.Controls
{
    /// <summary>
    /// Frame of the featured article cards, with the shadow radius and border width they set.
    /// </summary>
    public class CustomShadowFrame : Frame
    {
        public float Radius { get; set; }

        public float BorderWidth { get; set; }
    }
}
