// Stands in for Syncfusion's SfEffectsView: a ContentView whose tap runs TouchUpCommand.
using System.Windows.Input;
using Xamarin.Forms;

namespace Syncfusion.XForms.EffectsView
{
    public enum SfEffects
    {
        None,
        Ripple
    }

    public class SfEffectsView : ContentView
    {
        public static readonly BindableProperty TouchUpCommandProperty = BindableProperty.Create(nameof(TouchUpCommand), typeof(ICommand), typeof(SfEffectsView));
        public static readonly BindableProperty TouchUpCommandParameterProperty = BindableProperty.Create(nameof(TouchUpCommandParameter), typeof(object), typeof(SfEffectsView));
        /// <summary>
        /// RippleColor and TouchDownEffects are only stored; this stub shows no ripple or other
        /// touch effect, unlike Syncfusion's view.
        /// </summary>
        public static readonly BindableProperty RippleColorProperty = BindableProperty.Create(nameof(RippleColor), typeof(Color), typeof(SfEffectsView), Color.Default);
        public static readonly BindableProperty TouchDownEffectsProperty = BindableProperty.Create(nameof(TouchDownEffects), typeof(SfEffects), typeof(SfEffectsView), SfEffects.Ripple);

        public SfEffectsView()
        {
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => TouchUpCommand?.Execute(TouchUpCommandParameter)) });
        }

        public ICommand TouchUpCommand
        {
            get { return (ICommand)GetValue(TouchUpCommandProperty); }
            set { SetValue(TouchUpCommandProperty, value); }
        }

        public object TouchUpCommandParameter
        {
            get { return GetValue(TouchUpCommandParameterProperty); }
            set { SetValue(TouchUpCommandParameterProperty, value); }
        }

        public Color RippleColor
        {
            get { return (Color)GetValue(RippleColorProperty); }
            set { SetValue(RippleColorProperty, value); }
        }

        public SfEffects TouchDownEffects
        {
            get { return (SfEffects)GetValue(TouchDownEffectsProperty); }
            set { SetValue(TouchDownEffectsProperty, value); }
        }
    }
}
