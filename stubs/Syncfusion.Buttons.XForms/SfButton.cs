// Stands in for Syncfusion's buttons: SfButton is a Xamarin.Forms Button, the others carry what the app sets.
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SfButton : Button
    {
        /// <summary>
        /// Both are only stored: no icon is shown and the text keeps Button's alignment, where
        /// Syncfusion's SfButton draws its icon and aligns the text.
        /// </summary>
        public static readonly BindableProperty ShowIconProperty = BindableProperty.Create(nameof(ShowIcon), typeof(bool), typeof(SfButton), false);
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(SfButton), TextAlignment.Center);

        public bool ShowIcon
        {
            get { return (bool)GetValue(ShowIconProperty); }
            set { SetValue(ShowIconProperty, value); }
        }

        public TextAlignment HorizontalTextAlignment
        {
            get { return (TextAlignment)GetValue(HorizontalTextAlignmentProperty); }
            set { SetValue(HorizontalTextAlignmentProperty, value); }
        }
    }

    public class SfCheckBox : SfButton
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SfCheckBox), false);
        public static readonly BindableProperty CheckedColorProperty = BindableProperty.Create(nameof(CheckedColor), typeof(Color), typeof(SfCheckBox), Color.Default);
        public static readonly BindableProperty UncheckedColorProperty = BindableProperty.Create(nameof(UncheckedColor), typeof(Color), typeof(SfCheckBox), Color.Default);

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public Color CheckedColor
        {
            get { return (Color)GetValue(CheckedColorProperty); }
            set { SetValue(CheckedColorProperty, value); }
        }

        public Color UncheckedColor
        {
            get { return (Color)GetValue(UncheckedColorProperty); }
            set { SetValue(UncheckedColorProperty, value); }
        }
    }

    /// <summary>
    /// Checking one never unchecks another, as there is no GroupKey; in Syncfusion, buttons sharing
    /// a group key allow only one checked.
    /// </summary>
    public class SfRadioButton : SfCheckBox
    {
    }

    /// <summary>Names a group of radio buttons.</summary>
    public class SfRadioGroupKey
    {
    }

    public enum VisualType
    {
        Default,
        Cupertino
    }

    public class SfSwitch : Switch
    {
        /// <summary>
        /// Only stored, as the toggle stays Switch's two-state IsToggled; Syncfusion's SfSwitch can
        /// then take a third, null state.
        /// </summary>
        public static readonly BindableProperty AllowIndeterminateStateProperty = BindableProperty.Create(nameof(AllowIndeterminateState), typeof(bool), typeof(SfSwitch), false);
        public static readonly BindableProperty VisualTypeProperty = BindableProperty.Create(nameof(VisualType), typeof(VisualType), typeof(SfSwitch), VisualType.Default);
        /// <summary>
        /// Stored but never applied here, unlike Syncfusion, which paints the thumb and track with
        /// these colours.
        /// </summary>
        public static readonly BindableProperty SwitchSettingsProperty = BindableProperty.Create(nameof(SwitchSettings), typeof(Element), typeof(SfSwitch));

        public bool AllowIndeterminateState
        {
            get { return (bool)GetValue(AllowIndeterminateStateProperty); }
            set { SetValue(AllowIndeterminateStateProperty, value); }
        }

        public VisualType VisualType
        {
            get { return (VisualType)GetValue(VisualTypeProperty); }
            set { SetValue(VisualTypeProperty, value); }
        }

        public Element SwitchSettings
        {
            get { return (Element)GetValue(SwitchSettingsProperty); }
            set { SetValue(SwitchSettingsProperty, value); }
        }
    }

    public class OnState
    {
    }

    public class OffState
    {
    }

    /// <summary>Colours of a Cupertino switch in the state T; an Element, so they can follow DynamicResources.</summary>
    public class CupertinoSwitchSettings<T> : Element
    {
        public static readonly BindableProperty ThumbBorderColorProperty = BindableProperty.Create(nameof(ThumbBorderColor), typeof(Color), typeof(CupertinoSwitchSettings<T>), Color.Default);
        public static readonly BindableProperty ThumbColorProperty = BindableProperty.Create(nameof(ThumbColor), typeof(Color), typeof(CupertinoSwitchSettings<T>), Color.Default);
        public static readonly BindableProperty TrackBorderColorProperty = BindableProperty.Create(nameof(TrackBorderColor), typeof(Color), typeof(CupertinoSwitchSettings<T>), Color.Default);
        public static readonly BindableProperty TrackColorProperty = BindableProperty.Create(nameof(TrackColor), typeof(Color), typeof(CupertinoSwitchSettings<T>), Color.Default);

        public Color ThumbBorderColor { get { return (Color)GetValue(ThumbBorderColorProperty); } set { SetValue(ThumbBorderColorProperty, value); } }
        public Color ThumbColor { get { return (Color)GetValue(ThumbColorProperty); } set { SetValue(ThumbColorProperty, value); } }
        public Color TrackBorderColor { get { return (Color)GetValue(TrackBorderColorProperty); } set { SetValue(TrackBorderColorProperty, value); } }
        public Color TrackColor { get { return (Color)GetValue(TrackColorProperty); } set { SetValue(TrackColorProperty, value); } }
    }
}
