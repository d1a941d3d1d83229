/*
 * A macOS renderer for GestureView. It builds an NSView carrying pan, press and click recognizers
 * that may all fire at once. It turns their states into GestureEventArgs passed to
 * Element.OnGestureDetected. Pan events are forwarded only after Began sets b_drag_started, and
 * Ended, Cancelled or Failed clear it, so each PanUpdated or PanEnded follows a PanBegan. Press
 * and click map Began to Down, Cancelled to Cancelled, and Ended to UpInside or UpOutside by the
 * release point. GetEventPoint rescales every location from native units to Forms units.
 */
using AppKit;
using CoreGraphics;
using PrisaRa;
using PrisaRa.Mac;
using Xamarin.Forms;
using Xamarin.Forms.Platform.MacOS;

[assembly: ExportRenderer(typeof(GestureView), typeof(GestureViewRenderer))]
namespace PrisaRa.Mac
{
    public class GestureViewRenderer : ViewRenderer<GestureView, NSView>
    {
        private const string TAG = "MacOS Touch";
        private bool b_drag_started=false;
        /// <summary>
        /// Set at each pan start and never read by the handlers shown here.
        /// </summary>
        private Point start_drag_point;

        private NSPanGestureRecognizer panGR;
        private NSPressGestureRecognizer tapGR;
        private NSClickGestureRecognizer clickGR;

        protected override void OnElementChanged(ElementChangedEventArgs<GestureView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // The native view and its recognizers are created once. A later element reuses
                // them.
                if (Control == null)
                {
                    NSView view = new NSView();
                    panGR = new NSPanGestureRecognizer((NSPanGestureRecognizer obj) => OnPanUpdated(obj));
                    view.AddGestureRecognizer(panGR);
                    tapGR = new NSPressGestureRecognizer((NSPressGestureRecognizer obj) => OnTap(obj));
                    view.AddGestureRecognizer(tapGR);
                    clickGR = new NSClickGestureRecognizer((NSClickGestureRecognizer obj) => OnClick(obj));
                    view.AddGestureRecognizer(clickGR);

                    // Returning true from all three lets one mouse action reach more than one
                    // handler. For example, a press and a click can both report Down.
                    panGR.ShouldRecognizeSimultaneously = (NSGestureRecognizer gr1, NSGestureRecognizer gr2) => {
                        return true;
                    };
                    tapGR.ShouldRecognizeSimultaneously = (NSGestureRecognizer gr1, NSGestureRecognizer gr2) => {
                        return true;
                    };
                    clickGR.ShouldRecognizeSimultaneously = (NSGestureRecognizer gr1, NSGestureRecognizer gr2) => {
                        return true;
                    };

                    SetNativeControl(view);
                }
            }
        }

        public void OnPanUpdated(NSPanGestureRecognizer gr)
        {
            // Changed and Ended states arriving without a prior Began are dropped by the
            // b_drag_started checks below.
            if (gr.State == NSGestureRecognizerState.Began)
            {
                start_drag_point = GetEventPoint(gr);
                GestureEventArgs ev = new GestureEventArgs(GestureEvent.PanBegan, start_drag_point);
                Element.OnGestureDetected(ev);        

                b_drag_started = true;
            }
            else if (gr.State == NSGestureRecognizerState.Changed)
            {
                if (b_drag_started)
                {                   
                    Point pos = GetEventPoint(gr);
                    GestureEventArgs ev = new GestureEventArgs(GestureEvent.PanUpdated, pos);
                    Element.OnGestureDetected(ev);
                }
            }
            else if (gr.State == NSGestureRecognizerState.Ended)
            {
                if (b_drag_started)
                {
                    Point pos = GetEventPoint(gr);
                    GestureEventArgs ev = new GestureEventArgs(GestureEvent.PanEnded, pos);
                    Element.OnGestureDetected(ev);

                    b_drag_started = false;
                }
            }
            else if (gr.State == NSGestureRecognizerState.Cancelled)
            {
                if (b_drag_started)
                {
                    // A cancelled pan reports the point (0, 0), not the pointer location.
                    GestureEventArgs ev = new GestureEventArgs(GestureEvent.Cancelled, new Point(0, 0));
                    Element.OnGestureDetected(ev);
                    b_drag_started = false;
                }
            }
            else if (gr.State == NSGestureRecognizerState.Failed)
            {
                // A failed pan is reported as Cancelled too, and clears the drag flag the same
                // way.
                if (b_drag_started)
                {
                    GestureEventArgs ev = new GestureEventArgs(GestureEvent.Cancelled, new Point(0, 0));
                    Element.OnGestureDetected(ev);
                    b_drag_started = false;
                }
            }
        }

