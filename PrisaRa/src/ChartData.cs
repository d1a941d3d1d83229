/*
 * Plain holder that groups a series of points with its stroke and fill colors, stroke width,
 * visibility flag and SkiaSharp paint.
 */
using SkiaSharp;
using Xamarin.Forms;
using Point = Xamarin.Forms.Point;

namespace PrisaRa
{
	public class ChartData
	{
        public Point[] points;
        public Color strokeColor;
        public float strokeWidth;
        public Color fillColor;
        public bool isVisible;
        public SKPaint paint;

        public ChartData()
        {
        }
    }
}
