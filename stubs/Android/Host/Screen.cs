// Stand-in for the Android platform (Mono.Android): the device's commands and its text screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    public sealed partial class Device
    {
        /// <summary>
        /// Reads commands until "quit" or the end of the input, printing the screen after each:
        /// tap N, type N TEXT, menu TITLE, up, back, button positive|negative,
        /// start ACTIVITY, show, quit.
        /// </summary>
        public void Run(TextReader input, TextWriter output)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                    continue;
                if (line == "quit")
                    break;
                output.WriteLine("> " + line);
                output.Write(Execute(line));
                output.Flush();
            }
        }

        /// <summary>Carries out one command line and returns the screen that follows.</summary>
        public string Execute(string command)
        {
            var parts = command.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string verb = parts.Length == 0 ? "" : parts[0].ToLowerInvariant();
            string rest = parts.Length > 1 ? parts[1].Trim() : "";
            int n;
            switch (verb)
            {
                case "tap":
                    return int.TryParse(rest, out n) ? Tap(n) : Usage("tap N");
                case "type":
                    var args = rest.Split(new[] { ' ' }, 2);
                    return int.TryParse(args[0], out n) ? Type(n, args.Length > 1 ? args[1] : "") : Usage("type N TEXT");
                case "menu":
                    return Menu(rest);
                case "up":
                    return Up();
                case "back":
                    return Back();
                case "button":
                    return Button(rest);
                case "start":
                    return Start(rest);
                case "show":
                    return Show();
                default:
                    return Usage("tap N | type N TEXT | menu TITLE | up | back | button positive|negative | start ACTIVITY | show | quit");
            }
        }

        string Usage(string usage)
        {
            Notice("usage: " + usage);
            return Show();
        }

        /// <summary>Touches row N (as numbered on the screen) at its centre; an unhandled touch on a list row clicks the list item.</summary>
        public string Tap(int row)
        {
            return Act(() =>
            {
                var rows = Rows();
                var target = rows.FirstOrDefault(r => r.Number == row);
                if (target == null)
                    return "no row " + row;
                if (target.List != null)
                {
                    var view = target.View;
                    int height = DeviceDisplay.MeasureHeight(view, DeviceDisplay.Width);
                    view.Layout(0, view.Top, DeviceDisplay.Width, view.Top + height);
                    bool handled = Touch(view, view.Width / 2f, view.Height / 2f, view.Width / 2f, view.Top + view.Height / 2f);
                    if (!handled)
                        target.List.PerformItemClick(view, target.Position, target.ItemId);
                }
                else
                {
                    var root = CurrentActivity.ContentView;
                    var view = target.View;
                    float x = view.Width / 2f, y = view.Height / 2f;
                    for (var v = view; v != null && v != root; v = v.ParentGroup)
                    {
                        x += v.Left;
                        y += v.Top;
                    }
                    // When no view handles the touch, only the Up event reaches
                    // Activity.OnTouchEvent, unlike Android, where Activity.dispatchTouchEvent
                    // passes every unconsumed event, Down included, to onTouchEvent.
                    if (!Touch(root, x, y, x, y))
                        CurrentActivity.OnTouchEvent(new MotionEvent(MotionEventActions.Up, x, y));
                }
                return null;
            });
        }

        static bool Touch(View view, float x, float y, float rawX, float rawY)
        {
            bool handled = false;
            foreach (var action in new[] { MotionEventActions.Down, MotionEventActions.Up })
            {
                var e = new MotionEvent(action, rawX, rawY);
                e.OffsetLocation(x - rawX, y - rawY);
                handled |= view.DispatchTouchEvent(e);
            }
            return handled;
        }

        /// <summary>
        /// Types text into row N (or field N of the open dialog): the first text field gets the
        /// focus, is cleared, gets the text one key at a time, and loses the focus again; a search box gets the query and submits it;
        /// a number picker turns to the number.
        /// </summary>
        public string Type(int row, string text)
        {
            return Act(() =>
            {
                View target;
                var dialog = OpenDialog as AlertDialog;
                if (dialog != null)
                {
                    var fields = Fields(dialog);
                    if (row < 1 || row > fields.Count)
                        return "no field " + row;
                    target = fields[row - 1];
                }
                else
                {
                    var found = Rows().FirstOrDefault(r => r.Number == row);
                    if (found == null)
                        return "no row " + row;
                    target = found.View;
                }
                var search = target.Find(v => v is SearchView) as SearchView;
                if (search != null)
                {
                    search.Search(text);
                    return null;
                }
                var picker = target.Find(v => v is NumberPicker) as NumberPicker;
                if (picker != null)
                {
                    int value;
                    if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                        return "not a number: " + text;
                    picker.Pick(value);
                    return null;
                }
                var edit = target.Find(v => v is EditText) as EditText;
                if (edit == null)
                    return "no text field in row " + row;
                // As on a keyboard: the field is cleared, then each key adds one character.
                edit.RequestFocus();
                if (edit.Text.Length > 0)
                    edit.Text = "";
                for (int i = 1; i <= text.Length; i++)
                    edit.Text = text.Substring(0, i);
                edit.ClearFocus();
                return null;
            });
        }

        /// <summary>Chooses the action-bar item with this title.</summary>
        public string Menu(string title)
        {
            return Act(() =>
            {
                var top = Top;
                var item = top == null || !top.MenuShown || top.Menu == null ? null
                    : top.Menu.Items.FirstOrDefault(i => string.Equals(i.Title, title, StringComparison.OrdinalIgnoreCase));
                if (item == null)
                    return "no menu item " + title;
                if (!item.Enabled)
                    return "menu item " + title + " is disabled";
                top.Activity.OnMenuItemSelected(0, item);
                return null;
            });
        }

        /// <summary>Presses the action bar's up (home) arrow.</summary>
        public string Up()
        {
            return Act(() =>
            {
                var top = CurrentActivity;
                if (top == null || !HasUp(top))
                    return "no up arrow";
                top.OnMenuItemSelected(0, new MenuItem(MenuItem.HomeId, "Up"));
                return null;
            });
        }

        static bool HasUp(Activity activity)
        {
            return (activity.ActionBar.DisplayOptions & ActionBarDisplayOptions.HomeAsUp) != 0;
        }

        /// <summary>The back key: cancels an open cancelable dialog, else goes to the activity.</summary>
        public string Back()
        {
            return Act(() =>
            {
                var top = CurrentActivity;
                if (top == null)
                    return "the app has closed";
                var dialog = OpenDialog;
                if (dialog != null)
                {
                    if (dialog.Cancelable)
                        dialog.Cancel();
                    return null;
                }
                top.OnBackPressed();
                return null;
            });
        }

        /// <summary>Presses a button of the open dialog: positive or negative.</summary>
        public string Button(string which)
        {
            return Act(() =>
            {
                int button;
                switch ((which ?? "").ToLowerInvariant())
                {
                    case "positive": button = -1; break;
                    case "negative": button = -2; break;
                    default: return "button positive|negative";
                }
                var dialog = OpenDialog as AlertDialog;
                if (dialog == null)
                    return "no dialog";
                if (!dialog.Press(button))
                    return "no enabled " + which + " button";
                return null;
            });
        }

        /// <summary>Starts an activity of the app by its class name, as "am start" does.</summary>
        public string Start(string activityName)
        {
            // A simple class name matches here without regard to case, and a full name matches
            // exactly, unlike adb's am start, which takes a package/class component name.
            var type = FindActivity(activityName ?? "");
            if (type == null)
            {
                Notice("no activity " + activityName);
                return Show();
            }
            return Act(() =>
            {
                StartActivity(null, new Android.Content.Intent(Application, type), -1);
                return null;
            });
        }

        /// <summary>The screen as it is now, once the app has settled.</summary>
        public string Show()
        {
            if (Ui == null)
                return "The device has not been started.\n";
            Ui.WaitIdle(SettleMs, CapMs);
            return Ui.Invoke(Render) ?? "";
        }

        string Act(Func<string> command)
        {
            if (Ui == null)
                return "The device has not been started.\n";
            Ui.WaitIdle(SettleMs, CapMs);
            string complaint = Ui.Invoke(command);
            if (complaint != null)
                Notice(complaint);
            return Show();
        }

        // ---- what the screen shows ----

        sealed class Row
        {
            public int Number;
            public View View;
            public ListView List;
            public int Position;
            public long ItemId;
        }

        /// <summary>
        /// The rows of the top activity's content: a list's header views and adapter rows
        /// (disabled rows are section headers, not numbered); otherwise the children of the
        /// (scrolling) layout, where an app ViewGroup that only holds views counts its children.
        /// Rows without anything to touch or type in are not numbered.
        /// </summary>
        List<Row> Rows()
        {
            var rows = new List<Row>();
            var activity = CurrentActivity;
            var content = activity == null ? null : activity.ContentView;
            if (content == null)
                return rows;
            int number = 0;
            var list = content as ListView;
            if (list != null)
            {
                var adapterRows = list.RefreshRows();
                list.Layout(0, 0, DeviceDisplay.Width, DeviceDisplay.ContentHeight);
                int position = 0;
                foreach (var header in list.HeaderViews)
                    rows.Add(new Row { Number = ++number, View = header, List = list, Position = position++, ItemId = -1 });
                for (int i = 0; i < adapterRows.Count; i++, position++)
                {
                    if (adapterRows[i] == null)
                        continue;
                    bool enabled = list.Adapter.IsEnabled(i);
                    rows.Add(new Row { Number = enabled ? ++number : 0, View = adapterRows[i], List = list, Position = position, ItemId = list.Adapter.GetItemId(i) });
                }
                return rows;
            }
            content.Layout(0, 0, DeviceDisplay.Width, Math.Max(DeviceDisplay.ContentHeight, DeviceDisplay.MeasureHeight(content, DeviceDisplay.Width)));
            foreach (var view in RowViews(content, true))
                rows.Add(new Row { Number = Interactive(view) ? ++number : 0, View = view });
            return rows;
        }

        static IEnumerable<View> RowViews(View view, bool top)
        {
            var group = view as ViewGroup;
            bool expand = group != null && group.Children.Count > 0 && !view.Clickable && !view.HasTouchHandlers
                && (top || view is ScrollView || !view.GetType().Namespace.StartsWith("Android.", StringComparison.Ordinal));
            if (!expand || view is NumberPicker || view is SearchView)
            {
                yield return view;
                yield break;
            }
            foreach (var child in group.Children.ToList())
                foreach (var row in RowViews(child, view is ScrollView && top))
                    yield return row;
        }

        static bool Interactive(View view)
        {
            return view.Find(v => v.Clickable || v.HasTouchHandlers || OverridesTouch(v)) != null;
        }

        static bool OverridesTouch(View v)
        {
            var method = v.GetType().GetMethod("OnTouchEvent", new[] { typeof(MotionEvent) });
            return method != null && method.DeclaringType.Assembly != typeof(View).Assembly;
        }

        /// <summary>The text a view shows: what its Draw writes on a canvas, else its content description.</summary>
        static string TextOf(View view)
        {
            try
            {
                if (view.Width <= 0 || view.Height <= 0)
                    view.Layout(0, 0, DeviceDisplay.Width, DeviceDisplay.MeasureHeight(view, DeviceDisplay.Width));
                var canvas = new Canvas(Math.Max(1, view.Width), Math.Max(1, view.Height));
                view.Draw(canvas);
                var text = string.Join("  ", canvas.DrawnText.Where(t => !string.IsNullOrWhiteSpace(t)).Select(t => t.Trim()));
                if (text.Length == 0 && !string.IsNullOrEmpty(view.ContentDescription))
                    text = view.ContentDescription;
                return text.Replace("\r", "").Replace("\n", " / ");
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("W/Device: drawing a " + view.GetType().FullName + " failed: " + e);
                return "(" + view.GetType().Name + ": drawing failed: " + e.GetType().Name + ": " + e.Message + ")";
            }
        }

        static List<View> Fields(AlertDialog dialog)
        {
            var fields = new List<View>();
            if (dialog.View != null)
                Collect(dialog.View, v => v is EditText || v is NumberPicker || v is SearchView, fields);
            return fields;
        }

        static void Collect(View view, Predicate<View> match, List<View> into)
        {
            if (match(view))
            {
                into.Add(view);
                return;
            }
            var group = view as ViewGroup;
            if (group != null)
                foreach (var child in group.Children)
                    Collect(child, match, into);
        }

        string Render()
        {
            var text = new StringBuilder();
            var top = Top;
            if (top == null)
                text.AppendLine("(the app has closed)");
            else
            {
                var activity = top.Activity;
                text.AppendLine("== " + activity.Title + " ==  [" + activity.GetType().Name + "]");
                var items = new List<string>();
                if (HasUp(activity))
                    items.Add("^up");
                if (top.MenuShown && top.Menu != null)
                    items.AddRange(top.Menu.Items.Select(i => i.Title + (i.Enabled ? "" : " (disabled)")));
                if (items.Count > 0)
                    text.AppendLine("menu: " + string.Join(" | ", items));
                foreach (var row in Rows())
                {
                    string shown = TextOf(row.View);
                    text.AppendLine(row.Number > 0 ? string.Format("{0,3}. {1}", row.Number, shown) : "     " + shown);
                }
                RenderDialog(text);
            }
            foreach (var notice in TakeNotices())
                text.AppendLine(notice);
            return text.ToString();
        }

        void RenderDialog(StringBuilder text)
        {
            var dialog = OpenDialog as AlertDialog;
            if (dialog == null)
                return;
            text.AppendLine(dialog is ProgressDialog ? "[progress]" : "[dialog]");
            if (!string.IsNullOrEmpty(dialog.Title))
                text.AppendLine("  title: " + dialog.Title);
            if (!string.IsNullOrEmpty(dialog.Message))
                text.AppendLine("  message: " + dialog.Message.Trim().Replace("\n", " / "));
            if (dialog.View != null)
            {
                var fields = Fields(dialog);
                var shown = new List<View>();
                Collect(dialog.View, v => v is EditText || v is NumberPicker || v is SearchView || (v is TextView && !string.IsNullOrEmpty(((TextView)v).Text)), shown);
                foreach (var view in shown)
                {
                    int field = fields.IndexOf(view);
                    string value = TextOf(view);
                    text.AppendLine(field >= 0 ? "  field " + (field + 1) + ": " + value : "  " + value);
                }
            }
            var buttons = new List<string>();
            foreach (var pair in new[] { Tuple.Create(-1, "positive"), Tuple.Create(-2, "negative") })
            {
                AlertDialog.DialogButton button;
                if (dialog.Buttons.TryGetValue(pair.Item1, out button))
                    buttons.Add(pair.Item2 + ": " + button.View.Text + (button.View.Enabled ? "" : " (disabled)"));
            }
            if (buttons.Count > 0)
                text.AppendLine("  buttons: " + string.Join(" | ", buttons));
        }
    }
}
