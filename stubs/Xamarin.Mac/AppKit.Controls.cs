// Stand-in for Xamarin.Mac's AppKit controls (the macOS host): buttons, pop-up buttons and their
// menus, text fields, table and scroll views, fonts, colors and string attributes.
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;
using nfloat = System.Runtime.InteropServices.NFloat;

namespace AppKit
{
	public class NSControl : NSView
	{
		public bool Enabled { get; set; } = true;
		public nint Tag { get; set; }
		public event EventHandler Activated;

		// The control's action, sent when it is used.
		internal void SendAction ()
		{
			if (Enabled)
				Activated?.Invoke (this, EventArgs.Empty);
		}
	}

	public enum NSCellImagePosition : ulong
	{
		NoImage = 0,
	}

	public enum NSBezelStyle : ulong
	{
		TexturedRounded = 11,
	}

	public enum NSPopUpArrowPosition : ulong
	{
		NoArrow = 0,
	}

	public enum NSCellStateValue : long
	{
		Off = 0,
		On = 1,
	}

	public class NSButtonCell : NSObject
	{
		public NSCellImagePosition ImagePosition { get; set; }
		public NSBezelStyle BezelStyle { get; set; }
	}

	public class NSPopUpButtonCell : NSButtonCell
	{
		public NSPopUpArrowPosition ArrowPosition { get; set; }
	}

	public class NSButton : NSControl
	{
		public NSCellImagePosition ImagePosition { get; set; }
		public NSAttributedString AttributedTitle { get; set; }

		// The button takes the click: it sends its action, and the click goes no further.
		public override void MouseUp (NSEvent theEvent) => SendAction ();
	}

	// A pop-up (or pull-down) button: its menu opens on the console's menu and pick commands.
	public class NSPopUpButton : NSButton
	{
		NSMenuItem selected;

		public NSPopUpButton (CGRect buttonFrame, bool pullsDown)
		{
			Frame = buttonFrame;
			PullsDown = pullsDown;
		}

		public NSPopUpButtonCell Cell { get; } = new NSPopUpButtonCell ();
		public NSMenu Menu { get; } = new NSMenu ();
		internal bool PullsDown { get; }

		// A pop-up always shows one of its items, the first unless another was chosen.
		public NSMenuItem SelectedItem {
			get {
				var items = Menu.Items;
				if (selected != null && Array.IndexOf (items, selected) >= 0)
					return selected;
				return PullsDown || items.Length == 0 ? null : items [0];
			}
		}

		public nint IndexOfSelectedItem => Array.IndexOf (Menu.Items, SelectedItem);

		public NSMenuItem [] Items () => Menu.Items;
		public void AddItem (string title) => Menu.AddItem (new NSMenuItem (title));
		public void RemoveAllItems () => Menu.RemoveAllItems ();
		public void SelectItem (nint index) => selected = index >= 0 && index < Menu.Items.Length ? Menu.Items [index] : null;

		public override void MouseUp (NSEvent theEvent)
		{
		}

		// The user chooses an item: its handler runs, or else the pop-up's action.
		internal void Choose (NSMenuItem item)
		{
			if (Array.IndexOf (Menu.Items, item) >= 0)
				selected = item;
			if (Enabled && !item.Activate ())
				SendAction ();
		}
	}

	public class NSMenu : NSObject
	{
		readonly List<NSMenuItem> items = new List<NSMenuItem> ();

		public NSMenuItem [] Items => items.ToArray ();

		public void AddItem (NSMenuItem newItem) => items.Add (newItem);
		public void InsertItem (NSMenuItem newItem, nint index) => items.Insert ((int) index, newItem);
		public void RemoveAllItems () => items.Clear ();
	}

	public class NSMenuItem : NSObject
	{
		public NSMenuItem (string title)
		{
			Title = title;
		}

		public NSMenuItem (string title, EventHandler handler) : this (title)
		{
			Activated += handler;
		}

		public event EventHandler Activated;
		public string Title { get; set; }
		public nint Tag { get; set; }
		public NSCellStateValue State { get; set; }
		public NSMenu Submenu { get; set; }
		public NSAttributedString AttributedTitle { get; set; }

		internal bool Activate ()
		{
			if (Activated == null)
				return false;
			Activated (this, EventArgs.Empty);
			return true;
		}
	}

	public class NSTextField : NSControl
	{
		public NSColor TextColor { get; set; }
		public NSFont Font { get; set; }
	}

	public enum NSTableViewStyle : long
	{
		Plain = 4,
	}

	public enum NSTableViewSelectionHighlightStyle : long
	{
		None = -1,
	}

	public enum NSTableViewRowSizeStyle : long
	{
		Custom = 0,
	}

	public enum NSTableViewColumnAutoresizingStyle : ulong
	{
		Uniform = 1,
	}

	// One column filling the table: the rows are its subviews.
	public class NSTableView : NSControl
	{
		public NSTableViewStyle Style { get; set; }
		public NSTableViewSelectionHighlightStyle SelectionHighlightStyle { get; set; }
		public CGSize IntercellSpacing { get; set; }
		public NSTableViewRowSizeStyle RowSizeStyle { get; set; }
		public NSTableViewColumnAutoresizingStyle ColumnAutoresizingStyle { get; set; }
		public NSColor BackgroundColor { get; set; }

		/// <summary>
		/// Does nothing in this stub; in AppKit it widens or narrows the last column so that the
		/// columns fill the table's width.
		/// </summary>
		public void SizeLastColumnToFit ()
		{
		}
	}

	public struct NSEdgeInsets
	{
		public nfloat Top, Left, Bottom, Right;

		public NSEdgeInsets (nfloat top, nfloat left, nfloat bottom, nfloat right)
		{
			Top = top;
			Left = left;
			Bottom = bottom;
			Right = right;
		}
	}

	public class NSScrollView : NSView
	{
		public bool AutomaticallyAdjustsContentInsets { get; set; } = true;
		public NSEdgeInsets ContentInsets { get; set; }
		public NSColor BackgroundColor { get; set; }
	}

	public class NSFont : NSObject
	{
		readonly string name;
		readonly nfloat size;

		NSFont (string name, nfloat size)
		{
			this.name = name;
			this.size = size;
		}

		// No family name, no font.
		public static NSFont FromFontName (string fontName, nfloat fontSize) => string.IsNullOrEmpty (fontName) ? null : new NSFont (fontName, fontSize);
		public static NSFont SystemFontOfSize (nfloat fontSize) => new NSFont (".AppleSystemUIFont", fontSize);
	}

	public class NSColor : NSObject
	{
		readonly nfloat red, green, blue, alpha;

		NSColor (nfloat red, nfloat green, nfloat blue, nfloat alpha)
		{
			this.red = red;
			this.green = green;
			this.blue = blue;
			this.alpha = alpha;
		}

		public static NSColor Clear { get; } = new NSColor (0, 0, 0, 0);

		public static NSColor FromRgba (nfloat red, nfloat green, nfloat blue, nfloat alpha) => new NSColor (red, green, blue, alpha);
	}

	public static class NSStringAttributeKey
	{
		public static NSString ForegroundColor { get; } = new NSString ("NSColor");
		public static NSString Font { get; } = new NSString ("NSFont");
	}
}
