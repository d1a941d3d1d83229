/*
 * Declares two platform-service contracts: view coordinates and resource bitmaps by key.
 */
using SkiaSharp;
using Xamarin.Forms;

namespace PrisaRa
{
	public interface INativeUtils
	{
		Point GetCoordinates(VisualElement view);
	}

	public interface IImageUtils
	{
		SKBitmap GetSKBitmapFromResources(string imgkey);
	}
}
