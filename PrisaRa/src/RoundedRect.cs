/*
 * Draws a filled, bordered rounded rectangle with SkiaSharp. Every bindable property shares
 * Redraw, which only invalidates the canvas. The paint handler then builds one SKRoundRect from
 * the current values, fills it and strokes it. Because fill and border use that same shape, their
 * outlines line up.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace PrisaRa
{
    /// <summary>
    /// A filled rectangle with a border and rounded corners. CornerValue (All) rounds every corner
    /// by CornerRadius; the other modes round by half the height, CircleLeft and CircleRight on
    /// one side only.
    /// </summary>
    public class RoundedRect : ContentView
    {
        public static readonly BindableProperty BackColorProperty = BindableProperty.Create("BackColor", typeof(Color), typeof(RoundedRect), Color.Transparent, propertyChanged: Redraw);
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(RoundedRect), Color.Black, propertyChanged: Redraw);
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create("BorderWidth", typeof(float), typeof(RoundedRect), 1f, propertyChanged: Redraw);
        public static readonly BindableProperty CornerModeProperty = BindableProperty.Create("CornerMode", typeof(RoundedRectCornerMode), typeof(RoundedRect), RoundedRectCornerMode.CornerValue, propertyChanged: Redraw);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(float), typeof(RoundedRect), 0f, propertyChanged: Redraw);

        public Color BackColor
        {
            get { return (Color)GetValue(BackColorProperty); }
            set { SetValue(BackColorProperty, value); }
        }
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
        public float BorderWidth
        {
            get { return (float)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }
        public RoundedRectCornerMode CornerMode
        {
            get { return (RoundedRectCornerMode)GetValue(CornerModeProperty); }
            set { SetValue(CornerModeProperty, value); }
        }
        public float CornerRadius
        {
            get { return (float)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        SKCanvasView canvasView;

        public RoundedRect()
        {
            canvasView = new SKCanvasView();
            canvasView.PaintSurface += CanvasView_PaintSurface;
            Content = canvasView;
        }

        static void Redraw(BindableObject bindable, object oldValue, object newValue)
        {
            ((RoundedRect)bindable).canvasView?.InvalidateSurface();
        }

        void CanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            SKImageInfo info = e.Info;
            SKCanvas canvas = e.Surface.Canvas;
            // A transparent clear lets whatever is behind the view show outside the rounded
            // corners.
            canvas.Clear();

            // Insetting by half the border keeps the stroke on the surface. BorderWidth 4 on
            // 100x40 gives a rect from (2,2) to (98,38). A zero or negative width uses no inset.
            float inset = BorderWidth > 0 ? BorderWidth / 2 : 0;
            SKRect rect = new SKRect(inset, inset, info.Width - inset, info.Height - inset);
            // Outside CornerValue, CornerRadius is ignored and the radius is half the inset
            // height. A height of 36 gives r = 18, which makes semicircular ends.
            float r = CornerMode == RoundedRectCornerMode.CornerValue ? CornerRadius : rect.Height / 2;
            SKPoint round = new SKPoint(r, r);
            SKPoint square = new SKPoint(0, 0);

            // Radii run upper-left, upper-right, lower-right, lower-left.
            SKRoundRect shape = new SKRoundRect();
            // CircleLeft and CircleRight round only their own side. The else branch rounds all
            // four corners by r: CornerValue uses CornerRadius, and any other mode gets a pill
            // shape of half the height.
            if (CornerMode == RoundedRectCornerMode.CircleLeft)
                shape.SetRectRadii(rect, new[] { round, square, square, round });
            else if (CornerMode == RoundedRectCornerMode.CircleRight)
                shape.SetRectRadii(rect, new[] { square, round, round, square });
            else
                shape.SetRect(rect, r, r);

            // One paint serves both passes. It fills first with the default Fill style, then
            // switches to Stroke so the border is drawn over the fill's edge.
            using (SKPaint paint = new SKPaint { IsAntialias = true, Color = BackColor.ToSKColor() })
            {
                canvas.DrawRoundRect(shape, paint);

                // A zero or negative BorderWidth skips the stroke, which matches the zero inset
                // above.
                if (BorderWidth > 0)
                {
                    paint.Style = SKPaintStyle.Stroke;
                    paint.StrokeWidth = BorderWidth;
                    paint.Color = BorderColor.ToSKColor();
                    canvas.DrawRoundRect(shape, paint);
                }
            }
        }
    }
}
