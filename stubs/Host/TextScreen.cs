// Stand-in for the phone's screen and touch input: prints the current page or popup and takes a user's commands as text lines.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Melretix.Host
{
    /// <summary>
    /// Runs the app the way the phone would: creates it on the main thread, sends the page
    /// lifecycle, and for each command does what a finger would, waits until the app is idle
    /// again, and prints the screen (see the command table in README.md, "Start").
    /// </summary>
    public sealed class TextScreen
    {
        const int QuietMs = 300;
        const int LeakedMs = 2000;
        const int MaxWaitMs = 30000;

        readonly MainThread main;
        readonly PageLifecycle lifecycle = new PageLifecycle();
        int settled;
        int poolSettled = int.MaxValue;
        VisualElement focused;

        TextScreen(MainThread main)
        {
            this.main = main;
        }

        /// <summary>The screen of the app started last.</summary>
        public static TextScreen Current { get; private set; }

        public Application App { get; private set; }

        /// <summary>True once the app has ended (ICloseApplication, back with nothing to go back to, or quit).</summary>
        public bool Closed { get; private set; }

        /// <summary>
        /// Sets up the platform, then on a fresh main thread clears any popups left by an earlier
        /// run, creates a new App, starts it and shows its main page; returns once it is idle.
        /// </summary>
        public static TextScreen Start()
        {
            HostPlatform.Init();
            var screen = new TextScreen(HostPlatform.NewMain());
            Current = screen;
            screen.main.Invoke(() =>
            {
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    _ = PopupNavigation.Instance.PopAllAsync();
                }
                var app = new global::Melretix.App();
                Application.Current = app;
                screen.App = app;
                screen.lifecycle.Attach(app);
                app.SendStart();
                screen.lifecycle.Appear(app.MainPage);
            });
            screen.WaitIdle();
            return screen;
        }

        internal void MarkClosed() => Closed = true;

        /// <summary>Runs one command, waits until the app is idle and returns the printed screen.</summary>
        public string Do(string command)
        {
            if (Closed)
            {
                return "(app closed)\n";
            }
            string error = null;
            main.Invoke(() =>
            {
                try
                {
                    Execute(command.Trim());
                }
                catch (CommandError e)
                {
                    error = "? " + e.Message;
                }
                catch (Exception e)
                {
                    error = Describe(e);
                }
            });
            WaitIdle();
            return (error == null ? "" : error + "\n") + Show();
        }

        /// <summary>Prints the screen: errors that escaped app code, then the top popup or page.</summary>
        public string Show()
        {
            var sb = new StringBuilder();
            foreach (var e in main.TakeErrors())
            {
                sb.Append(Describe(e)).Append('\n');
            }
            if (Closed)
            {
                return sb.Append("(app closed)\n").ToString();
            }
            string text = null;
            main.Invoke(() =>
            {
                var page = Screen(out var title);
                text = new ScreenPrinter(page).Print(title);
            });
            return sb.Append(text).ToString();
        }

        /// <summary>The console loop: prints the screen, then runs commands until end of input or the app ends (quit ends it too).</summary>
        public void Run(TextReader input, TextWriter output)
        {
            output.Write(Show());
            output.Flush();
            string line;
            while (!Closed && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length > 0)
                {
                    output.Write(Do(line));
                    output.Flush();
                }
            }
        }

        // Idle: nothing queued or running, no HTTP request in flight, and either no async-void work
        // outstanding, or nothing ran for QuietMs while a popup is on top (its handler waits for
        // the answer) or no more work is outstanding than at the last idle point (handlers still
        // waiting on a popup that was closed without an answer), or nothing ran for LeakedMs.
        void WaitIdle()
        {
            var start = Environment.TickCount64;
            while (!Closed && Environment.TickCount64 - start < MaxWaitMs)
            {
                var ops = main.Outstanding;
                if (main.IsIdle(out var quiet) && HostPlatform.HttpInFlight == 0 &&
                    (ops == 0 || quiet >= LeakedMs ||
                     (quiet >= QuietMs && PoolBusy() <= poolSettled &&
                      (ops <= settled || PopupNavigation.Instance.PopupStack.Count > 0))))
                {
                    break;
                }
                Thread.Sleep(5);
            }
            settled = main.Outstanding;
            poolSettled = PoolBusy();
        }

        // Thread-pool threads at work (or queued for), e.g. the app's Task.Run calls.
        static int PoolBusy()
        {
            ThreadPool.GetMaxThreads(out var max, out _);
            ThreadPool.GetAvailableThreads(out var available, out _);
            return max - available + (int)ThreadPool.PendingWorkItemCount;
        }

        static string Describe(Exception e)
        {
            var sb = new StringBuilder("! error: ").Append(e.GetType().Name).Append(": ").Append(e.Message);
            foreach (var frame in (e.StackTrace ?? "").Split('\n').Where(f => f.Contains(" Melretix.") && !f.Contains("Melretix.Host.")).Take(3))
            {
                sb.Append("\n    ").Append(frame.Trim());
            }
            return sb.ToString();
        }

        // What the phone shows: the top popup, else the page (for the master page, its menu when
        // shown, else the top page of its navigation).
        Page Screen(out string title)
        {
            var below = Top(App.MainPage, out var menu);
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0)
            {
                var popup = popups[popups.Count - 1];
                title = Title(popup) + " (popup over " + below.GetType().Name + ")";
                return popup;
            }
            title = Title(below) + (menu ? " (menu)" : "");
            return below;
        }

        static string Title(Page page) => page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : ": " + page.Title);

        static Page Top(Page page, out bool menu)
        {
            menu = false;
            switch (page)
            {
                case FlyoutPage f when f.IsPresented:
                    menu = true;
                    return f.Flyout;
                case FlyoutPage f:
                    return Top(f.Detail, out menu);
                case NavigationPage n:
                    return Top(n.CurrentPage, out menu);
                default:
                    return page;
            }
        }

        void Execute(string line)
        {
            var space = line.IndexOf(' ');
            var verb = space < 0 ? line : line.Substring(0, space);
            var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            var screen = new ScreenPrinter(Screen(out _));
            switch (verb)
            {
                case "show":
                    return;
                case "quit":
                    Closed = true;
                    return;
                case "back":
                    Back();
                    return;
                case "menu":
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                    {
                        throw new CommandError("a popup is on top");
                    }
                    if (!(App.MainPage is FlyoutPage flyout))
                    {
                        throw new CommandError("no menu on this page");
                    }
                    flyout.IsPresented = true;
                    return;
                case "type":
                {
                    var cut = rest.IndexOf(' ');
                    var name = cut < 0 ? rest : rest.Substring(0, cut);
                    Type(Touch<InputView>(screen, name, true), cut < 0 ? "" : rest.Substring(cut + 1));
                    return;
                }
                case "enter":
                    Touch<Entry>(screen, rest, true).SendCompleted();
                    return;
                case "leave":
                    Focus(Touch<VisualElement>(screen, rest, true));
                    Focus(null);
                    return;
                case "tap":
                {
                    // A disabled field takes no touch: the finger lands on what listens around it.
                    var target = Touch<Element>(screen, rest, false);
                    Tap(target is InputView input && !input.IsEnabled && ScreenPrinter.IsShown(input) ? input.Parent : Touch<Element>(screen, rest, true));
                    return;
                }
                case "pick":
                case "date":
                case "time":
                {
                    var cut = rest.LastIndexOf(' ');
                    if (cut < 0)
                    {
                        throw new CommandError("usage: " + verb + " NAME VALUE");
                    }
                    var name = rest.Substring(0, cut);
                    var value = rest.Substring(cut + 1);
                    if (verb == "date")
                    {
                        if (!DateTime.TryParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                        {
                            throw new CommandError("a date is yyyy-MM-dd");
                        }
                        Touch<DatePicker>(screen, name, false).Date = date;
                        return;
                    }
                    if (verb == "time")
                    {
                        if (!TimeSpan.TryParseExact(value, @"hh\:mm", CultureInfo.InvariantCulture, out var time))
                        {
                            throw new CommandError("a time is HH:mm");
                        }
                        Touch<TimePicker>(screen, name, false).Time = time;
                        return;
                    }
                    if (!int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out var index))
                    {
                        throw new CommandError("an item is a number from 0");
                    }
                    Pick(Touch<View>(screen, name, true), index);
                    return;
                }
                default:
                    throw new CommandError("unknown command: " + verb);
            }
        }

        // Date and time pickers are reached even when hidden: the app opens them itself (Focus)
        // and the phone then shows its own picker dialog.
        static T Touch<T>(ScreenPrinter screen, string name, bool mustShow) where T : Element
        {
            var element = screen.Find(name);
            if (element == null)
            {
                throw new CommandError("no element " + name);
            }
            if (!(element is T target))
            {
                throw new CommandError(name + " is a " + element.GetType().Name);
            }
            if (mustShow && !ScreenPrinter.IsShown(element))
            {
                throw new CommandError(name + " is hidden");
            }
            if (mustShow && element is VisualElement v && !v.IsEnabled)
            {
                throw new CommandError(name + " is disabled");
            }
            return target;
        }

        // Moves the keyboard focus: the element that had it gets Unfocused, the new one Focused.
        void Focus(VisualElement element)
        {
            if (focused != element)
            {
                focused?.SetValue(VisualElement.IsFocusedPropertyKey, false);
                focused = element;
                element?.SetValue(VisualElement.IsFocusedPropertyKey, true);
            }
        }

        // Typing: focus, clear, then one character at a time (TextChanged runs for each), stopping
        // at MaxLength as the keyboard would.
        void Type(InputView view, string text)
        {
            Focus(view);
            view.Text = "";
            foreach (var c in text)
            {
                if ((view.Text ?? "").Length >= view.MaxLength)
                {
                    break;
                }
                view.Text = (view.Text ?? "") + c;
            }
        }

        static void Tap(Element e)
        {
            switch (e)
            {
                case Button b:
                    b.SendClicked();
                    return;
                case ImageButton ib:
                    ib.SendClicked();
                    return;
                case MenuItem m:
                    ((IMenuItemController)m).Activate();
                    return;
                case Switch s:
                    s.IsToggled = !s.IsToggled;
                    return;
                case CheckBox c:
                    c.IsChecked = !c.IsChecked;
                    return;
            }
            // A tap lands on the element or the nearest one around it that listens for taps.
            for (var el = e; el != null; el = el.Parent)
            {
                var tap = ScreenPrinter.TapOf(el);
                if (tap != null)
                {
                    tap.SendTapped((View)el);
                    return;
                }
            }
            throw new CommandError("nothing to tap there");
        }

        static void Pick(View view, int index)
        {
            switch (view)
            {
                case ListView lv:
                    var cells = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
                    if (index >= cells.Count)
                    {
                        throw new CommandError("the list has " + cells.Count + " items");
                    }
                    lv.NotifyRowTapped(index, cells[index]);
                    return;
                case Picker p:
                    if (index >= p.Items.Count)
                    {
                        throw new CommandError("the picker has " + p.Items.Count + " items");
                    }
                    p.SelectedIndex = index;
                    return;
                default:
                    throw new CommandError("not a list or picker");
            }
        }

        // The hardware back button: the top popup's (Rg's platform part pops it unless it handles
        // back), else the drawer closes, else the main page's; unhandled at the root, the app ends.
        void Back()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0)
            {
                if (!popups[popups.Count - 1].SendBackButtonPressed())
                {
                    _ = PopupNavigation.Instance.PopAsync();
                }
                return;
            }
            if (App.MainPage is FlyoutPage f && f.IsPresented)
            {
                f.IsPresented = false;
                return;
            }
            if (!App.MainPage.SendBackButtonPressed())
            {
                Closed = true;
            }
        }
    }

    // A command the screen can't carry out (no such element, hidden, ...): printed as "? message".
    sealed class CommandError : Exception
    {
        public CommandError(string message) : base(message)
        {
        }
    }
}
