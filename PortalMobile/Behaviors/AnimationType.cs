/*
 * Enumerates two animation kinds, expand and shrink, with lowercase member names.
 */
using Xamarin.Forms;

namespace PortalMobile.Behaviors
{
    public enum AnimationType
    {
        expand,
        shrink,
    }
}
