// Stand-in for the Mac's screen and mouse as the Forms back end drives them: a console. "show" prints
// the page in the window: each named element (x:Name or field name; unnamed ones of note as Type#n,
// prefixed in list rows by LIST[row].) with its type, text, value, enabled and visible state, and the
// items of pop-up menus. click NAME [right], type NAME TEXT, pick NAME INDEX and menu NAME ITEM act on them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AppKit;
using CoreGraphics;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.MacOS
{
	class ConsoleScreen
	{
		static readonly string [] valueProperties = { "Value", "SelectedIndex", "IsToggled", "IsChecked", "Progress", "IsRunning", "CurrState" };

		readonly NSWindow window;
		Page page;

		class Entry
		{
			public string Name;
			public VisualElement Element;
			public NSView View;
		}

		public ConsoleScreen (NSWindow window)
		{
			this.window = window;
			window.DidResize += (s, e) => LayoutPage ();
			if (NSApplication.SharedApplication != null)
				NSApplication.SharedApplication.Screen = Execute;
		}

		public void SetPage (Page newPage)
		{
			if (newPage == page)
				return;
			if (page != null) {
				((IPageController) page).SendDisappearing ();
				Platform.Remove (page);
			}
			page = newPage;
			window.ContentView = Platform.CreateRenderer (page).NativeView;
			LayoutPage ();
			((IPageController) page).SendAppearing ();
		}

		void LayoutPage () => page?.Layout (new Rectangle (0, 0, (double) window.Frame.Width, (double) window.Frame.Height));

		bool Execute (string line)
		{
			var words = line.Split (new [] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			string command = words [0], name = words.Length > 1 ? words [1] : null, rest = words.Length > 2 ? words [2] : null;
			if (command == "show") {
				Show ();
				return true;
			}
			if (name == null || !new [] { "click", "type", "pick", "menu" }.Contains (command))
				return false;
			var entries = Entries ();
			var entry = entries.FirstOrDefault (x => x.Name == name) ?? entries.FirstOrDefault (x => string.Equals (x.Name, name, StringComparison.OrdinalIgnoreCase));
			if (entry == null)
				Console.WriteLine ($"no element {name} on the page (show lists them)");
			else if (!entry.Element.IsVisible || !entry.Element.IsEnabled)
				Console.WriteLine ($"{entry.Name} is {(entry.Element.IsVisible ? "disabled" : "hidden")}");
			else if (command == "click")
				Click (entry, rest == "right");
			else if (command == "type")
				Type (entry, rest ?? "");
			else if (command == "pick")
				Pick (entry, rest);
			else
				ChooseMenuItem (entry, rest ?? "");
			return true;
		}

		void Show ()
		{
			string title = string.IsNullOrEmpty (page?.Title) ? "" : $" \"{page.Title}\"";
			Console.WriteLine ($"== {window.Title} ({window.Frame.Width} x {window.Frame.Height}): {page?.GetType ().Name}{title}{(page?.IsVisible == false ? "  hidden" : "")}");
			foreach (var entry in Entries ()) {
				var e = entry.Element;
				string text = TextOf (e), value = valueProperties.Select (p => Property (e, p)).Where (p => p != null).Select (p => $"  {p.Name}={p.GetValue (e)}").FirstOrDefault ();
				Console.WriteLine ($"  {entry.Name}  {e.GetType ().Name}{(text == null ? "" : $"  \"{text}\"")}{value}{(e.IsEnabled ? "" : "  disabled")}{(e.IsVisible ? "" : "  hidden")}");
				var popup = PopUp (entry.View);
				if (popup != null && e.IsVisible)
					PrintMenu (popup.Menu, "", popup.PullsDown ? null : popup.SelectedItem);
			}
		}

		static void PrintMenu (NSMenu menu, string path, NSMenuItem selected)
		{
			var items = menu.Items;
			for (int i = 0; i < items.Length; i++) {
				var item = items [i];
				string marks = (item.State == NSCellStateValue.On ? "  checked" : "") + (item == selected ? "  selected" : "") + (item.Submenu != null ? "  >" : "");
				Console.WriteLine ($"      [{path}{i}] \"{item.Title}\"{marks}");
				if (item.Submenu != null)
					PrintMenu (item.Submenu, path + i + ".", null);
			}
		}

		// The elements on the page, top down; the names come from the fields of the pages and XAML
		// views shown.
		List<Entry> Entries ()
		{
			var names = new Dictionary<Element, string> ();
			foreach (var r in Views (window.ContentView).OfType<IVisualElementRenderer> ().Where (r => r.Element is Page || r.Element?.GetType ().GetMethod ("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic) != null))
				for (var t = r.Element.GetType (); t != null && t.Assembly != typeof (Element).Assembly; t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (typeof (VisualElement).IsAssignableFrom (f.FieldType) && f.GetValue (r.Element) is VisualElement e && e != r.Element && !names.ContainsKey (e))
							names [e] = f.Name.StartsWith ("<") ? f.Name.Substring (1, f.Name.IndexOf ('>') - 1) : f.Name;

			var list = new List<Entry> ();
			var counts = new Dictionary<string, int> ();
			string Unique (string name)
			{
				counts [name] = counts.TryGetValue (name, out int n) ? n + 1 : 1;
				return n == 0 ? name : name + "#" + (n + 1);
			}
			// prefix: the row an unnamed element lies in; rowName: the name of the row's own view.
			void Visit (NSView view, string prefix, string rowName, string listName)
			{
				if (view is IVisualElementRenderer r && r.Element != null) {
					var e = r.Element;
					string name = rowName ?? (names.TryGetValue (e, out var field) ? prefix + field : null);
					if (name == null && Notable (r)) {
						string key = prefix + e.GetType ().Name;
						counts [key] = counts.TryGetValue (key, out int n) ? n + 1 : 1;
						name = key + "#" + counts [key];
					}
					if (name != null)
						list.Add (new Entry { Name = rowName ?? Unique (name), Element = e, View = view });
					if (!e.IsVisible)
						return;
					if (e is ListView)
						listName = name ?? "ListView";
					if (rowName != null)
						prefix = rowName + ".";
					rowName = null;
				}
				if (view is CellView row)
					rowName = $"{listName}[{Array.IndexOf (row.Superview.Subviews, row)}]";
				foreach (var sub in view.Subviews)
					Visit (sub, prefix, rowName, listName);
			}
			Visit (window.ContentView, "", null, null);
			return list;
		}

		static IEnumerable<NSView> Views (NSView view) => view == null ? Enumerable.Empty<NSView> () : new [] { view }.Concat (view.Subviews.SelectMany (Views));

		static bool Notable (IVisualElementRenderer r) => r.GetType () != typeof (VisualElementRenderer<VisualElement>) || r.Element is InputView
			|| !string.IsNullOrEmpty (TextOf (r.Element)) || r.Element is View v && v.GestureRecognizers.Count > 0;

		static PropertyInfo Property (object o, string name) => o.GetType ().GetProperties ().FirstOrDefault (p => p.Name == name && p.GetIndexParameters ().Length == 0);

		static string TextOf (VisualElement e)
		{
			var p = Property (e, "Text");
			string text = p?.PropertyType == typeof (string) ? (string) p.GetValue (e) : null;
			return text ?? (e as Label)?.FormattedText?.ToString ();
		}

		static NSPopUpButton PopUp (NSView view) => view as NSPopUpButton ?? view.Subviews.OfType<NSPopUpButton> ().FirstOrDefault ();

		// The mouse goes over the element's middle, lets go there and leaves: the view hit takes the
		// click (or passes it up), then the element's click recognizers under the point and the tap
		// gestures on the way up have it.
		void Click (Entry entry, bool right)
		{
			var target = entry.View;
			var middle = new CGPoint (target.Frame.Width / 2, target.Frame.Height / 2);
			var hit = target.HitTest (middle) ?? target;
			var p = target.ConvertPointToView (middle, null);
			var ev = new NSEvent (new CGPoint (p.X, window.Frame.Height - p.Y), 0);
			var chain = new List<NSView> ();
			for (var v = hit; v != null; v = v == target ? null : v.Superview)
				chain.Add (v);
			var owners = chain.SelectMany (v => v.TrackingAreas).Select (a => a.Owner as NSView).Where (o => o != null).Distinct ().ToList ();
			owners.ForEach (o => o.MouseEntered (ev));
			if (right) {
				hit.RightMouseUp (ev);
			} else {
				hit.MouseUp (ev);
				foreach (var v in Views (target).Where (v => v.HitTest (target.ConvertPointToView (middle, v)) != null))
					foreach (var gr in v.GestureRecognizers.OfType<NSClickGestureRecognizer> ()) {
						var at = target.ConvertPointToView (middle, v);
						gr.Send (NSGestureRecognizerState.Began, at);
						gr.Send (NSGestureRecognizerState.Ended, at);
					}
				foreach (var r in chain.OfType<IVisualElementRenderer> ())
					foreach (var tap in (r.Element as View)?.GestureRecognizers.OfType<TapGestureRecognizer> ().ToList () ?? new List<TapGestureRecognizer> ())
						tap.SendTapped ((View) r.Element);
			}
			owners.ForEach (o => o.MouseExited (ev));
		}

		static void Type (Entry entry, string text)
		{
			if (!(entry.Element is InputView input) || input.IsReadOnly) {
				Console.WriteLine ($"{entry.Name} takes no typing");
				return;
			}
			input.Text = text;
			(input as IEntryController)?.SendCompleted ();
		}

		static void Pick (Entry entry, string arg)
		{
			var popup = PopUp (entry.View);
			var rows = (entry.Element as ITemplatedItemsView<Cell>)?.TemplatedItems;
			int count = popup?.Items ().Length ?? rows?.Count ?? 0;
			if (popup == null && rows == null)
				Console.WriteLine ($"{entry.Name} has nothing to pick");
			else if (!int.TryParse (arg, out int index) || index < 0 || index >= count)
				Console.WriteLine ($"pick {entry.Name} INDEX: an index from 0 to {count - 1}");
			else if (popup != null)
				popup.Choose (popup.Items () [index]);
			else
				((ListView) entry.Element).NotifyRowTapped (index, rows [index]);
		}

		static void ChooseMenuItem (Entry entry, string path)
		{
			var popup = PopUp (entry.View);
			var item = popup == null ? null : FindItem (popup.Menu, path) ?? FindTitle (popup.Menu, path);
			if (item == null)
				Console.WriteLine ($"no menu item {path} in {entry.Name}");
			else if (item.Submenu != null)
				Console.WriteLine ($"{path} opens a submenu: name one of its items");
			else
				popup.Choose (item);
		}

		// An index path such as 2 or 2.1.
		static NSMenuItem FindItem (NSMenu menu, string path)
		{
			NSMenuItem item = null;
			foreach (var part in path.Split ('.')) {
				if (menu == null || !int.TryParse (part, out int i) || i < 0 || i >= menu.Items.Length)
					return null;
				item = menu.Items [i];
				menu = item.Submenu;
			}
			return item;
		}

		static NSMenuItem FindTitle (NSMenu menu, string title)
		{
			foreach (var item in menu.Items) {
				var found = string.Equals (item.Title, title, StringComparison.OrdinalIgnoreCase) ? item : item.Submenu == null ? null : FindTitle (item.Submenu, title);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
