// Stands in for Syncfusion's SfComboBox: the properties the app's styles set.
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public class SfComboBox : View
    {
        /// <summary>
        /// This stub only stores these style values: it has no items, no text entry and no
        /// drop-down, and draws nothing, unlike Syncfusion's combo box.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfComboBox), Color.Default);
        public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(double), typeof(SfComboBox), 14d);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfComboBox));
        public static readonly BindableProperty ShowBorderProperty = BindableProperty.Create(nameof(ShowBorder), typeof(bool), typeof(SfComboBox), true);
        public static readonly BindableProperty WatermarkColorProperty = BindableProperty.Create(nameof(WatermarkColor), typeof(Color), typeof(SfComboBox), Color.Default);
        public static readonly BindableProperty DropDownTextColorProperty = BindableProperty.Create(nameof(DropDownTextColor), typeof(Color), typeof(SfComboBox), Color.Default);
        public static readonly BindableProperty DropDownTextSizeProperty = BindableProperty.Create(nameof(DropDownTextSize), typeof(double), typeof(SfComboBox), 14d);
        public static readonly BindableProperty DropDownItemFontFamilyProperty = BindableProperty.Create(nameof(DropDownItemFontFamily), typeof(string), typeof(SfComboBox));
        public static readonly BindableProperty DropDownBorderColorProperty = BindableProperty.Create(nameof(DropDownBorderColor), typeof(Color), typeof(SfComboBox), Color.Default);
        public static readonly BindableProperty DropDownBackgroundColorProperty = BindableProperty.Create(nameof(DropDownBackgroundColor), typeof(Color), typeof(SfComboBox), Color.Default);
        public static readonly BindableProperty SelectedDropDownItemColorProperty = BindableProperty.Create(nameof(SelectedDropDownItemColor), typeof(Color), typeof(SfComboBox), Color.Default);

        public Color TextColor { get { return (Color)GetValue(TextColorProperty); } set { SetValue(TextColorProperty, value); } }
        public double TextSize { get { return (double)GetValue(TextSizeProperty); } set { SetValue(TextSizeProperty, value); } }
        public string FontFamily { get { return (string)GetValue(FontFamilyProperty); } set { SetValue(FontFamilyProperty, value); } }
        public bool ShowBorder { get { return (bool)GetValue(ShowBorderProperty); } set { SetValue(ShowBorderProperty, value); } }
        public Color WatermarkColor { get { return (Color)GetValue(WatermarkColorProperty); } set { SetValue(WatermarkColorProperty, value); } }
        public Color DropDownTextColor { get { return (Color)GetValue(DropDownTextColorProperty); } set { SetValue(DropDownTextColorProperty, value); } }
        public double DropDownTextSize { get { return (double)GetValue(DropDownTextSizeProperty); } set { SetValue(DropDownTextSizeProperty, value); } }
        public string DropDownItemFontFamily { get { return (string)GetValue(DropDownItemFontFamilyProperty); } set { SetValue(DropDownItemFontFamilyProperty, value); } }
        public Color DropDownBorderColor { get { return (Color)GetValue(DropDownBorderColorProperty); } set { SetValue(DropDownBorderColorProperty, value); } }
        public Color DropDownBackgroundColor { get { return (Color)GetValue(DropDownBackgroundColorProperty); } set { SetValue(DropDownBackgroundColorProperty, value); } }
        public Color SelectedDropDownItemColor { get { return (Color)GetValue(SelectedDropDownItemColorProperty); } set { SetValue(SelectedDropDownItemColorProperty, value); } }
    }
}
