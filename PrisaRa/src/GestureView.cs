/*
 * Defines a ContentView that publishes tap, pan and scale gestures as events, along with the
 * argument types that carry them. The view detects nothing itself: other code calls
 * OnGestureDetected or OnScaleGestureDetected, and these forward the arguments to any subscribers
 * with the view as sender. MultiStateBase subscribes to GestureDetected to turn these into button
 * events.
 */
using System;

using Xamarin.Forms;

namespace PrisaRa
{
    public class GestureEventArgs : EventArgs
    {
        public GestureEvent evt;
        public Point point;

        public GestureEventArgs(GestureEvent evt, Point point)
        {
            this.evt = evt;
            this.point = point;
        }
    }

    public class ScaleGestureEventArgs : EventArgs
    {
        public ScaleGestureEvent evt;
        public Point spanPoint;
        public Point focusPoint;
        public float scale;

        public ScaleGestureEventArgs(ScaleGestureEvent evt, Point spanPoint, Point focusPoint, float scale)
        {
            this.evt = evt;
            this.spanPoint = spanPoint;
            this.focusPoint = focusPoint;
            this.scale = scale;
        }
    }

    public class GestureView : ContentView
    {
        public event EventHandler<GestureEventArgs> GestureDetected;
        public event EventHandler<ScaleGestureEventArgs> ScaleGestureDetected;

        public void OnGestureDetected(GestureEventArgs e)
        {
            // With no subscribers the call does nothing.
            if (GestureDetected != null)
                GestureDetected(this, e);
        }

        public void OnScaleGestureDetected(ScaleGestureEventArgs e)
        {
            if (ScaleGestureDetected != null)
                ScaleGestureDetected(this, e);
        }
    }
}
