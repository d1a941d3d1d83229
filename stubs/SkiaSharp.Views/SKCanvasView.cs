// Stand-in for SkiaSharp.Views.Forms (Skia canvas views of the Forms back ends): a view painted on a raster surface.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
	public class SKPaintSurfaceEventArgs : EventArgs
	{
		public SKPaintSurfaceEventArgs (SKSurface surface, SKImageInfo info)
		{
			Surface = surface;
			Info = info;
		}

		public SKSurface Surface { get; }
		public SKImageInfo Info { get; }
	}

	public class SKCanvasView : View
	{
		public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

		public SKSize CanvasSize { get; private set; }

		// Paints at once on a surface of the view's size, 1x1 at least (before layout).
		public void InvalidateSurface ()
		{
			var info = new SKImageInfo (Math.Max (1, (int) Math.Ceiling (Width)), Math.Max (1, (int) Math.Ceiling (Height)));
			CanvasSize = new SKSize (info.Width, info.Height);
			using (var surface = SKSurface.Create (info))
				PaintSurface?.Invoke (this, new SKPaintSurfaceEventArgs (surface, info));
		}

		protected override void OnSizeAllocated (double width, double height)
		{
			base.OnSizeAllocated (width, height);
			InvalidateSurface ();
		}
	}

	public static class Extensions
	{
		public static SKColor ToSKColor (this Color color) =>
			new SKColor ((byte) (color.R * 255), (byte) (color.G * 255), (byte) (color.B * 255), (byte) (color.A * 255));
	}
}
