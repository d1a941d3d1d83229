/*
 * Before each cell is produced, sets the hosting table view to resize columns uniformly and to fit
 * its last column, then leaves cell creation to the base renderer.
 */
using AppKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.MacOS;
using CoreGraphics;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.ViewCell), typeof(XF_FWUpdaterSOLNEREX.MacOS.CustomControls.MacViewCellRenderer))]
namespace XF_FWUpdaterSOLNEREX.MacOS.CustomControls
{
    public class MacViewCellRenderer : ViewCellRenderer
    {
        /// <summary>
        /// Gets the cell.
        /// </summary>
        /// <returns>The cell.</returns>
        /// <param name="item">Item.</param>
        /// <param name="reusableView">Reusable view.</param>
        /// <param name="tv">Tv.</param>
        public override NSView GetCell(Cell item, NSView reusableView, NSTableView tv)
        {
            // Runs on every GetCell call, so these settings are applied again for each row the
            // table asks for.
            tv.ColumnAutoresizingStyle = NSTableViewColumnAutoresizingStyle.Uniform;
            tv.SizeLastColumnToFit();
            var cell = base.GetCell(item, reusableView, tv);


            return cell;
        }

        void SetAllToZero(NSView view)
        {
        }
    }
}
