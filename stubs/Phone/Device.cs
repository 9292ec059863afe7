// The phone the app runs on: one UI thread, the top page shown as text, and taps, typing, back and swipe.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using BraviTia.Droid;
using PortalMobile.Parameters;
using Syncfusion.SfNavigationDrawer.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps;

namespace Phone
{
    public class Device
    {
        static int requests;

        readonly UiThread ui = new UiThread();
        readonly List<string> requested = new List<string>();
        readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        MainActivity activity;
        Exception crash;

        // Counts the HTTP requests under way: the app is not idle while one is.
        static Device() => ActivitySource.AddActivityListener(new ActivityListener
        {
            ShouldListenTo = source => source.Name == "System.Net.Http",
            Sample = (ref ActivityCreationOptions<ActivityContext> _) => ActivitySamplingResult.AllData,
            ActivityStarted = _ => Interlocked.Increment(ref requests),
            ActivityStopped = _ => Interlocked.Decrement(ref requests),
        });

        /// <summary>One thing on the screen: its line (none for a span), the text a tap finds it by, what a tap does, the field typing fills.</summary>
        record Shown(string Line, string Text, Action Tap = null, InputView Input = null);

        /// <summary>Starts the backend stand-in, points the app at it and launches MainActivity; returns the first screen.</summary>
        public string Start()
        {
            var server = Task.Run(PortalServer.PortalServerHost.StartAsync).Result;
            EndPoints.LornetorDrupalUrl = server + "jsonapi/";
            ServiceResources.ServiceUrl = server + "api/";
            DeviceActions.Requested += requested.Add;
            return Do(() =>
            {
                activity = new MainActivity();
                activity.PerformCreate(null);
            });
        }

        /// <summary>Runs one command line (tap TEXT, type TEXT, back, swipe); returns the screen after it.</summary>
        public string Run(string command)
        {
            var words = command.Trim().Split(' ', 2);
            var text = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "tap": return Tap(text);
                case "type": return Type(text);
                case "back": return Back();
                case "swipe": return Swipe();
                default: return "commands: tap TEXT, tap TEXT #N, type TEXT, back, swipe, quit\n";
            }
        }

        /// <summary>Taps the first visible element that shows the text, or with "TEXT #N" the N-th; an open alert takes the tap.</summary>
        public string Tap(string text)
        {
            if (activity.Alert is { } alert)
                return text == alert.Accept || text == alert.Cancel ? Do(() => Close(alert, text == alert.Accept)) : NotShown(text);
            var nth = Regex.Match(text, @"^(.+?)\s+#(\d+)$");
            var what = nth.Success ? nth.Groups[1].Value : text;
            var shown = Visible().Where(s => s.Tap != null && s.Text != null).ToList();
            var exact = shown.Where(s => s.Text.Trim() == what).ToList();
            var target = (exact.Count > 0 ? exact : shown.Where(s => s.Text.Contains(what, StringComparison.OrdinalIgnoreCase)))
                .ElementAtOrDefault(nth.Success ? int.Parse(nth.Groups[2].Value) - 1 : 0);
            return target == null ? NotShown(text) : Do(target.Tap);
        }

        /// <summary>Types into the first visible entry or search bar and presses return.</summary>
        public string Type(string text)
        {
            var input = Visible().Select(s => s.Input).FirstOrDefault(i => i != null);
            if (input == null)
                return "nothing to type into\n" + Screen();
            return Do(() =>
            {
                input.Text = text;
                if (input is SearchBar searchBar)
                    searchBar.OnSearchButtonPressed();
                else
                    ((Entry)input).SendCompleted();
            });
        }

        /// <summary>The back button: closes an open alert, else pops the top page (a modal one first).</summary>
        public string Back() => Do(() =>
        {
            var navigation = Application.Current.MainPage.Navigation;
            if (activity.Alert is { } alert)
                Close(alert, false);
            else if (navigation.ModalStack.Count > 0)
                navigation.PopModalAsync();
            else
                Application.Current.MainPage.SendBackButtonPressed();
        });

        /// <summary>Swipes the top page's navigation drawer open or shut.</summary>
        public string Swipe() => Do(() => Descendants(TopPage()).OfType<SfNavigationDrawer>().FirstOrDefault()?.ToggleDrawer());

        /// <summary>The top page's title, each visible element, an open alert, what the device was asked to do and a crash.</summary>
        public string Screen()
        {
            var page = TopPage();
            var screen = new StringBuilder($"== {page.GetType().Name}{(string.IsNullOrEmpty(page.Title) ? "" : ": " + page.Title)} ==\n");
            foreach (var shown in Visible().Where(s => s.Line != null))
                screen.AppendLine(shown.Line);
            if (activity.Alert is { } alert)
                screen.AppendLine($"ALERT {alert.Title}: {alert.Message}" + string.Concat(new[] { alert.Accept, alert.Cancel }.Where(b => b != null).Select(b => $" [{b}]")));
            foreach (var action in requested)
                screen.AppendLine("DEVICE " + action);
            if (crash != null)
                screen.AppendLine($"CRASH {crash.GetType().Name}: {crash.Message}");
            return screen.ToString();
        }

        string NotShown(string text) => $"nothing to tap shows \"{text}\"\n" + Screen();

        void Close(AlertArguments alert, bool accepted)
        {
            activity.Alert = null;
            alert.SetResult(accepted);
        }

