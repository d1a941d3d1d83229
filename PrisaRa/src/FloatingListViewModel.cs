/*
 * Provides the data behind the floating selection list. SelectableItem is one row: its colours and
 * font size are worked out from Selected and Enabled, and its setters announce those derived
 * values when they change. FloatingListViewModel.ShowContent stores the callbacks, marks the
 * selected row by Id and raises OnShowContent with the list's rectangle. OnSelected and
 * OnCancelClicked both end in HideContent, which clears the list and raises OnHideContent.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace PrisaRa
{
	public class FloatingListEventArgs : EventArgs
	{
		public List<SelectableItem> to_show;
		public SelectableItem selected;
		public Action<SelectableItem> onSelected_Action;
		public Action onSelectionCancelled_Action;

		public FloatingListEventArgs( List<SelectableItem> to_show, SelectableItem selected, Action<SelectableItem> onSelected_Action, Action OnSelectionCancelled_Action)
		{
			this.to_show = to_show;
			this.selected = selected;
			this.onSelected_Action = onSelected_Action;
			this.onSelectionCancelled_Action = OnSelectionCancelled_Action;

		}
	}

	public class SelectableItem : BaseViewModel
	{
		/// <summary>
		/// These colours and sizes are static, so a change affects every item the next time its
		/// derived properties are read.
		/// </summary>
		public static Color SelectedBackgroundColor = Color.Orange;
		public static Color DisabledBackgroundColor = Color.LightGray;
		public static Color DefaultBackgroundColor = Color.Transparent;

		public static Color SelectedTextColor  = Color.Black;
		public static Color DisabledTextColor = Color.Gray;
		public static Color DefaultTextColor  = Color.Black;

		public static float DefaultFontSize = 14;
		public static float SelectedFontSize = 16;

		private string _name;
		private bool _selected;
		private bool _enabled;

		public int Id { get; set; }

		public string Name
		{ 
			get {  return _name; } 
			set {  SetValue (ref _name, value); }
		}

		public bool Selected
		{ 
			get {  return _selected; } 
			set 
			{  
				// The derived properties have no setters, so their changes are announced here, and
				// only when the value actually changes.
				if( value != _selected)
				{
					SetValue (ref _selected, value);

					OnPropertyChanged( "TextColor");
					OnPropertyChanged( "BackgroundColor");
					OnPropertyChanged( "FontSize");
				}
			} 
		}

		public bool Enabled
		{ 
			get {  return _enabled; } 
			set 
			{  
				if( value != _enabled)
				{
					SetValue (ref _enabled, value);

					OnPropertyChanged( "TextColor");
					OnPropertyChanged( "BackgroundColor");
					OnPropertyChanged( "FontSize");
				}
			} 
		}

		public SelectableItem()
		{
			Selected = false;
			Enabled = true;
		}
		public SelectableItem( int _id, string _name)
		{
			Id = _id;
			Name = _name;
			Selected = false;
			Enabled = true;
		}
		/// <summary>
		/// Copies the four values into a separate item, so later selection changes to one do not
		/// touch the other.
		/// </summary>
		public SelectableItem( SelectableItem src)
		{
			Id = src.Id;
			Name = src.Name;
			Selected = src.Selected;
			Enabled = src.Enabled;
		}

		public Color BackgroundColor
		{
			get
			{
				// Disabled wins over selected: an item with Enabled false and Selected true still
				// gets DisabledBackgroundColor.
				if( Enabled)
				{
					if( Selected)
						return SelectedBackgroundColor;
					else
						return DefaultBackgroundColor;
				}
				else
				{
					return DisabledBackgroundColor;
				}
			}
		
		}
		public Color TextColor
		{
			get
			{
				if( Enabled)
				{
					if( Selected)
						return SelectedTextColor;
					else
						return DefaultTextColor;
				}
				else
				{
					return DisabledTextColor;
				}
			}
		}
		public float FontSize
		{
			get
			{
				// Depends only on Selected, so a disabled selected item still uses the larger
				// size.
				if( Selected)
					return SelectedFontSize;
				else
					return DefaultFontSize;
			}
		}


	}

	public class FloatingListViewModel : BaseViewModel
	{
		private List<SelectableItem> _items;
		private double _rowHeight;
		public event EventHandler<Rectangle> OnShowContent;
		public event EventHandler OnHideContent;
		private Action<SelectableItem> OnSelected_Action;
		private Action OnSelectionCancelled_Action;
		public Command TapCommand;

		public List<SelectableItem> ItemList
		{ 
			get {  return _items; } 
			set {  SetValue (ref _items, value); }
		}
		public double RowHeight
		{ 
			get {  return _rowHeight; } 
			set {  SetValue (ref _rowHeight, value); }
		}
		public bool NotifyAlways { get; set; }


		public FloatingListViewModel ()
		{
			ItemList = null;
			RowHeight = 30;
			OnSelected_Action = null;
			NotifyAlways = false;

			// Hides the list without running the cancel callback, unlike OnCancelClicked.
			TapCommand = new Command( () => HideContent());
		}

		public void ShowContent( List<SelectableItem> to_show, SelectableItem selected, Action<SelectableItem> onSelected_Action, Action onSelectionCancelled_Action,
								double x, double y, double w , double h)
		{
			// A null list returns early, before any callbacks are stored or any event is raised.
			if( to_show == null)
				return;
			
			// The list's height is the row height times the number of rows: 5 rows at 30 gives
			// 150.
			double height = h * to_show.Count;
			Rectangle new_rect = new Rectangle (x, y, w, height);

			OnSelected_Action = onSelected_Action;
			OnSelectionCancelled_Action = onSelectionCancelled_Action;

			RowHeight = h;

			ItemList = to_show;

			for( int i=0;i<ItemList.Count;i++)
			{
				SelectableItem item = ItemList [i];
				// Items are matched by Id, not by reference, and are changed in place. A null
				// selected clears every mark.
				if( selected != null && item.Id == selected.Id)
				{
					item.Selected = true;
				}
				else
				{
					item.Selected = false;
				}
			}

			if( OnShowContent != null) 
				OnShowContent( this, new_rect);
		}
		public void OnSelected( ItemTappedEventArgs e)
		{
			int prev_id = -1;

			SelectableItem item = null;
			// A tap on anything that is not a SelectableItem, or on a disabled item, is ignored
			// and the list stays open.
			if( e.Item is SelectableItem)
				item = (SelectableItem) e.Item;

			if( item == null) 
				return;

			if( item.Enabled == false)
				return;

			// Uses the ItemList set by ShowContent, which HideContent resets to null.
			foreach( SelectableItem i in ItemList)
			{
				if( i.Selected)
				{
					prev_id = i.Id;
					i.Selected = false;
				}
			}
			item.Selected = true;

			if( NotifyAlways)
			{
				if( OnSelected_Action != null)
					OnSelected_Action ( item);
			}
			else
			{
				// With NotifyAlways false, tapping the row that was already selected closes the
				// list without calling the callback.
				if( item.Id != prev_id)
				{
					if( OnSelected_Action != null)
						OnSelected_Action ( item);
				}
			}

			HideContent ();
		}
		public void OnCancelClicked()
		{
			// The list is hidden before the cancel callback runs.
			HideContent();

			if( OnSelectionCancelled_Action != null)
				OnSelectionCancelled_Action ();
		}
		public void HideContent()
		{
			ItemList = null;

			if( OnHideContent != null) 
				OnHideContent(this, EventArgs.Empty);
		}
	}
}
