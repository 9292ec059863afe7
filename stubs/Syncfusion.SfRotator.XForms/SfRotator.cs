// Stands in for Syncfusion's SfRotator: one view per item (all shown, no sliding).
using Syncfusion.XForms;
using Xamarin.Forms;

namespace Syncfusion.SfRotator.XForms
{
    public enum DotsPlacement
    {
        Default,
        None,
        OutSide
    }

    public enum NavigationDirection
    {
        Horizontal,
        Vertical
    }

    public enum NavigationStripMode
    {
        Dots,
        Thumbnail
    }

    public class SfRotator : TemplatedItemsView
    {
        public static readonly BindableProperty SelectedDotColorProperty = BindableProperty.Create(nameof(SelectedDotColor), typeof(Color), typeof(SfRotator), Color.Default);
        public static readonly BindableProperty UnselectedDotColorProperty = BindableProperty.Create(nameof(UnselectedDotColor), typeof(Color), typeof(SfRotator), Color.Default);

        public Color SelectedDotColor
        {
            get { return (Color)GetValue(SelectedDotColorProperty); }
            set { SetValue(SelectedDotColorProperty, value); }
        }

        public Color UnselectedDotColor
        {
            get { return (Color)GetValue(UnselectedDotColorProperty); }
            set { SetValue(UnselectedDotColorProperty, value); }
        }

        /// <summary>
        /// The dot and navigation settings are only stored; this stub draws no navigation strip,
        /// unlike Syncfusion's rotator.
        /// </summary>
        public DotsPlacement DotPlacement { get; set; }
        public Color DotsBorderColor { get; set; }
        public NavigationDirection NavigationDirection { get; set; }
        public NavigationStripMode NavigationStripMode { get; set; }
    }
}