        // Runs the action on the UI thread, then pumps it until the app is idle for a moment: nothing queued, no
        // request under way and no async void handler running unless an alert waits for the user; gives up after half a minute.
        string Do(Action action)
        {
            requested.Clear();
            crash = null;
            var outer = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(ui);
            try
            {
                Guard(action);
                for (var end = DateTime.UtcNow.AddSeconds(30); DateTime.UtcNow < end;)
                    if (ui.Queue.TryTake(out var work, 100))
                        Guard(() => work.Callback(work.State));
                    else if ((ui.Operations == 0 || activity?.Alert != null) && requests == 0)
                        break;
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(outer);
            }
            return Screen();
        }

        void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                crash = e;
            }
        }

        static Page TopPage()
        {
            var page = Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() ?? Application.Current.MainPage;
            while (page is IPageContainer<Page> container)
                page = container.CurrentPage;
            return page;
        }

        static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => Enumerable.Prepend(Descendants(child), child));

        IEnumerable<Shown> Visible() => Walk(TopPage(), null, true);

        // The visible elements in order; a tap on one runs its own tap gesture or else the nearest of its ancestors'.
        IEnumerable<Shown> Walk(Element element, Action tap, bool enabled)
        {
            if (element is VisualElement visual)
            {
                if (!visual.IsVisible)
                    yield break;
                enabled &= visual.IsEnabled;
            }
            if (element is View view && Recognizer(view) is { } recognizer)
                tap = () => recognizer.SendTapped(view);
            if (!enabled)
                tap = null;
            foreach (var shown in Own(element, tap, enabled))
                yield return shown;
            foreach (var child in ((IElementController)element).LogicalChildren)
                foreach (var shown in Walk(child, tap, enabled))
                    yield return shown;
        }

        IEnumerable<Shown> Own(Element element, Action tap, bool enabled)
        {
            switch (element)
            {
                case Label label when label.FormattedText != null:
                    foreach (var span in label.FormattedText.Spans)
                        if (Recognizer(span) is { } recognizer && enabled)
                            yield return new Shown(null, span.Text, () => recognizer.SendTapped(label));
                    var text = string.Concat(label.FormattedText.Spans.Select(s => s.Text));
                    yield return new Shown(text, text, tap);
                    break;
                case Label label when !string.IsNullOrWhiteSpace(label.Text):
                    yield return new Shown(label.Text, label.Text, tap);
                    break;
                case Button button:
                    var name = button.Text ?? Source(button.ImageSource);
                    yield return new Shown($"[{name}]", name, enabled ? button.SendClicked : null);
                    break;
                case InputView input when input is Entry || input is SearchBar:
                    yield return new Shown($"{(input is Entry ? "Entry" : "SearchBar")}({input.Placeholder}): {input.Text}", input.Text, tap, enabled ? input : null);
                    break;
                case Image image when image.Source != null:
                    yield return new Shown($"(image {Source(image.Source)})", Source(image.Source), tap);
                    break;
                case Xamarin.Forms.Switch toggle:
                    yield return new Shown("Switch: " + (toggle.IsToggled ? "on" : "off"), null);
                    break;
                case WebView web:
                    var page = web.Source is HtmlWebViewSource html
                        ? Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html.Html ?? "", "<[^>]*>", " ")), @"\s+", " ").Trim()
                        : (web.Source as UrlWebViewSource)?.Url;
                    if (!string.IsNullOrEmpty(page))
                        yield return new Shown("Web: " + page, page, tap);
                    break;
                case Map map:
                    yield return new Shown("Map: " + Place(map.VisibleRegion?.Center), null);
                    foreach (var pin in map.Pins)
                        yield return new Shown($"Pin: {pin.Label} {Place(pin.Position)}", pin.Label, tap);
                    break;
                case ListView list:
                    var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                    for (var i = 0; i < cells.Count; i++)
                    {
                        var (row, cell) = (i, cells[i]);
                        var rowTap = enabled && cell.IsEnabled ? () => list.NotifyRowTapped(0, row, cell) : (Action)null;
                        foreach (var shown in Row(Walk(((ViewCell)cell).View, rowTap, enabled)))
                            yield return shown;
                    }
                    break;
                case ItemsView items when items.ItemsSource != null:
                    foreach (var item in items.ItemsSource)
                    {
                        var select = items is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None && enabled
                            ? () => selectable.SelectedItem = item : tap;
                        foreach (var shown in Row(Walk(ItemView(items, item), select, enabled)))
                            yield return shown;
                    }
                    break;
            }
        }

        static TapGestureRecognizer Recognizer(IGestureRecognizers element) => element.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();

        static string Source(ImageSource source) => source switch
        {
            FileImageSource file => file.File,
            UriImageSource uri => uri.Uri?.ToString(),
            _ => source?.ToString(),
        };

        static string Place(Position? position) =>
            position is { } p ? string.Create(CultureInfo.InvariantCulture, $"({p.Latitude}, {p.Longitude})") : "";

        // A row of a list: its first line marked, the others indented under it.
        static IEnumerable<Shown> Row(IEnumerable<Shown> row)
        {
            var mark = "- ";
            foreach (var shown in row)
            {
                if (shown.Line == null)
                {
                    yield return shown;
                    continue;
                }
                yield return shown with { Line = mark + shown.Line.Replace("\n", "\n  ") };
                mark = "  ";
            }
        }

        // A CollectionView's view of an item, made once from its ItemTemplate as the platform would.
        View ItemView(ItemsView items, object item)
        {
            var views = itemViews.GetOrCreateValue(items);
            if (!views.TryGetValue(item, out var view))
            {
                var template = items.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : items.ItemTemplate;
                views[item] = view = (View)template.CreateContent();
                view.BindingContext = item;
                view.Parent = items;
            }
            return view;
        }
    }
}
