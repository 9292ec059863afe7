/*
 * Shows a Syncfusion calendar in the Greek culture, bound first to the view model held by the
 * shared calendar data service. Each month change requests that month's range from the service and
 * rebinds the page to the result. Tapping an inline event opens an article detail page, and the
 * back button pops this page.
 */
using Syncfusion.SfCalendar.XForms;
using Syncfusion.XForms.Buttons;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using PortalMobile.DataService;
using PortalMobile.ViewModels;


namespace PortalMobile.Views
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    [Preserve (AllMembers = true)]
    public partial class Calendar : ContentPage
    {
        public Calendar ()
        {
            InitializeComponent ();

            // The calendar control exists only after InitializeComponent, so the locale is set
            // here.
            calendar.Locale = new CultureInfo("el-GR");
            BindingContext = CalendarDataService.Instance.CalendarViewModel;
        }

        protected override void OnAppearing ()
        {
            base.OnAppearing ();
        }

        async void Handle_MonthChanged (object sender, MonthChangedEventArgs e)
        {
            DateTime currentValue = e.CurrentValue;

            DateTime startOfMonth = new DateTime(currentValue.Year, currentValue.Month, 1);

            // Example: a current value in February of a leap year gives a start on the 1st and an
            // end on the 29th, so the range spans the whole month.
            DateTime endOfMonth = startOfMonth.AddMonths (1).AddDays (-1);

            string end = endOfMonth.ToString("yyyy-MM-dd");
            string start = startOfMonth.ToString("yyyy-MM-dd");

            BindingContext = await CalendarDataService.Instance.PopulateDataFromApi(start, end);
        }

        [Obsolete]
        private async void calendar_InlineItemTapped(object sender, InlineItemTappedEventArgs e)
        {
            // A tap with no event does nothing.
            if(e.InlineEvent != null)
            {
                await Application.Current.MainPage.Navigation.PushAsync(new ArticleDetailPage(e.InlineEvent.AutomationId));
            }
        }

        private async void backButton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }


    }
}
