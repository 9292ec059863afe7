/*
 * Calendar state of one month, where the same type is the page and each event. MonthEvents holds
 * the events as CalendarViewModel items. GetCalendarData turns them into Syncfusion inline events,
 * and the calendar binds to CalendarInlineEvents.
 */
using System;
using System.Collections.ObjectModel;
using Syncfusion.SfCalendar.XForms;

namespace PortalMobile.ViewModels
{
    /// <summary>
    /// The calendar page's month (MonthEvents, CalendarInlineEvents), and each of its events.
    /// </summary>
    public class CalendarViewModel : BaseViewModel
    {
        private CalendarEventCollection calendarInlineEvents;

        public ObservableCollection<CalendarViewModel> MonthEvents { get; set; }

        public string EventId { get; set; }
        public string EventTitle { get; set; }
        public DateTime EventStart { get; set; }
        public DateTime EventTo { get; set; }

        public CalendarEventCollection CalendarInlineEvents
        {
            get { return calendarInlineEvents; }
            set { SetProperty(ref calendarInlineEvents, value); }
        }

        // One calendar event per month event; the AutomationId carries the article id.
        public void GetCalendarData()
        {
            // The collection is built in full and assigned at the end, so the calendar gets a
            // single change. MonthEvents must be set first; an empty month gives an empty
            // collection.
            var inlineEvents = new CalendarEventCollection();
            foreach (var monthEvent in MonthEvents)
            {
                inlineEvents.Add(new CalendarInlineEvent
                {
                    Subject = monthEvent.EventTitle,
                    StartTime = monthEvent.EventStart,
                    EndTime = monthEvent.EventTo,
                    AutomationId = monthEvent.EventId
                });
            }

            CalendarInlineEvents = inlineEvents;
        }
    }
}
