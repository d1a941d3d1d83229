/*
 * Renders a horizontal fill bar with SkiaSharp. Value is coerced into MinValue..MaxValue whenever
 * it is set. A change to either bound re-runs that coercion and then redraws, so Value follows the
 * bounds as they move. Colour and value changes only invalidate the canvas. The paint handler then
 * computes the fill ratio and draws background, fill and border in that order.
 */
using System;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace PrisaRa
{
    /// <summary>
    /// A bar filled from the left in proportion to Value within MinValue..MaxValue; Value is held
    /// inside that range, so 150 of 0..100 reads back 100 and fills the whole bar.
    /// </summary>
    public class FullSlider : ContentView
    {
        public static readonly BindableProperty MinValueProperty = BindableProperty.Create("MinValue", typeof(float), typeof(FullSlider), 0f, propertyChanged: RangeChanged);
        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create("MaxValue", typeof(float), typeof(FullSlider), 1f, propertyChanged: RangeChanged);
        public static readonly BindableProperty ValueProperty = BindableProperty.Create("Value", typeof(float), typeof(FullSlider), 0f, propertyChanged: Redraw, coerceValue: CoerceToRange);
        public static readonly BindableProperty SliderBackColorProperty = BindableProperty.Create("SliderBackColor", typeof(Color), typeof(FullSlider), Color.LightGray, propertyChanged: Redraw);
        public static readonly BindableProperty SliderBorderColorProperty = BindableProperty.Create("SliderBorderColor", typeof(Color), typeof(FullSlider), Color.Black, propertyChanged: Redraw);
        public static readonly BindableProperty SliderFullColorProperty = BindableProperty.Create("SliderFullColor", typeof(Color), typeof(FullSlider), Color.Gray, propertyChanged: Redraw);

        public float MinValue
        {
            get { return (float)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }
        public float MaxValue
        {
            get { return (float)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }
        public float Value
        {
            get { return (float)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        public Color SliderBackColor
        {
            get { return (Color)GetValue(SliderBackColorProperty); }
            set { SetValue(SliderBackColorProperty, value); }
        }
        public Color SliderBorderColor
        {
            get { return (Color)GetValue(SliderBorderColorProperty); }
            set { SetValue(SliderBorderColorProperty, value); }
        }
        public Color SliderFullColor
        {
            get { return (Color)GetValue(SliderFullColorProperty); }
            set { SetValue(SliderFullColorProperty, value); }
        }

        /// <summary>
        /// Without a background the part beyond Value stays transparent.
        /// </summary>
        public bool HasBackground { get; set; } = false;

        SKCanvasView canvasView;

        public FullSlider()
        {
            canvasView = new SKCanvasView();
            canvasView.PaintSurface += CanvasView_PaintSurface;
            Content = canvasView;
        }

        /// <summary>
        /// Max is applied first, then Min. With 0..100, -5 becomes 0 and 150 becomes 100. If
        /// MinValue exceeds MaxValue, Min runs last, so the result is MaxValue.
        /// </summary>
        static object CoerceToRange(BindableObject bindable, object value)
        {
            FullSlider slider = (FullSlider)bindable;
            return Math.Min(Math.Max((float)value, slider.MinValue), slider.MaxValue);
        }

        /// <summary>
        /// CoerceValue re-applies CoerceToRange to the current Value. The explicit Redraw is still
        /// needed because a new bound changes the fill ratio even when Value itself stays the same.
        /// </summary>
        static void RangeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            bindable.CoerceValue(ValueProperty);
            Redraw(bindable, oldValue, newValue);
        }

        static void Redraw(BindableObject bindable, object oldValue, object newValue)
        {
            ((FullSlider)bindable).canvasView?.InvalidateSurface();
        }

        void CanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            SKImageInfo info = e.Info;
            SKCanvas canvas = e.Surface.Canvas;
            // A clear with no colour leaves the surface transparent, so only what is drawn below
            // shows.
            canvas.Clear();

            float range = MaxValue - MinValue;
            // A zero or negative range gives ratio 0 instead of dividing by zero. With Min 20, Max
            // 70 and Value 45, the ratio is 25/50 = 0.5, so half the width fills. Coercion keeps
            // the ratio within 0..1 whenever the range is positive.
            float ratio = range > 0 ? (Value - MinValue) / range : 0;

            using (SKPaint paint = new SKPaint { Style = SKPaintStyle.Fill })
            {
                // HasBackground is not bindable and does not invalidate, so a change to it appears
                // only at the next repaint. While it is false, SliderBackColor is never used.
                if (HasBackground)
                {
                    paint.Color = SliderBackColor.ToSKColor();
                    canvas.DrawRect(0, 0, info.Width, info.Height, paint);
                }

                paint.Color = SliderFullColor.ToSKColor();
                canvas.DrawRect(0, 0, info.Width * ratio, info.Height, paint);

                // The border is drawn last, over the fill. The half-pixel offset puts the 1-pixel
                // stroke on whole pixels: on a 200-wide surface it spans x 0..200.
                paint.Style = SKPaintStyle.Stroke;
                paint.StrokeWidth = 1;
                paint.Color = SliderBorderColor.ToSKColor();
                canvas.DrawRect(0.5f, 0.5f, info.Width - 1, info.Height - 1, paint);
            }
        }
    }
}
