/*
 * Measures the bounding box SkiaSharp gives for text at a font size, returning Rect.Zero for null
 * text or a non-positive size. Bounds are relative to the baseline origin, so Top is negative for
 * glyphs rising above it.
 */
using SkiaSharp;
using Xamarin.Forms;

namespace PrisaRa
{
    public class TextSizeUtil
    {
        public static Rect GetTextBounds(string text, float fontSize)
        {
            var r = Rect.Zero;

            if (text == null || fontSize <= 0)
                return r;

            var paint = new SKPaint
            {
                TextSize = fontSize,
            };

            SKRect bounds = SKRect.Empty;
            
            paint.MeasureText(text, ref bounds);
            r = new Rect(bounds.Left, bounds.Top, bounds.Width, bounds.Height);

            return r;
        }
    }
}
