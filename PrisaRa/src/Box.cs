/*
 * Draws a bordered rectangle with SkiaSharp. Each of the three bindable properties only
 * invalidates the canvas when it changes. The paint handler then redraws everything from the
 * current values onto the SKCanvasView that the constructor makes the whole content.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace PrisaRa
{
    /// <summary>
    /// A frame: BackColor fills the view and a LineColor border LineHeight pixels wide runs along
    /// its four edges.
    /// </summary>
    public class Box : ContentView
    {
        public static readonly BindableProperty LineHeightProperty = BindableProperty.Create("LineHeight", typeof(float), typeof(Box), 1f, propertyChanged: Redraw);
        public static readonly BindableProperty LineColorProperty = BindableProperty.Create("LineColor", typeof(Color), typeof(Box), Color.Black, propertyChanged: Redraw);
        public static readonly BindableProperty BackColorProperty = BindableProperty.Create("BackColor", typeof(Color), typeof(Box), Color.Transparent, propertyChanged: Redraw);

        public float LineHeight
        {
            get { return (float)GetValue(LineHeightProperty); }
            set { SetValue(LineHeightProperty, value); }
        }
        public Color LineColor
        {
            get { return (Color)GetValue(LineColorProperty); }
            set { SetValue(LineColorProperty, value); }
        }
        public Color BackColor
        {
            get { return (Color)GetValue(BackColorProperty); }
            set { SetValue(BackColorProperty, value); }
        }

        SKCanvasView canvasView;

        public Box()
        {
            canvasView = new SKCanvasView();
            canvasView.PaintSurface += CanvasView_PaintSurface;
            Content = canvasView;
        }

        /// <summary>
        /// All three properties share this handler. The null-conditional skips invalidation when no
        /// canvas exists.
        /// </summary>
        static void Redraw(BindableObject bindable, object oldValue, object newValue)
        {
            ((Box)bindable).canvasView?.InvalidateSurface();
        }

        void CanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            SKImageInfo info = e.Info;
            SKCanvas canvas = e.Surface.Canvas;
            // Clearing to BackColor fills every pixel on each repaint, including the area under
            // the border.
            canvas.Clear(BackColor.ToSKColor());

            // A zero or negative width leaves only the background.
            if (LineHeight <= 0)
                return;

            // Sizes are surface pixels. With LineHeight 4 on a 100x50 surface the rect starts at
            // (2,2) and is 96x46, so the stroke covers x 0..100 and y 0..50 exactly.
            using (SKPaint paint = new SKPaint { Style = SKPaintStyle.Stroke, StrokeWidth = LineHeight, Color = LineColor.ToSKColor() })
            {
                // Inset by half the line so the whole stroke lies inside the view.
                canvas.DrawRect(LineHeight / 2, LineHeight / 2, info.Width - LineHeight, info.Height - LineHeight, paint);
            }
        }
    }
}
