/*
 * Restyles every ListView after the base renderer creates its native control. It searches the
 * native view tree for the table view and scroll view that make up the list. The table gets plain
 * style on macOS 11 and later, no selection highlight, zero cell spacing, custom row sizes and
 * uniform column resizing with the last column fitted, and it is disabled. The scroll view stops
 * adjusting its content insets automatically. When the element's background is transparent, the
 * scroll and table views get clear backgrounds.
 */
using AppKit;
using CoreGraphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.MacOS;
using Foundation;
using XF_FWUpdaterSOLNEREX.CustomControls;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.ListView), typeof(XF_FWUpdaterSOLNEREX.MacOS.CustomControls.MacListViewRenderer))]
namespace XF_FWUpdaterSOLNEREX.MacOS.CustomControls
{
    public class MacListViewRenderer : ListViewRenderer
    {
        /// <summary>
        /// Elements the changed.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(Xamarin.Forms.Platform.MacOS.ElementChangedEventArgs<Xamarin.Forms.ListView> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // Used only to read the major macOS version for the checks below.
                NSProcessInfo info = new NSProcessInfo();
                var table_view = GetTableView(Control);
                if (table_view != null)
                {
                    
                    // NSTableViewStyle exists only from macOS 11, so older systems keep their
                    // default style.
                    if (info.OperatingSystemVersion.Major >= 11)
                        table_view.Style = NSTableViewStyle.Plain;

                    table_view.SelectionHighlightStyle = NSTableViewSelectionHighlightStyle.None;
                    table_view.IntercellSpacing = CGSize.Empty;
                    table_view.RowSizeStyle = NSTableViewRowSizeStyle.Custom;
                    table_view.ColumnAutoresizingStyle = NSTableViewColumnAutoresizingStyle.Uniform;
                    table_view.SizeLastColumnToFit();
                    // Disables the native table view itself.
                    table_view.Enabled = false;
                }

                var scroll_view = GetScrollView(Control);
                if (scroll_view != null)
                {
                    if (info.OperatingSystemVersion.Major >=10)
                    {
                        // Turning off automatic insets before zeroing them keeps the list from
                        // being pushed down under a title bar or toolbar.
                        scroll_view.AutomaticallyAdjustsContentInsets = false;
                        scroll_view.ContentInsets = new NSEdgeInsets(0, 0, 0, 0);
                    }
                }

                // Only an exactly transparent background clears the native backgrounds; any other
                // colour is left to the base renderer.
                if (Element.BackgroundColor == Color.Transparent)
                    SetTransparent(Control);
            }
        }

        /// <summary>
        /// Depth-first search that returns the view itself if it is a table view, and never enters
        /// scroll views below the starting view. It descends only into the first subview that has
        /// children, and a null from that branch ends the search without checking later siblings.
        /// </summary>
        NSTableView GetTableView(NSView view)
        {
            if (!(view is NSScrollView))
            {
                var table_view = view as NSTableView;
                if (table_view != null)
                    return table_view;
            }

            foreach( var item in view.Subviews)
            {
                if (item is NSScrollView)
                    continue;

                var table_view_in_subviews = item as NSTableView;
                if (table_view_in_subviews != null)
                    return table_view_in_subviews;
                else if (item.Subviews != null && item.Subviews.Length > 0)
                    return GetTableView(item);
            }

            return null;
        }

        /// <summary>
        /// Returns the view itself if it is a scroll view; otherwise it searches subviews without
        /// entering table views. Like GetTableView, it follows only the first subview that has
        /// children.
        /// </summary>
        NSScrollView GetScrollView(NSView view)
        {
            var scroll_view = view as NSScrollView;
            if (scroll_view != null)
                return scroll_view;

            foreach( var item in view.Subviews)
            {
                var scroll_view_in_subviews = item as NSScrollView;
                if (scroll_view_in_subviews != null)
                    return scroll_view_in_subviews;

                if (item is NSTableView)
                    continue;

                if (item.Subviews != null && item.Subviews.Length > 0)
                    return GetScrollView(item);
            }

            return null;
        }

        /// <summary>
        /// Clears the background of the view itself if it is a scroll or table view, then of
        /// matching direct subviews. It recurses only into subviews that are neither, so a found
        /// scroll view's own children are not visited here.
        /// </summary>
        void SetTransparent(NSView view)
        {
            var scroll_view = view as NSScrollView;
            if (scroll_view != null)
            {
                scroll_view.BackgroundColor = NSColor.Clear;
            }
            else
            {
                var table_view = view as NSTableView;
                if (table_view != null)
                {
                    table_view.BackgroundColor = NSColor.Clear;
                }
            }

            foreach (var item in view.Subviews)
            {
                var scroll_view_in_subviews = item as NSScrollView;
                if (scroll_view_in_subviews != null)
                {
                    scroll_view_in_subviews.BackgroundColor = NSColor.Clear;
                }
                else
                {
                    var table_view = item as NSTableView;
                    if (table_view != null)
                    {
                        table_view.BackgroundColor = NSColor.Clear;
                    }
                    else if (item.Subviews != null && item.Subviews.Length > 0)
                        SetTransparent(item);
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
        }
    }
}
