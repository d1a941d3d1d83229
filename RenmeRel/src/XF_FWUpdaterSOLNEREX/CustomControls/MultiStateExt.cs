/*
 * A MultiStateBase subclass that gets its frames from an image strip in ImageManager under
 * ImageKey. Initialize checks that the strip's width divides evenly into States frames, and
 * GetBitmapState returns one cropped frame by index.
 */
using PrisaRa;
using SkiaSharp;
using System;
using XF_CoreShared;

namespace XF_FWUpdaterSOLNEREX.CustomControls
{
    public class MultiStateExt : MultiStateBase
    {
        public MultiStateExt() : base() {
            
        }

        protected override void Initialize()
        {
            System.Console.WriteLine("Initialize " + ImageKey);
            if (isInitialized)
                return;

            // The strip must exist, have at least one state, and have the current state within
            // range.
            if (ImageKey != null && States > 0 && CurrState < States)
            {
                SKBitmap img = GetBitmap(ImageKey);
                if (img != null && img.Width != 0 && img.Height != 0)
                {
                    // With a width of 300 and 3 states, each frame is 100 px wide and the image is
                    // valid; a width of 301 fails.
                    if ((img.Width % States == 0) && ((img.Width / States) > 0) && ((img.Height) > 0))
                    {
                        bImageValid = true;
                    }
                }
            }
            // Initialization is marked done only when the image is valid, so a failed check runs
            // again on the next call.
            isInitialized = bImageValid;
        }

        protected override SKBitmap GetBitmapState(int state)
        {
            ImageObj obj = ImageManager.Instance.SearchImageObj(ImageKey, false);
            if (obj != null && obj.image != null)
            {
                obj.CroppedImage((uint)States);
                // Returns null when the requested state is past the cropped frames.
                if (obj.cropped_image.Count > state)
                    return obj.cropped_image[state];
            }
            return null;
        }

        protected SKBitmap GetBitmap(string img_key)
        {
            ImageObj obj = ImageManager.Instance.SearchImageObj(img_key, false);
            if (obj != null)
            {
                return obj.image;
            }
            return null;
        }

    }
}
