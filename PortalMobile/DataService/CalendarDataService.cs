/*
 * Loads the events in a date range from the backend into one shared calendar view model. A lazily
 * created singleton owns that model, and each PopulateDataFromApi call empties its MonthEvents,
 * adds one child CalendarViewModel per returned event, then has the parent build its calendar
 * data. Because the model is reused, every caller sees the range loaded last.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using PortalMobile.Backend;
using PortalMobile.Models;
using PortalMobile.ViewModels;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms.Internals;

namespace PortalMobile.DataService
{
    /// <summary>
    /// Singleton whose MonthEvents holds CalendarViewModel entries, one per event.
    /// </summary>
    public class CalendarDataService
    {
        private static CalendarDataService calendarDataService;

        public static CalendarDataService Instance
        {
            get
            {
                return calendarDataService ?? (calendarDataService = new CalendarDataService());
            }
        }

        private CalendarViewModel calendarViewModel;

        /// <summary>
        /// Creating the model here lets PopulateDataFromApi use the field directly and clear
        /// MonthEvents without a null check.
        /// </summary>
        public CalendarDataService()
        {
            calendarViewModel = new CalendarViewModel()
            {
              MonthEvents = new ObservableCollection<CalendarViewModel>()
            };
        }

        public CalendarViewModel CalendarViewModel
        {
            get
            {
                return calendarViewModel ?? (calendarViewModel = new CalendarViewModel()
                {
                    MonthEvents = new ObservableCollection<CalendarViewModel>()
                });
            }
        }

        /// <summary>
        /// eventStart and eventTo go to GetEvents as given, with no parsing or checks here.
        /// </summary>
        public async Task<CalendarViewModel> PopulateDataFromApi(string eventStart, string eventTo)
        {
            // Cleared before the request, so a failed fetch leaves no events.
            calendarViewModel.MonthEvents.Clear();

            var apiClient = new Backend.APIClient(null);
            var eventResponse = await apiClient.GetEvents(eventStart, eventTo);

            // eventResponse and pages are not null-checked.
            foreach (var item in eventResponse.pages.data)
            {
                // DateTime.Parse throws on text it cannot read, which ends the load with only the
                // earlier events in MonthEvents.
                calendarViewModel.MonthEvents.Add(new CalendarViewModel
                {
                    EventId = item.id,
                    EventTitle = item.attributes.title,
                    EventStart = DateTime.Parse(item.attributes.event_start),
                    EventTo = DateTime.Parse(item.attributes.event_to)
                });
            }

            // Runs only after every event has been added.
            calendarViewModel.GetCalendarData();

            // Returns the shared instance itself, the same object the CalendarViewModel property
            // gives out.
            return calendarViewModel;
        }
    }
}
