using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PortalMobile.Controls
{
    /// <summary>
    /// A Grid that plays a short press animation when tapped and then runs Command.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TapAnimationGrid : Grid
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TapAnimationGrid));

        /// <summary>
        /// True while the tap animation plays; taps in that time are ignored.
        /// </summary>
        public static readonly BindableProperty TappedProperty = BindableProperty.Create(nameof(Tapped), typeof(bool), typeof(TapAnimationGrid), false);

        public TapAnimationGrid()
        {
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(OnTapped) });
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public bool Tapped
        {
            get { return (bool)GetValue(TappedProperty); }
            set { SetValue(TappedProperty, value); }
        }

        private async void OnTapped()
        {
            if (Tapped)
                return;

            Tapped = true;
            await this.FadeTo(0.5, 80, Easing.CubicOut);
            await this.FadeTo(1, 80, Easing.CubicIn);
            Tapped = false;
            Command?.Execute(null);
        }
    }
}
