/*
 * Supplies the per-state bitmaps for MultiStateBase by cutting one resource image into States
 * frames of equal width laid side by side. The image is looked up by ImageKey through the
 * IImageUtils dependency service. Initialize loads the frames once and marks the control
 * initialized only when every frame was cut. On any failure the array is dropped, so a later
 * property change or layout can try again. GetBitmapState then gives the base class the frame for
 * an index.
 */
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using SkiaSharp;

namespace PrisaRa
{
    // 複数画像を使うが、画像が切り替わるだけでStateがないコントロールであることに変わりはない
    // 複数状態を持つ画像ボタンなどのために使う
    public class MultiState : MultiStateBase
    {
        #region initialzie
        protected override void Initialize()
        {
            if (isInitialized)
                return;

            if (bitmaps != null)
                return;

            LoadBitmaps();

            if (bImageValid == false)
            {
                bitmaps = null;
            }

            isInitialized = bImageValid;
        }

        void LoadBitmaps()
        {
            if (ImageKey == null)
                return;

            if (States <= 0)
                return;

            // Loading waits while CurrState is out of range, so no frames exist until a valid
            // state is set.
            if (CurrState >= States)
                return;

            var bitmapFile = GetBitmap(ImageKey);

            if (bitmapFile == null)
            {
                return;
            }

            var iw = bitmapFile.Width;
            var ih = bitmapFile.Height;

            if (iw == 0)
            {
                return;
            }

            if (ih == 0)
            {
                return;
            }

            // width % State==0 になっていないと表示されない
            if (iw % States != 0)
            {
                return;
            }

            // With iw 300 and States 3, each frame is 100 wide, spanning x 0–100, 100–200 and
            // 200–300 over the full height.
            var singleWith = iw / States;

            if (singleWith <= 0)
            {
                return;
            }

            var singleHeight = ih;

            bitmaps = new SKBitmap[States];

            if (bitmaps == null)
            {
                return;
            }

            int i;

            for (i = 0; i < States; i++)
            {
                var rect = new SKRect(i * singleWith, 0, (i + 1) * singleWith, singleHeight);
                bitmaps[i] = CropBitmap(bitmapFile, rect);

                if (bitmaps[i] == null)
                {
                    break;
                }
            }

            // i reaches States only when the loop never broke, that is, when every crop succeeded.
            if (i == States)
            {
                bImageValid = true;
            }
        }


        protected SKBitmap GetBitmap(string imgkey)
        {
            var iu = DependencyService.Get<IImageUtils>();

            if (iu == null)
                return null;

            var immBitmap = iu.GetSKBitmapFromResources(imgkey);

            return immBitmap;
        }

        #endregion

        #region helper

        protected override SKBitmap GetBitmapState(int state)
        {
            if (bitmaps == null)
            {
                return null;
            }

            // An index past the end gives null, and the paint handler then shows only the
            // background.
            if (bitmaps.Length <= state)
            {
                return null;
            }

            return bitmaps[state];
        }
        #endregion
    }
}
