// Stand-in for Xamarin.Forms.Platform.macOS's renderers of views, buttons, labels, pickers, list
// views and view cells, and its color conversion (the Forms back end of the macOS host).
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using AppKit;
using CoreGraphics;
using Xamarin.Forms.Internals;
using nfloat = System.Runtime.InteropServices.NFloat;

namespace Xamarin.Forms.Platform.MacOS
{
	public class ViewRenderer : ViewRenderer<View, NSView>
	{
	}

	public class ButtonRenderer : ViewRenderer<Button, NSButton>
	{
		protected override void OnElementChanged (ElementChangedEventArgs<Button> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null) {
				var button = new NSButton ();
				button.Activated += (s, a) => ((IButtonController) Element)?.SendClicked ();
				SetNativeControl (button);
			}
			// Only the enabled state reaches the button here, where the real renderer also sets
			// its title, font and colors.
			Control.Enabled = Element.IsEnabled;
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == VisualElement.IsEnabledProperty.PropertyName)
				Control.Enabled = Element.IsEnabled;
		}
	}

	public class LabelRenderer : ViewRenderer<Label, NSTextField>
	{
		protected override void OnElementChanged (ElementChangedEventArgs<Label> e)
		{
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl (new NSTextField { Enabled = false });
			// Only the text color reaches the text field here, where the real renderer also sets
			// the label's text, font and alignment.
			Control.TextColor = Element.TextColor.ToNSColor ();
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == Label.TextColorProperty.PropertyName)
				Control.TextColor = Element.TextColor.ToNSColor ();
		}
	}

	// The picker is a pop-up button of its items; choosing one selects it.
	public class PickerRenderer : ViewRenderer<Picker, NSPopUpButton>
	{
		protected override void OnElementChanged (ElementChangedEventArgs<Picker> e)
		{
			if (e.OldElement != null)
				((INotifyCollectionChanged) e.OldElement.Items).CollectionChanged -= ItemsChanged;
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null) {
				var popup = new NSPopUpButton (CGRect.Empty, false);
				popup.Activated += (s, a) => Element.SelectedIndex = (int) Control.IndexOfSelectedItem;
				SetNativeControl (popup);
			}
			((INotifyCollectionChanged) e.NewElement.Items).CollectionChanged += ItemsChanged;
			UpdateItems ();
		}

		void ItemsChanged (object sender, NotifyCollectionChangedEventArgs e) => UpdateItems ();

		void UpdateItems ()
		{
			Control.RemoveAllItems ();
			foreach (var item in Element.Items)
				Control.AddItem (item ?? "");
			Control.SelectItem (Element.SelectedIndex);
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == Picker.SelectedIndexProperty.PropertyName)
				Control.SelectItem (Element.SelectedIndex);
		}
	}

	// The list is a scroll view holding a table whose rows are the cells of its items.
	public class ListViewRenderer : ViewRenderer<ListView, NSView>
	{
		NSTableView table;

		static ITemplatedItemsList<Cell> Rows (ListView view) => ((ITemplatedItemsView<Cell>) view).TemplatedItems;

		protected override void OnElementChanged (ElementChangedEventArgs<ListView> e)
		{
			if (e.OldElement != null)
				Rows (e.OldElement).CollectionChanged -= RowsChanged;
			base.OnElementChanged (e);
			if (e.NewElement == null)
				return;
			if (Control == null) {
				table = new NSTableView ();
				var scroller = new NSScrollView ();
				scroller.AddSubview (table);
				SetNativeControl (scroller);
			}
			Rows (e.NewElement).CollectionChanged += RowsChanged;
			Reload ();
		}

		void RowsChanged (object sender, NotifyCollectionChangedEventArgs e) => Reload ();

		/// <summary>
		/// Every row view is rebuilt on each change and laid out by hand here, where the real
		/// renderer gives the table a data source that makes its rows on demand.
		/// </summary>
		void Reload ()
		{
			foreach (var row in table.Subviews) {
				Platform.Remove ((row as CellView)?.View);
				row.RemoveFromSuperview ();
			}
			foreach (var cell in Rows (Element)) {
				var renderer = Registrar.Registered.GetHandlerForObject<CellRenderer> (cell) ?? new ViewCellRenderer ();
				table.AddSubview (renderer.GetCell (cell, null, table));
			}
			LayoutRows ();
		}

		void LayoutRows ()
		{
			nfloat y = 0, width = Frame.Width;
			foreach (var row in table.Subviews) {
				var cell = (row as CellView)?.Cell;
				double height = cell?.Height > 0 ? cell.Height : Element.RowHeight > 0 ? Element.RowHeight : 44;
				row.Frame = new CGRect (0, y, width, (nfloat) height);
				(row as CellView)?.View?.Layout (new Rectangle (0, 0, (double) width, height));
				y += (nfloat) height;
			}
			table.Frame = new CGRect (0, 0, width, y);
		}

		public override void SetFrameSize (CGSize newSize)
		{
			base.SetFrameSize (newSize);
			if (table != null && Element != null)
				LayoutRows ();
		}
	}

	public class CellRenderer : IRegisterable
	{
		public virtual NSView GetCell (Cell item, NSView reusableView, NSTableView tv) => new CellView (item);
	}

	public class ViewCellRenderer : CellRenderer
	{
		public override NSView GetCell (Cell item, NSView reusableView, NSTableView tv)
		{
			var row = new CellView (item);
			if (row.View != null)
				row.AddSubview (Platform.CreateRenderer (row.View).NativeView);
			return row;
		}
	}

	// A row of a table, showing its cell.
	class CellView : NSView
	{
		public CellView (Cell cell)
		{
			Cell = cell;
		}

		public Cell Cell { get; }
		public View View => (Cell as ViewCell)?.View;
	}

	public static class ColorExtensions
	{
		public static NSColor ToNSColor (this Color color) => color.IsDefault
			? NSColor.FromRgba (0, 0, 0, 1)
			: NSColor.FromRgba ((nfloat) color.R, (nfloat) color.G, (nfloat) color.B, (nfloat) color.A);
	}
}
