/*
 * Acts as an overlay layout that places the FloatingList at a rectangle sent by the view model's
 * OnShowContent event and removes it again on OnHideContent. Taps outside the list and taps on
 * items are passed to the view model, which decides the selection and then raises the hide event.
 * After the list is shown, a background task finds the selected item and scrolls to it on the main
 * thread.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace PrisaRa
{
	public partial class FloatingListView : RelativeLayout
	{
		private const string TAG = "FloatingListView";

		public FloatingListViewModel ViewModel
		{ 
			get{ return BindingContext as FloatingListViewModel; }
			set{ BindingContext = value; }
		}

		public FloatingListView(FloatingListViewModel model)
		{
			InitializeComponent();

			// The view model must be assigned before subscribing, because the handlers are
			// attached through the ViewModel getter. The view then starts hidden.
			ViewModel = model;
			ViewModel.OnShowContent += this.OnShowContent;
			ViewModel.OnHideContent += this.OnHideContent;
		
			IsVisible = false;
			HideContent();
		}

		private void OnShowContent( object sender, Rectangle e)
		{
			Debug.WriteLine ("FloatingListView OnShowContent");
			// The incoming rectangle is first fitted inside this layout's current size.
			Rectangle rect = LimitRectangleIfNeeded( e);

			IsVisible = true;

			// The constraint lambda returns the captured, already-limited rect, and Layout applies
			// it at once.
			Children.Add (FloatingList, () => rect);

 			FloatingList.IsVisible = true;
			FloatingList.Layout(rect);

			InvalidateLayout();
		
			Task.Run (() => {

				SelectableItem scroll_item = null;
				// If several items are marked selected, the last one in the list is used.
				for(int i=0; i< ViewModel.ItemList.Count;i++)
				{
					SelectableItem item = ViewModel.ItemList[i];
					if( item.Selected)
					{
						scroll_item = item;
					}
				}

				if(scroll_item != null)
				{
					var scrollPos = ScrollToPosition.MakeVisible;
					// Id is compared with list positions here. Id 0 scrolls to the start, and Id
					// Count-1 (for example 9 of 10) scrolls to the end.
					if(scroll_item.Id == 0)
						scrollPos = ScrollToPosition.Start;
					else if( scroll_item.Id == ViewModel.ItemList.Count - 1)
						scrollPos = ScrollToPosition.End;

					// ScrollTo touches the UI, so it is sent back to the main thread.
					Device.BeginInvokeOnMainThread(() => {
						this.FloatingList.ScrollTo(scroll_item, scrollPos, true);
					});
				}
			});
		}

		private void OnHideContent(object sender, EventArgs args)
		{
			Debug.WriteLine ("FloatingListView OnHideContent");
			IsVisible = false;
			HideContent();
		}

		private void HideContent()
		{
			FloatingList.IsVisible = false;
			Children.Remove (FloatingList);

			InvalidateLayout();
		}

		private Rectangle LimitRectangleIfNeeded( Rectangle rect)
		{
			// Shrinks the rectangle to this layout's size minus 20 when it is too big, then shifts
			// it to keep a 10-unit margin. For a 300x500 layout, rect (250,100,100,600) becomes
			// height 480 at Y 10, then X 190.
			Rectangle reduced = rect;
			Debug.WriteLine ("FloatingListView LimitRectangleIfNeeded rect X " + rect.X.ToString() + " Top " + rect.Top.ToString());

			if( reduced.Height > this.Height)
			{
				reduced.Height = this.Height - 20;
				reduced.Y = 10;
			}
			if(reduced.Width > this.Width)
			{
				reduced.Width = this.Width - 20;
				reduced.X = 10;
			}

			if( reduced.X + reduced.Width > this.Width )
			{
				reduced.X = this.Width - reduced.Width - 10;
			}
			if( reduced.Y + reduced.Height > this.Height)
			{
				reduced.Y = this.Height - reduced.Height - 10;
			}

			Debug.WriteLine ("FloatingListView LimitRectangleIfNeeded rect X " + rect.X.ToString() + " Top " + rect.Top.ToString());

			return reduced;
		}

		void Handle_TapOutside (object sender, EventArgs e)
		{
			// A cancel both hides the list and runs the stored cancel callback.
			ViewModel.OnCancelClicked ();
		}

		void Handle_ItemTapped (object sender, ItemTappedEventArgs e)
		{
			ViewModel.OnSelected (e);
		}
	}
}
