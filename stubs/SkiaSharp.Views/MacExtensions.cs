// Stand-in for SkiaSharp.Views.Mac (Skia helpers of the macOS host): NSImage to SKBitmap.
using AppKit;

namespace SkiaSharp.Views.Mac
{
	public static class Extensions
	{
		public static SKBitmap ToSKBitmap (this NSImage image) => SKBitmap.Decode (image.Data.ToArray ());
	}
}
