// Stands in for Xamarin.Forms.Platform.Android's FormsAppCompatActivity: shows the application's pages and alerts.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Page shown;

        /// <summary>The alert open on the screen, if any.</summary>
        public AlertArguments Alert { get; set; }

        protected void LoadApplication(Application application)
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (_, alert) => Alert = alert);
            // A scroll view's scroll ends at once, as its renderer would report it.
            application.DescendantAdded += (_, e) =>
            {
                if (e.Element is IScrollViewController scrollView)
                    scrollView.ScrollToRequested += (__, ___) => scrollView.SendScrollFinished();
            };
            application.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    Show(application.MainPage);
            };
            Show(application.MainPage);
        }

        // Pages appear and disappear as the top page changes; a shown page is platform-enabled, which lets its alerts out.
        void Show(Page page)
        {
            if (shown is NavigationPage old)
            {
                old.Pushed -= OnPushed;
                old.Popped -= OnPopped;
            }
            shown?.SendDisappearing();
            shown = page;
            if (page is NavigationPage navigation)
            {
                navigation.Pushed += OnPushed;
                navigation.Popped += OnPopped;
                navigation.CurrentPage.IsPlatformEnabled = true;
            }
            page.IsPlatformEnabled = true;
            page.SendAppearing();
        }

        void OnPushed(object sender, NavigationEventArgs e)
        {
            ((NavigationPage)sender).Peek(1).SendDisappearing();
            e.Page.IsPlatformEnabled = true;
            e.Page.SendAppearing();
        }

        void OnPopped(object sender, NavigationEventArgs e)
        {
            e.Page.SendDisappearing();
            ((NavigationPage)sender).CurrentPage.SendAppearing();
        }
    }
}
