using System;
using Xamarin.Forms;

namespace PortalMobile.Behaviors
{
    /// <summary>
    /// On the button's click, expand swaps the page's title for its search bar and shrink swaps
    /// them back, clearing the search text.
    /// </summary>
    public class SearchBarAnimationBehavior : Behavior<Button>
    {
        public AnimationType AnimationType { get; set; }

        protected override void OnAttachedTo(Button bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Clicked += OnClicked;
        }

        private async void OnClicked(object sender, EventArgs e)
        {
            // The views are found by name in the page's name scope.
            var page = (Element)sender;
            while (!(page is Page))
                page = page.Parent;
            var search = page.FindByName<View>("Search");
            var titleLayout = page.FindByName<View>("TitleLayout");
            var expand = AnimationType == AnimationType.expand;

            if (!expand)
                page.FindByName<Entry>("SearchEntry").Text = string.Empty;

            var shown = expand ? search : titleLayout;
            shown.Opacity = 0;
            search.IsVisible = expand;
            titleLayout.IsVisible = !expand;
            page.FindByName<View>("SearchButton").IsVisible = !expand;
            await shown.FadeTo(1, 250, Easing.CubicIn);
        }
    }
}
