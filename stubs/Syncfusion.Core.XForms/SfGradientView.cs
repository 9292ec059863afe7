// Stands in for Syncfusion's gradient view and brushes: the properties the app's styles set.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.XForms.Graphics
{
    public class SfGradientView : View
    {
        /// <summary>
        /// The brush is only stored; this stub paints no gradient, unlike Syncfusion's gradient
        /// view.
        /// </summary>
        public static readonly BindableProperty BackgroundBrushProperty = BindableProperty.Create(nameof(BackgroundBrush), typeof(SfLinearGradientBrush), typeof(SfGradientView));

        public SfLinearGradientBrush BackgroundBrush
        {
            get { return (SfLinearGradientBrush)GetValue(BackgroundBrushProperty); }
            set { SetValue(BackgroundBrushProperty, value); }
        }
    }

    public class SfLinearGradientBrush : BindableObject
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public ObservableCollection<SfGradientStop> GradientStops { get; } = new ObservableCollection<SfGradientStop>();
    }

    /// <summary>An Element, so its Color can follow a DynamicResource.</summary>
    public class SfGradientStop : Element
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(SfGradientStop), Color.Default);

        public double Offset { get; set; }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
    }
}
