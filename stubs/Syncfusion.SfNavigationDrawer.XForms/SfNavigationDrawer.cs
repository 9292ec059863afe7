// Stands in for Syncfusion's SfNavigationDrawer: shows ContentView while shut, header, content and footer while IsOpen.
using Xamarin.Forms;

namespace Syncfusion.SfNavigationDrawer.XForms
{
    public class SfNavigationDrawer : ContentView
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfNavigationDrawer), false,
            propertyChanged: (b, o, n) => ((SfNavigationDrawer)b).ShowDrawer((bool)n));

        private readonly ContentView mainHost = new ContentView();
        private readonly ContentView headerHost = new ContentView();
        private readonly ContentView drawerHost = new ContentView();
        private readonly ContentView footerHost = new ContentView();
        private readonly StackLayout drawer;

        public SfNavigationDrawer()
        {
            drawer = new StackLayout { Spacing = 0, IsVisible = false, HorizontalOptions = LayoutOptions.Start, Children = { headerHost, drawerHost, footerHost } };
            Content = new Grid { Children = { mainHost, drawer } };
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public View ContentView { get { return mainHost.Content; } set { mainHost.Content = value; } }
        public View DrawerHeaderView { get { return headerHost.Content; } set { headerHost.Content = value; } }
        public View DrawerContentView { get { return drawerHost.Content; } set { drawerHost.Content = value; } }
        public View DrawerFooterView { get { return footerHost.Content; } set { footerHost.Content = value; } }

        public double DrawerWidth { get { return drawer.WidthRequest; } set { drawer.WidthRequest = value; } }
        public double DrawerHeaderHeight { get { return headerHost.HeightRequest; } set { headerHost.HeightRequest = value; } }
        public double DrawerFooterHeight { get { return footerHost.HeightRequest; } set { footerHost.HeightRequest = value; } }

        public void ToggleDrawer() => IsOpen = !IsOpen;

        /// <summary>
        /// Opening hides the main content and shows the drawer in its place, with no slide or
        /// swipe, unlike Syncfusion's drawer, which slides in from its edge.
        /// </summary>
        private void ShowDrawer(bool open)
        {
            drawer.IsVisible = open;
            mainHost.IsVisible = !open;
        }
    }
}
