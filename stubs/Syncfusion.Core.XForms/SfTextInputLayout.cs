// Stands in for Syncfusion's SfTextInputLayout: the properties the app's styles set.
using Xamarin.Forms;

namespace Syncfusion.XForms.TextInputLayout
{
    public enum ContainerType
    {
        Filled,
        Outlined,
        None
    }

    public class SfTextInputLayout : ContentView
    {
        /// <summary>
        /// Every property here is only stored: this stub draws no container, outline, hint or
        /// assistive labels and changes no color on focus, unlike Syncfusion's layout, which draws
        /// them around its input view.
        /// </summary>
        public static readonly BindableProperty UnfocusedColorProperty = BindableProperty.Create(nameof(UnfocusedColor), typeof(Color), typeof(SfTextInputLayout), Color.Default);
        public static readonly BindableProperty FocusedColorProperty = BindableProperty.Create(nameof(FocusedColor), typeof(Color), typeof(SfTextInputLayout), Color.Default);
        public static readonly BindableProperty ContainerBackgroundColorProperty = BindableProperty.Create(nameof(ContainerBackgroundColor), typeof(Color), typeof(SfTextInputLayout), Color.Default);
        public static readonly BindableProperty ContainerTypeProperty = BindableProperty.Create(nameof(ContainerType), typeof(ContainerType), typeof(SfTextInputLayout), ContainerType.Filled);
        public static readonly BindableProperty OutlineCornerRadiusProperty = BindableProperty.Create(nameof(OutlineCornerRadius), typeof(double), typeof(SfTextInputLayout), 4d);
        public static readonly BindableProperty ReserveSpaceForAssistiveLabelsProperty = BindableProperty.Create(nameof(ReserveSpaceForAssistiveLabels), typeof(bool), typeof(SfTextInputLayout), true);
        public static readonly BindableProperty InputViewPaddingProperty = BindableProperty.Create(nameof(InputViewPadding), typeof(Thickness), typeof(SfTextInputLayout), default(Thickness));
        public static readonly BindableProperty FocusedStrokeWidthProperty = BindableProperty.Create(nameof(FocusedStrokeWidth), typeof(double), typeof(SfTextInputLayout), 2d);

        public Color UnfocusedColor { get { return (Color)GetValue(UnfocusedColorProperty); } set { SetValue(UnfocusedColorProperty, value); } }
        public Color FocusedColor { get { return (Color)GetValue(FocusedColorProperty); } set { SetValue(FocusedColorProperty, value); } }
        public Color ContainerBackgroundColor { get { return (Color)GetValue(ContainerBackgroundColorProperty); } set { SetValue(ContainerBackgroundColorProperty, value); } }
        public ContainerType ContainerType { get { return (ContainerType)GetValue(ContainerTypeProperty); } set { SetValue(ContainerTypeProperty, value); } }
        public double OutlineCornerRadius { get { return (double)GetValue(OutlineCornerRadiusProperty); } set { SetValue(OutlineCornerRadiusProperty, value); } }
        public bool ReserveSpaceForAssistiveLabels { get { return (bool)GetValue(ReserveSpaceForAssistiveLabelsProperty); } set { SetValue(ReserveSpaceForAssistiveLabelsProperty, value); } }
        public Thickness InputViewPadding { get { return (Thickness)GetValue(InputViewPaddingProperty); } set { SetValue(InputViewPaddingProperty, value); } }
        public double FocusedStrokeWidth { get { return (double)GetValue(FocusedStrokeWidthProperty); } set { SetValue(FocusedStrokeWidthProperty, value); } }
    }
}
