// Stands in for Syncfusion's SfCalendar: the shown month with buttons to the month before and after, and a button per event of that month.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfCalendar.XForms
{
    public enum ViewMode
    {
        MonthView,
        YearView
    }

    public enum InlineViewMode
    {
        Inline,
        Agenda
    }

    public class CalendarInlineEvent
    {
        public string Subject { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string AutomationId { get; set; }
    }

    public class CalendarEventCollection : ObservableCollection<CalendarInlineEvent>
    {
    }

    public class MonthChangedEventArgs : EventArgs
    {
        public DateTime PreviousValue { get; set; }
        public DateTime CurrentValue { get; set; }
    }

    public class InlineItemTappedEventArgs : EventArgs
    {
        public CalendarInlineEvent InlineEvent { get; set; }
    }

    public class SfCalendar : ContentView
    {
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(CalendarEventCollection), typeof(SfCalendar),
            propertyChanged: (b, o, n) => ((SfCalendar)b).OnDataSourceChanged((CalendarEventCollection)o, (CalendarEventCollection)n));

        private readonly Label monthLabel = new Label { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.Center };
        private readonly StackLayout eventButtons = new StackLayout { Spacing = 0 };
        private DateTime shownMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private CultureInfo locale = CultureInfo.CurrentCulture;
        private bool loaded;

        public SfCalendar()
        {
            var previousButton = new Button { Text = "<" };
            previousButton.Clicked += (s, e) => MoveToMonth(shownMonth.AddMonths(-1));
            var nextButton = new Button { Text = ">" };
            nextButton.Clicked += (s, e) => MoveToMonth(shownMonth.AddMonths(1));
            Content = new StackLayout
            {
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { previousButton, monthLabel, nextButton } },
                    eventButtons
                }
            };
            ShowMonth();
        }

        public event EventHandler<MonthChangedEventArgs> MonthChanged;
        public event EventHandler<InlineItemTappedEventArgs> InlineItemTapped;

        public CalendarEventCollection DataSource
        {
            get { return (CalendarEventCollection)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public CultureInfo Locale
        {
            get { return locale; }
            set { locale = value; ShowMonth(); }
        }

        /// <summary>
        /// These four settings are stored but never read in this stub; Syncfusion's calendar uses
        /// them to switch views and lay out inline events.
        /// </summary>
        public ViewMode ViewMode { get; set; }
        public bool ShowInlineEvents { get; set; }
        public InlineViewMode InlineViewMode { get; set; }
        public int MaximumEventIndicatorCount { get; set; }

        /// <summary>The real control reports its first month once it is loaded.</summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent == null || loaded)
                return;
            loaded = true;
            MonthChanged?.Invoke(this, new MonthChangedEventArgs { PreviousValue = shownMonth, CurrentValue = shownMonth });
        }

        private void MoveToMonth(DateTime month)
        {
            var previous = shownMonth;
            shownMonth = month;
            ShowMonth();
            MonthChanged?.Invoke(this, new MonthChangedEventArgs { PreviousValue = previous, CurrentValue = month });
        }

        private void ShowMonth()
        {
            monthLabel.Text = shownMonth.ToString("MMMM yyyy", locale);
            ShowEvents();
        }

        /// <summary>
        /// Lists each event that overlaps the shown month as a button, in place of the day grid and
        /// inline panel that Syncfusion's calendar draws.
        /// </summary>
        private void ShowEvents()
        {
            eventButtons.Children.Clear();
            var nextMonth = shownMonth.AddMonths(1);
            var monthEvents = (DataSource ?? Enumerable.Empty<CalendarInlineEvent>())
                .Where(ev => ev.StartTime < nextMonth && ev.EndTime >= shownMonth)
                .OrderBy(ev => ev.StartTime)
                .ToList();
            foreach (var inlineEvent in monthEvents)
            {
                var button = new Button { Text = inlineEvent.StartTime.ToString("dd/MM", CultureInfo.InvariantCulture) + " " + inlineEvent.Subject };
                button.Clicked += (s, e) => InlineItemTapped?.Invoke(this, new InlineItemTappedEventArgs { InlineEvent = inlineEvent });
                eventButtons.Children.Add(button);
            }
        }

        private void OnDataSourceChanged(CalendarEventCollection oldEvents, CalendarEventCollection newEvents)
        {
            if (oldEvents != null)
                oldEvents.CollectionChanged -= OnEventsChanged;
            if (newEvents != null)
                newEvents.CollectionChanged += OnEventsChanged;
            ShowEvents();
        }

        private void OnEventsChanged(object sender, NotifyCollectionChangedEventArgs e) => ShowEvents();
    }
}
