// The phone's screen, standing in for an Android phone's display and touch input: it starts the app's
// activities, shows the top page of the app as text once the app is idle, and takes typed commands
// (tap N | type N <text> | tab N | back |
// answer <button text> | sleep | resume | wait | quit), doing for each what the platform does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Activity = Android.App.Activity;
using ActivityAttribute = Android.App.ActivityAttribute;
using Android.Content;
using Android.Content.PM;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Phone
{
    public static class Screen
    {
        const int QuietMs = 300;
        const int MaxWaitMs = 30000;
        const int AnimationMs = 10000;

        static readonly object subscriber = new object();
        static readonly List<string> notes = new List<string>();
        static readonly List<Activity> activities = new List<Activity>();
        static readonly HashSet<string> granted = new HashSet<string>();
        static readonly List<object> alerts = new List<object>();
        static readonly ConditionalWeakTable<VisualElement, object> renderers = new ConditionalWeakTable<VisualElement, object>();
        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> rowViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        static List<Page> shown = new List<Page>();
        static Dictionary<string, object> targets = new Dictionary<string, object>();
        static bool background;

        static Activity Top => activities.LastOrDefault();
        static Application App => (Top as FormsAppCompatActivity)?.Application;

        // Starts the activity of the launch intent, then shows the app and runs the commands on standard
        // input until "quit" or its end.
        public static int Run(Intent launch)
        {
            Xamarin.Essentials.Platform.Output = Note;
            System.Diagnostics.DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, args) => alerts.Add(args));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, args) => alerts.Add(args));
            MainThread.Start(Layout);
            StartActivity(launch);
            Show();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                    continue;
                if (Console.IsInputRedirected)
                    Console.WriteLine("> " + line);
                if (line == "quit")
                    break;
                if (line == "wait")
                    Thread.Sleep(1000);
                else if (MainThread.Invoke(() => Command(line)) is string error)
                {
                    Console.WriteLine("? " + error);
                    continue;
                }
                Show();
            }
            return 0;
        }

        // What the app hands the phone to show besides its pages (toasts, snackbars, intents, ...),
        // printed once with the next page.
        public static void Note(string text)
        {
            lock (notes)
                notes.Add(text);
            MainThread.Touch();
        }

        internal static void Crash(Exception e)
        {
            lock (notes)
                notes.ForEach(Console.WriteLine);
            Console.WriteLine("crash: " + e);
            Environment.Exit(1);
        }

        internal static void Quit() => Environment.Exit(0);

        internal static void StartActivity(Intent intent)
        {
            // An intent without a component is only noted and nothing starts; Android would
            // resolve such an implicit intent to a matching activity, or throw
            // ActivityNotFoundException when none matches.
            if (intent.Component == null)
            {
                Note("intent: " + intent);
                return;
            }
            MainThread.Post(() =>
            {
                var previous = Top;
                var activity = (Activity)Activator.CreateInstance(intent.Component);
                activity.Intent = intent;
                activities.Add(activity);
                activity.PerformCreate(null);
                activity.PerformStart();
                if (previous == null)
                    return;
                previous.PerformStop();
                if (previous.GetType().GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.NoHistory))
                    activities.Remove(previous);
            });
        }

        /// <summary>
        /// A permission counts as granted only after RequestPermissions has granted it in this run,
        /// so a normal install-time permission declared in the manifest reads Denied until it is
        /// requested; Android grants those at install without a request.
        /// </summary>
        internal static Permission CheckPermission(string permission) => granted.Contains(permission) ? Permission.Granted : Permission.Denied;

        // The user grants each permission the app's manifest declares; Android refuses the others unasked.
        internal static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            MainThread.Post(() =>
            {
                var results = permissions.Select(p => PackageManager.Declares(p) ? Permission.Granted : Permission.Denied).ToArray();
                for (int i = 0; i < permissions.Length; i++)
                {
                    if (results[i] == Permission.Granted)
                        granted.Add(permissions[i]);
                    Note($"permission: {permissions[i]} {(results[i] == Permission.Granted ? "granted" : "denied (not in the manifest)")}");
                }
                activity.PerformRequestPermissionsResult(requestCode, permissions, results);
            });
        }

        internal static void MoveToBackground()
        {
            background = true;
            Top.PerformStop();
        }

        // Waits until the app is idle: no main thread work, no request in flight and no animation
        // running (one that has run for AnimationMs is taken to loop), for QuietMs. Then prints.
        static void Show()
        {
            var start = Environment.TickCount64;
            while (!(MainThread.Idle(QuietMs) && HttpWatch.InFlight == 0 && !Animating()) && Environment.TickCount64 - start < MaxWaitMs)
                Thread.Sleep(20);
            var page = MainThread.Invoke(Render, false);
            targets = page.targets;
            var text = new StringBuilder(page.text);
            lock (notes)
            {
                notes.ForEach(n => text.AppendLine(n));
                notes.Clear();
            }
            Console.WriteLine(text);
        }

        static bool Animating()
        {
            var since = AndroidTicker.Since;
            return since != 0 && Environment.TickCount64 - since < AnimationMs;
        }

        static string Command(string line)
        {
            var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var arg = parts.Length > 1 ? parts[1] : null;
            switch (parts[0])
            {
                case "answer":
                    return Answer(line.Substring(6).Trim());
                case "back" when alerts.Count > 0:
                    Answer(null);
                    return null;
                case "sleep" when !background:
                    MoveToBackground();
                    return null;
                case "resume" when background:
                    background = false;
                    Top.PerformStart();
                    return null;
                case "sleep":
                case "resume":
                    return "the app is " + (background ? "in the background" : "running");
            }
            if (background)
                return "the app is in the background (resume)";
            if (alerts.Count > 0)
                return "an alert is open (answer it)";
            if (parts[0] == "back")
            {
                Top.OnBackPressed();
                return null;
            }
            if (arg == null || !targets.TryGetValue(arg, out var target))
                return $"no {arg ?? "number"} on the screen";
            if (target is VisualElement ve && !ve.IsEnabled || target is MenuItem mi && !mi.IsEnabled)
                return arg + " is disabled";
            var text = parts.Length > 2 ? parts[2] : "";
            switch (parts[0], target)
            {
                case ("tap", _):
                case ("tab", Page _):
                    return Tap(target);
                case ("type", InputView input):
                    // The whole text is set at once and Completed is never sent, so TextChanged
                    // fires a single time here, instead of once for each keystroke as typing on
                    // the Android keyboard gives.
                    input.Text = input.MaxLength >= 0 && text.Length > input.MaxLength ? text.Substring(0, input.MaxLength) : text;
                    return null;
            }
            return $"can't {line}";
        }

        static string Tap(object target)
        {
            switch (target)
            {
                case Page tab:
                    ((MultiPage<Page>)tab.Parent).CurrentPage = tab;
                    break;
                case ToolbarItem item:
                    ((IMenuItemController)item).Activate();
                    break;
                case Button button:
                    // Only Clicked is sent; a real touch on Android also raises Pressed and
                    // Released, so handlers or visual states tied to those never run here.
                    button.SendClicked();
                    break;
                case Row row:
                    row.Tap();
                    break;
                case View view when Taps(view).Any():
                    // Every tap recognizer on the view fires once, whatever its
                    // NumberOfTapsRequired; on a device, a recognizer that requires two taps fires
                    // only on a double tap.
                    foreach (var tap in Taps(view).ToList())
                        tap.SendTapped(view);
                    break;
                default:
                    return "nothing to tap there";
            }
            return null;
        }

        static string Answer(string text)
        {
            switch (alerts.LastOrDefault())
            {
                case AlertArguments alert when text == null || text == alert.Accept || text == alert.Cancel:
                    alert.SetResult(text != null && text == alert.Accept);
                    break;
                case ActionSheetArguments sheet when text == null || text == sheet.Cancel || sheet.Buttons.Contains(text):
                    sheet.SetResult(text ?? sheet.Cancel);
                    break;
                case null:
                    return "no alert is open";
                default:
                    return $"no answer \"{text}\"";
            }
            alerts.RemoveAt(alerts.Count - 1);
            return null;
        }

        // The pages shown, outermost first: the top modal page or the main page, and the current page of
        // each navigation or tabbed page in it.
        static List<Page> Chain()
        {
            var list = new List<Page>();
            var modals = App?.MainPage?.Navigation.ModalStack;
            for (var page = modals?.Count > 0 ? modals.Last() : App?.MainPage; page != null; page = Inner(page))
                list.Add(page);
            return list;
        }

        static Page Inner(Page page) => page switch
        {
            NavigationPage navigation => navigation.CurrentPage,
            MultiPage<Page> tabs => tabs.CurrentPage,
            _ => null
        };

        // After the main thread's work: the shown elements get their renderers, pages that went get
        // SendDisappearing and pages that came get SendAppearing.
        static bool Layout()
        {
            Render();
            var now = Chain();
            var changed = !now.SequenceEqual(shown);
            foreach (var page in Enumerable.Reverse(shown).Except(now).ToList())
                ((IPageController)page).SendDisappearing();
            foreach (var page in now)
            {
                ((IVisualElementController)page).IsPlatformEnabled = true;
                if (!shown.Contains(page))
                    ((IPageController)page).SendAppearing();
            }
            shown = now;
            return changed;
        }

        static (string text, Dictionary<string, object> targets) Render()
        {
            var page = new Printer();
            var chain = Chain();
            if (background)
                page.Line("(the app is in the background)");
            else if (chain.Count == 0)
                page.Line($"=== ({Top?.GetType().Name}) ===");
            else
                page.Print(App, chain);
            switch (alerts.LastOrDefault())
            {
                case AlertArguments alert:
                    page.Line($"alert: {alert.Title} / {alert.Message}  answers: {string.Join(", ", new[] { alert.Accept, alert.Cancel }.Where(a => a != null))}");
                    break;
                case ActionSheetArguments sheet:
                    page.Line($"alert: {sheet.Title}  answers: {string.Join(", ", sheet.Buttons.Append(sheet.Cancel).Where(a => a != null))}");
                    break;
            }
            return (page.Text.ToString(), page.Targets);
        }

        static IEnumerable<TapGestureRecognizer> Taps(View view) =>
            view.GestureRecognizers.OfType<TapGestureRecognizer>();

        static void EnsureRenderer(VisualElement element)
        {
            if (!Forms.IsInitialized || renderers.TryGetValue(element, out _))
                return;
            var type = Registrar.Registered.GetHandlerType(element.GetType());
            var renderer = type != null && typeof(IVisualElementRenderer).IsAssignableFrom(type) ? (IVisualElementRenderer)Activator.CreateInstance(type, Forms.Context) : null;
            renderers.Add(element, renderer);
            renderer?.SetElement(element);
        }

        // A row of a ListView or CollectionView: a tap selects it (and runs the row's own tap gestures).
        class Row
        {
            public ListView List;
            public ItemsView Items;
            public Cell Cell;
            public int Index;
            public object Item;
            public View View;

            public void Tap()
            {
                // A tap here changes no selection in a CollectionView whose SelectionMode is
                // Multiple, while on Android a tap adds the item to SelectedItems or removes it.
                if (List != null)
                    List.NotifyRowTapped(Index, Cell);
                else if (Items is SelectableItemsView selectable && selectable.SelectionMode == SelectionMode.Single)
                    selectable.SelectedItem = Item;
                if (View != null)
                    foreach (var tap in Taps(View).ToList())
                        tap.SendTapped(View);
            }
        }

        // Prints the shown page in visual tree order, numbering what can be tapped or typed in.
        class Printer
        {
            public readonly StringBuilder Text = new StringBuilder();
            public readonly Dictionary<string, object> Targets = new Dictionary<string, object>();
            int number;

            public void Line(string text) => Text.AppendLine(text);

            void Number(object target, string text)
            {
                Targets[(++number).ToString()] = target;
                Line($"[{number}] {text}{(target is VisualElement ve && !ve.IsEnabled ? " (disabled)" : "")}");
            }

            public void Print(Application app, List<Page> chain)
            {
                var header = chain.LastOrDefault(p => p.Parent is NavigationPage) ?? chain[0];
                var stack = new[] { app.MainPage }.Concat(app.MainPage.Navigation.ModalStack)
                    .SelectMany(p => p is NavigationPage n ? n.Navigation.NavigationStack : new[] { p });
                Line($"=== {header.Title} ({header.GetType().Name}) ===   stack: {string.Join(" > ", stack.Select(p => p.GetType().Name))}");
                if (chain.OfType<MultiPage<Page>>().FirstOrDefault() is MultiPage<Page> tabs)
                {
                    var line = new StringBuilder("tabs:");
                    foreach (var tab in tabs.Children)
                    {
                        Targets[(++number).ToString()] = tab;
                        line.Append($" [{number}] {tab.Title}{(tab == tabs.CurrentPage ? "*" : "")} ");
                    }
                    Line(line.ToString().TrimEnd());
                }
                var items = chain.SkipWhile(p => p != header).SelectMany(p => p.ToolbarItems).ToList();
                if (items.Count > 0)
                {
                    for (int i = 0; i < items.Count; i++)
                        Targets["t" + (i + 1)] = items[i];
                    Line("toolbar: " + string.Join("  ", items.Select((t, i) => $"[t{i + 1}] {t.Text}")));
                }
                if (chain.Last() is ContentPage content && content.Content != null)
                    Walk(content.Content, true);
            }

            // lines: whether plain texts get lines of their own (not inside a numbered row or tap)
            void Walk(Element element, bool lines)
            {
                if (element is VisualElement visual)
                {
                    if (!visual.IsVisible)
                        return;
                    EnsureRenderer(visual);
                }
                switch (element)
                {
                    case Label label when Taps(label).Any():
                        Number(label, "tap: " + Describe(label));
                        return;
                    case Label label:
                        if (lines && !string.IsNullOrEmpty(TextOf(label)))
                            Line(TextOf(label));
                        return;
                    case Button button:
                        Number(button, "button: " + button.UpdateFormsText(button.Text, button.TextTransform));
                        return;
                    case InputView input:
                        var kind = input is Editor ? "editor" : "entry";
                        var placeholder = (input as Entry)?.Placeholder ?? (input as Editor)?.Placeholder;
                        var text = input is Entry entry && entry.IsPassword ? new string('*', input.Text?.Length ?? 0) : input.Text;
                        Number(input, $"{kind} \"{placeholder}\": {text}");
                        return;
                    case WebView web:
                        Line("web: " + ((web.Source as UrlWebViewSource)?.Url ?? "(page)"));
                        return;
                    case ListView list:
                        Walk(list.HeaderElement, lines);
                        var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                        for (int i = 0; i < cells.Count; i++)
                            PrintRow(new Row { List = list, Cell = cells[i], Index = i, View = (cells[i] as ViewCell)?.View }, true);
                        Walk(list.FooterElement, lines);
                        return;
                    case ItemsView items:
                        PrintItems(items);
                        return;
                    case View view when Taps(view).Any():
                        Number(view, "tap: " + Describe(view));
                        WalkChildren(view, false);
                        return;
                }
                WalkChildren(element, lines);
            }

            void WalkChildren(Element element, bool lines)
            {
                if (element != null)
                    foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                        Walk(child, lines);
            }

            void PrintItems(ItemsView items)
            {
                var source = items.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
                if (source.Count == 0)
                    WalkObject(items, items.EmptyView, items.EmptyViewTemplate);
                foreach (var item in source)
                    PrintRow(new Row { Items = items, Item = item, View = RowView(items, item, items.ItemTemplate) }, false);
                var structured = items as StructuredItemsView;
                WalkObject(items, structured?.Footer, structured?.FooterTemplate);
            }

            // A footer or empty view: a view, or content made from its template.
            void WalkObject(ItemsView items, object value, DataTemplate template)
            {
                if (template != null)
                    Walk(RowView(items, value ?? template, template), true);
                else if (value is View view)
                    Walk(view, true);
            }

            void PrintRow(Row row, bool selectable)
            {
                if (row.View != null && !row.View.IsVisible)
                    return;
                if (row.View != null)
                    EnsureRenderer(row.View);
                var text = row.View != null ? Describe(row.View) : row.Item?.ToString();
                selectable |= row.Items is SelectableItemsView s && s.SelectionMode != SelectionMode.None || row.View != null && Taps(row.View).Any();
                if (selectable)
                    Number(row, "row: " + text);
                else
                    Line("row: " + text);
                WalkChildren(row.View, false);
            }

            static View RowView(ItemsView items, object item, DataTemplate template)
            {
                var views = rowViews.GetOrCreateValue(items);
                if (template is DataTemplateSelector selector)
                    template = selector.SelectTemplate(item, items);
                if (template == null)
                    return null;
                if (!views.TryGetValue(item, out var view))
                {
                    var content = template.CreateContent();
                    view = content as View ?? (content as ViewCell)?.View;
                    view.BindingContext = item is DataTemplate ? items.BindingContext : item;
                    view.Parent = items;
                    views[item] = view;
                }
                return view;
            }

            // A label's text as shown, without icon font glyphs (private use characters), which text can't show.
            static string TextOf(Label label)
            {
                var text = label.Text;
                return text == null ? null : new string(label.UpdateFormsText(text, label.TextTransform).Where(c => c < '\uE000' || c > '\uF8FF').ToArray()).Trim();
            }

            // The texts in a view, joined; else its image.
            static string Describe(View view)
            {
                var texts = new List<string>();
                Collect(view, texts);
                return texts.Count > 0 ? string.Join(" | ", texts)
                    : (view as Image)?.Source?.ToString()
                    ?? (view is Label { Text: string icon } ? "icon " + string.Join(" ", icon.Select(c => ((int)c).ToString("x"))) : view.GetType().Name);
            }

            static void Collect(Element element, List<string> texts)
            {
                if (element is VisualElement visual && !visual.IsVisible)
                    return;
                if (element is Label label && !string.IsNullOrEmpty(TextOf(label)))
                    texts.Add(TextOf(label).Replace('\n', ' '));
                foreach (var child in ((IElementController)element).LogicalChildren)
                    Collect(child, texts);
            }
        }

        // Counts the app's HTTP requests in flight, from HttpClient's diagnostic events.
        class HttpWatch : IObserver<System.Diagnostics.DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public static int InFlight;

            public void OnNext(System.Diagnostics.DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this);
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.HttpRequestOut.Start")
                    Interlocked.Increment(ref InFlight);
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
                {
                    Interlocked.Decrement(ref InFlight);
                    MainThread.Touch();
                }
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }
    }
}
