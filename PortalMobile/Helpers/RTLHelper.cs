/*
 * Attached Margin property. Setting it writes the view's real Margin, with left and right swapped
 * when the device runs right to left.
 */
using Xamarin.Forms;

namespace PortalMobile.Helpers
{
    /// <summary>
    /// Attached Margin that swaps its left and right sides on right-to-left devices.
    /// </summary>
    public static class RTLHelper
    {
        public static readonly BindableProperty MarginProperty = BindableProperty.CreateAttached("Margin", typeof(Thickness), typeof(RTLHelper), default(Thickness),
            propertyChanged: OnMarginChanged);

        public static Thickness GetMargin(BindableObject view)
        {
            return (Thickness)view.GetValue(MarginProperty);
        }

        public static void SetMargin(BindableObject view, Thickness value)
        {
            view.SetValue(MarginProperty, value);
        }

        private static void OnMarginChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Example: (4, 0, 12, 0) on a right-to-left device becomes (4 on the right, 12 on the
            // left), that is (12, 0, 4, 0). The direction is read only when the value changes, and
            // the bindable must be a View.
            var margin = (Thickness)newValue;
            ((View)bindable).Margin = Device.FlowDirection == FlowDirection.RightToLeft
                ? new Thickness(margin.Right, margin.Top, margin.Left, margin.Bottom)
                : margin;
        }
    }
}
