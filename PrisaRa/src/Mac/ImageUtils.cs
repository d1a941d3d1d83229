/*
 * This is the macOS IImageUtils registered with Xamarin.Forms' DependencyService. It loads an
 * NSImage by name, and when that yields none it retries with the key cut at its first dot. It
 * returns the SkiaSharp bitmap, or null if both attempts fail.
 */
using AppKit;
using PrisaRa.Mac;
using SkiaSharp;
using SkiaSharp.Views.Mac;

[assembly: Xamarin.Forms.Dependency(typeof(ImageUtils))]
namespace PrisaRa.Mac
{
    public class ImageUtils : IImageUtils
    {
        public ImageUtils()
        {
        }

        public SKBitmap GetSKBitmapFromResources(string imgkey)
        {
			NSImage img = null;
			try
			{
				img = new NSImage(imgkey);
			}
			catch (System.Exception ex)
			{
				System.Console.WriteLine("uiimage is null " + imgkey);
			}

			if (img != null)
			{
                return img.ToSKBitmap();
			}
			else
			{
				try
				{
					// Example: "icon.png" has its first dot at index 4, so the retry uses "icon".
					// A key that starts with a dot or has no dot skips the retry.
					int n = imgkey.IndexOf(".");
					if (n > 0 && n < imgkey.Length)
					{
						string key = imgkey.Remove(n);
						img = new NSImage(key);
					}
				}
				catch (System.Exception ex)
				{
					System.Console.WriteLine("uiimage is null " + imgkey);
				}

				if (img != null)
				{
					return img.ToSKBitmap();
				}
				else
					return null;
			}
        }
    }
}