        public void OnTap(NSPressGestureRecognizer gr)
        {
            if (gr.State == NSGestureRecognizerState.Began)
            {
                Point pos = GetEventPoint(gr);
                GestureEventArgs ev = new GestureEventArgs(GestureEvent.Down, pos);
                Element.OnGestureDetected(ev);
            }
            else if (gr.State == NSGestureRecognizerState.Ended)
            {
                Point pos = GetEventPoint(gr);

                GestureEvent gnActualEvent = GestureEvent.UpOutside;
                // The bounds test is strict, so a point on an edge counts as outside. With
                // Frame.Width 100, X 100 gives UpOutside and X 99.5 gives UpInside.
                if (pos.X > 0 && pos.X < Frame.Width && pos.Y > 0 && pos.Y < Frame.Height)
                    gnActualEvent = GestureEvent.UpInside;

                GestureEventArgs ev = new GestureEventArgs(gnActualEvent, pos);
                Element.OnGestureDetected(ev);
            }
            else if (gr.State == NSGestureRecognizerState.Cancelled)
            {
                Point pos = GetEventPoint(gr);
                GestureEventArgs ev = new GestureEventArgs(GestureEvent.Cancelled, pos);
                Element.OnGestureDetected(ev);
            }
        }

        public void OnClick(NSClickGestureRecognizer gr)
        {
            if (gr.State == NSGestureRecognizerState.Began)
            {
                Point pos = GetEventPoint(gr);
                GestureEventArgs ev = new GestureEventArgs(GestureEvent.Down, pos);
                Element.OnGestureDetected(ev);
            }
            else if (gr.State == NSGestureRecognizerState.Ended)
            {
                Point pos = GetEventPoint(gr);

                GestureEvent gnActualEvent = GestureEvent.UpOutside;
                // This uses the same strict bounds test as OnTap, checked against the renderer's
                // Frame.
                if (pos.X > 0 && pos.X < Frame.Width && pos.Y > 0 && pos.Y < Frame.Height)
                    gnActualEvent = GestureEvent.UpInside;

                GestureEventArgs ev = new GestureEventArgs(gnActualEvent, pos);
                Element.OnGestureDetected(ev);
            }
            else if (gr.State == NSGestureRecognizerState.Cancelled)
            {
                Point pos = GetEventPoint(gr);
                GestureEventArgs ev = new GestureEventArgs(GestureEvent.Cancelled, pos);
                Element.OnGestureDetected(ev);
            }
        }

        private Point GetEventPoint(NSGestureRecognizer e)
        {
            // The scale is native size over Forms size. Example: Control width 200 and Element
            // width 100 give scale 2, so a mouse X of 150 becomes 75.
            float scaleWidth = (float)(Control.Frame.Width / Element.Width);
            float scaleHeight = (float)(Control.Frame.Height / Element.Height);

            // The location is measured in this renderer's view, while the scale comes from
            // Control.
            CGPoint mouse_pos = e.LocationInView(this);

            float relX = (float)(mouse_pos.X / scaleWidth);
            float relY = (float)(mouse_pos.Y / scaleHeight);

            return new Point(relX, relY);
        }
    }
}
