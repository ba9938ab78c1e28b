// Stand-in for the phone's display: writes what a screen shows as text lines, and finds its elements by name or text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace Melretix.Host
{
    /// <summary>
    /// One screen (a page or popup): its elements' x:Name names (the fields XamlC generates) and its
    /// visible elements in order, printed one a line as "[name] Kind (flags): text".
    /// </summary>
    sealed class ScreenPrinter
    {
        readonly Page page;
        readonly Dictionary<object, string> names = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
        readonly StringBuilder sb = new StringBuilder();

        public ScreenPrinter(Page page)
        {
            this.page = page;
            AddNames(page);
        }

        public static IEnumerable<Element> Children(Element e)
        {
            // Only these containers are walked. Anything a real screen shows inside other views,
            // such as ListView cells, is not reached by Find or AddNames; ListView rows appear
            // only through PrintList.
            var content = (e as ContentPage)?.Content ?? (e as ContentView)?.Content ?? (e as ScrollView)?.Content;
            if (content != null)
            {
                return new Element[] { content };
            }
            return (e as Layout)?.Children ?? Enumerable.Empty<Element>();
        }

        /// <summary>The visible elements in screen order (hidden ones and what they hold are skipped).</summary>
        public IEnumerable<Element> Visible() => page.ToolbarItems.Cast<Element>().Concat(Visible(page));

        /// <summary>
        /// Only IsVisible hides an element here. One with zero opacity, zero size or outside its
        /// parent's bounds is still listed, although a real screen would not show it.
        /// </summary>
        static IEnumerable<Element> Visible(Element e)
        {
            if (e is VisualElement v && !v.IsVisible)
            {
                yield break;
            }
            yield return e;
            foreach (var c in Children(e))
            {
                foreach (var d in Visible(c))
                {
                    yield return d;
                }
            }
        }

        /// <summary>The element with this x:Name, else the visible one showing this text (or image file).</summary>
        public Element Find(string name)
        {
            foreach (var pair in names)
            {
                if (pair.Value == name)
                {
                    return (Element)pair.Key;
                }
            }
            return Visible().FirstOrDefault(e => Text(e) == name)
                ?? Visible().FirstOrDefault(e => e is Image im && Source(im.Source) == name);
        }

        public string Name(Element e) => names.TryGetValue(e, out var n) ? n : null;

        public static bool IsShown(Element e)
        {
            for (; e != null; e = e.Parent)
            {
                if (e is VisualElement v && !v.IsVisible)
                {
                    return false;
                }
            }
            return true;
        }

        public static TapGestureRecognizer TapOf(Element e)
        {
            return (e as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
        }

        public string Print(string title)
        {
            sb.Append("== ").Append(title).Append(" ==\n");
            foreach (var e in Visible())
            {
                PrintElement(e);
            }
            return sb.ToString();
        }

        // Fields of app-defined classes that hold elements: the x:Name fields XamlC generates, and
        // the ones pages built in code keep.
        void AddNames(Element root)
        {
            for (var t = root.GetType(); t != null && t.Assembly != typeof(Element).Assembly; t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Element).IsAssignableFrom(f.FieldType) && f.GetValue(root) is Element e && !names.ContainsKey(e))
                    {
                        var n = f.Name;
                        names[e] = n.StartsWith("<") ? n.Substring(1, n.IndexOf('>') - 1) : n;
                    }
                }
            }
            foreach (var c in Children(root))
            {
                AddNames(c);
            }
        }

        static string Text(Element e)
        {
            switch (e)
            {
                case Label l:
                    return l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text;
                case Button b:
                    return b.Text;
                case MenuItem m:
                    return m.Text;
                case InputView i:
                    return (i as Entry)?.Text ?? (i as Editor)?.Text;
                default:
                    return null;
            }
        }

        static string Source(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource f:
                    return f.File;
                case UriImageSource u:
                    return u.Uri?.ToString();
                case null:
                    return "";
                default:
                    return "(image data)";
            }
        }

        void Line(Element e, string kind, string text, bool input = false)
        {
            var name = Name(e);
            if (name != null)
            {
                sb.Append('[').Append(name).Append("] ");
            }
            sb.Append(kind);
            if (TapOf(e) != null)
            {
                sb.Append(" (tap)");
            }
            if (input && e is VisualElement v && !v.IsEnabled)
            {
                sb.Append(" (disabled)");
            }
            if (text != null)
            {
                var lines = text.Replace("\r", "").Split('\n');
                sb.Append(':').Append(lines[0].Length > 0 ? " " : "").Append(lines[0]).Append('\n');
                foreach (var l in lines.Skip(1))
                {
                    sb.Append("    ").Append(l).Append('\n');
                }
            }
            else
            {
                sb.Append('\n');
            }
        }

        void Item(int i, string text, bool selected)
        {
            sb.Append("  ").Append(i).Append(": ").Append(text.Replace("\r", "").Replace("\n", " / "));
            sb.Append(selected ? " (selected)\n" : "\n");
        }

        void PrintElement(Element e)
        {
            switch (e)
            {
                case Label l:
                    Line(l, "Label", Text(l) ?? "");
                    break;
                case Entry en:
                    PrintInput(en, "Entry", en.Text, en.Placeholder, en.IsPassword);
                    break;
                case Editor ed:
                    PrintInput(ed, "Editor", ed.Text, ed.Placeholder, false);
                    break;
                case Button b:
                    Line(b, "Button", b.Text ?? "", true);
                    break;
                case ImageButton ib:
                    Line(ib, "ImageButton", Source(ib.Source), true);
                    break;
                case Image im:
                    Line(im, "Image", Source(im.Source));
                    break;
                case Switch sw:
                    Line(sw, "Switch", sw.IsToggled ? "on" : "off", true);
                    break;
                case CheckBox cb:
                    Line(cb, "CheckBox", cb.IsChecked ? "on" : "off", true);
                    break;
                case DatePicker dp:
                    // The date is always written yyyy-MM-dd, whatever the picker's Format is; on
                    // Android, Format decides what the picker shows.
                    Line(dp, "DatePicker", dp.Date.ToString("yyyy-MM-dd"), true);
                    break;
                case TimePicker tp:
                    // The time is likewise written as hh:mm regardless of Format, and hh here is
                    // the TimeSpan's hours, 00 to 23.
                    Line(tp, "TimePicker", tp.Time.ToString(@"hh\:mm"), true);
                    break;
                case Picker p:
                    Line(p, "Picker", p.Title ?? "", true);
                    for (int i = 0; i < p.Items.Count; i++)
                    {
                        Item(i, p.Items[i], i == p.SelectedIndex);
                    }
                    break;
                case ListView lv:
                    PrintList(lv);
                    break;
                case RadDataGrid g:
                    PrintGrid(g);
                    break;
                case ActivityIndicator a:
                    if (a.IsRunning)
                    {
                        Line(a, "Busy", null);
                    }
                    break;
                case ToolbarItem t:
                    Line(t, "Toolbar", t.Text ?? "");
                    break;
                default:
                    if (TapOf(e) != null && e != page)
                    {
                        Line(e, "Area", null);
                    }
                    break;
            }
        }

        void PrintInput(InputView v, string kind, string text, string placeholder, bool password)
        {
            kind += password ? " (password)" : "";
            if (string.IsNullOrEmpty(text))
            {
                Line(v, kind + " (placeholder)", placeholder ?? "", true);
            }
            else
            {
                Line(v, kind, text, true);
            }
        }

        void PrintList(ListView lv)
        {
            Line(lv, "List", "");
            // Every templated cell is printed, not just the rows a real screen would have room
            // for.
            var cells = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
            for (int i = 0; i < cells.Count; i++)
            {
                var cell = cells[i];
                Item(i, CellText(cell), cell.BindingContext != null && Equals(cell.BindingContext, lv.SelectedItem));
            }
        }

        static string CellText(Cell cell)
        {
            var texts = new List<string>();
            if (cell is TextCell tc)
            {
                texts.Add(tc.Text);
                texts.Add(tc.Detail);
            }
            else if (cell is ViewCell vc && vc.View != null)
            {
                texts.AddRange(Visible(vc.View).Select(Text));
            }
            texts.RemoveAll(string.IsNullOrEmpty);
            return texts.Count > 0 ? string.Join(" | ", texts) : cell.BindingContext?.ToString() ?? "";
        }

        void PrintGrid(RadDataGrid g)
        {
            var columns = g.Columns.Where(c => c.IsVisible).ToList();
            Line(g, "Grid", string.Join(" | ", columns.Select(c => c.HeaderText)));
            int i = 0;
            // Items are printed in ItemsSource order and unfiltered, so any sorting, grouping or
            // filtering the RadDataGrid would apply on screen is not shown. No row is ever marked
            // selected.
            foreach (var item in g.ItemsSource as IEnumerable ?? new object[0])
            {
                var values = columns.Select(c => ColumnValue(c, item));
                Item(i++, string.Join(" | ", values), false);
            }
        }

        static string ColumnValue(DataGridColumn column, object item)
        {
            var name = column.PropertyName;
            var value = name == null ? null : item.GetType().GetProperty(name)?.GetValue(item);
            return value?.ToString() ?? "";
        }
    }
}
