/*
 * Implements an image-button-like control that draws one of several bitmaps on a SkiaSharp canvas
 * and turns gestures into touch events. Subclasses supply Initialize, which prepares the bitmaps,
 * and GetBitmapState, which returns the bitmap for an index. Changes to properties, parent,
 * binding context and size run Initialize and then SetCurrState. SetCurrState clamps CurrState to
 * a drawable index and asks for a repaint, and the paint handler draws that bitmap, fitted by
 * StretchMode, over BackColor. Gestures from GestureDetected become Down, UpInside, UpOutside and
 * LongPress events, filtered by InteractionMode and raised through TouchesHandler with RefId.
 */
using System;
using System.Runtime.CompilerServices;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using SkiaSharp;
using System.IO;



namespace PrisaRa
{
    /// <summary>
    /// Carries the control's RefId and the kind of touch that happened to TouchesHandler
    /// subscribers.
    /// </summary>
    public class MultiStateEventArgs : EventArgs
    {
        public int id;
        public MultiStateEvent evt;

        public MultiStateEventArgs(int id, MultiStateEvent evt)
        {
            this.id = id;
            this.evt = evt;
        }
    }

    public abstract class MultiStateBase : GestureView
    {
        #region Property

        /// <summary>
        /// All four bindable properties default to two-way binding, so values the control sets
        /// itself, such as CurrState 2 on disable, flow back to the bound source.
        /// </summary>
        public static readonly BindableProperty CurrStateProperty =
            BindableProperty.Create("CurrState", typeof(int), typeof(MultiState), 0, BindingMode.TwoWay);
        public static readonly BindableProperty StatesProperty =
            BindableProperty.Create("States", typeof(int), typeof(MultiState), 0, BindingMode.TwoWay);
        public static readonly BindableProperty ImageKeyProperty =
            BindableProperty.Create("ImageKey", typeof(string), typeof(MultiState), null, BindingMode.TwoWay);
        public static readonly BindableProperty BackColorProperty =
            BindableProperty.Create("BackColor", typeof(Color), typeof(MultiState), Color.Transparent, BindingMode.TwoWay);

        public int States
        {
            get { return (int)GetValue(StatesProperty); }
            set { SetValue(StatesProperty, value); }
        }

        public int CurrState
        {
            get { return (int)GetValue(CurrStateProperty); }
            set { SetValue(CurrStateProperty, value); }
        }

        public StretchMode StretchMode { get; set; } = StretchMode.Fill;
        /// <summary>
        /// 0 raises Down, UpInside and UpOutside; 1 raises only UpInside; 2 raises only LongPress;
        /// 3 raises all four; any other value raises none.
        /// </summary>
        public int InteractionMode { get; set; } = 0;
        /// <summary>
        /// Milliseconds a press must last before the one-shot timer marks it as a long press.
        /// </summary>
        public int LongPressTimeRequest { get; set; } = 1000;

        public string ImageKey
        {
            get { return (string)GetValue(ImageKeyProperty); }
            set { SetValue(ImageKeyProperty, value); }
        }

        public bool AnimationEnabled { get; set; } = false;
        public double ScaleFactor { get; set; } = 1.0;
        public int ScaleDuration { get; set; } = 100;
        /// <summary>
        /// Passed as the id of every MultiStateEventArgs so handlers can tell controls apart.
        /// </summary>
        public int RefId { get; set; } = -1;
        public bool ThirdStateIsDisabled { get; set; } = false;

        public Color BackColor
        {
            get { return (Color)GetValue(BackColorProperty); }
            set { SetValue(BackColorProperty, value); }
        }
        #endregion

        #region event

        public event EventHandler<MultiStateEventArgs> TouchesHandler;
        #endregion

        #region variable

        /// <summary>
        /// Set by the subclass once its bitmaps are ready; SetCurrState does nothing until then.
        /// </summary>
        protected bool isInitialized;
        SKCanvasView canvasView;
        protected SKBitmap[] bitmaps;
        protected bool bImageValid;
        /// <summary>
        /// Created on demand by StartLongPressTimer and set back to null whenever it stops, so each
        /// press gets a new timer.
        /// </summary>
        Timer lp_timer;
        bool isLongPress;
        /// <summary>
        /// The CurrState value just before its last change, recorded in OnPropertyChanging.
        /// </summary>
        int prevState;
        /// <summary>
        /// The clamped index that is actually painted, which can differ from the bindable CurrState
        /// when that is out of range.
        /// </summary>
        int currState;


        #endregion

        #region abstract
        protected abstract void Initialize();
        protected abstract SKBitmap GetBitmapState(int state);
        #endregion

        #region initialize

        // constructor
        public MultiStateBase()
        {
            this.isInitialized = false;
            prevState = currState = 0;
            BackgroundColor = Color.Transparent;
            bImageValid = false;
            this.isLongPress = false;
            this.lp_timer = null;

            // The canvas is the view's whole content, so all drawing happens in
            // CanvasView_PaintSurface.
            canvasView = new SKCanvasView();

            canvasView.PaintSurface += CanvasView_PaintSurface;
            this.Content = canvasView;

            // LTest方式のイベント取得
            this.GestureDetected += MultiState_GestureDetected;
        }

        private void MultiState_GestureDetected(object sender, GestureEventArgs e)
        {
            // The start of a pan counts as a press, so dragging from the control still raises
            // Down.
            if (e.evt == GestureEvent.DownInside || e.evt == GestureEvent.PanBegan)
                OnDown();
            else if (e.evt == GestureEvent.UpInside)
                OnUpInside();
            else if (e.evt == GestureEvent.UpOutside)
                OnUpOutside();
            else if (e.evt == GestureEvent.PanEnded)
            {
                // PrisaRa はUpOutsideが取れないので自分で実装する。。。
                if (e.point.X < 0 ||
                    e.point.X > this.Width ||
                    e.point.Y < 0 ||
                    e.point.Y > this.Height)
                {
                    // Points are in the view's coordinates. With Width 100, a pan ending at X 120
                    // comes here, while one ending at X 50 goes to OnUpInside.
                    OnUpOutside();
                }
                else
                {
                    OnUpInside();
                }
            }
        }
        #endregion

        #region touch

        public void OnDown()
        {
            // A disabled control ignores presses entirely, including the scale animation.
            if (!this.IsEnabled)
                return;

            // Clearing the flag keeps a long press from an earlier touch out of this one.
            this.isLongPress = false;

            if (InteractionMode == 0 || InteractionMode == 3)
            {
                TouchesHandler?.Invoke(this, new MultiStateEventArgs(RefId, MultiStateEvent.Down));
            }

            if (InteractionMode == 2 || InteractionMode == 3)
            {
                StartLongPressTimer();
            }

            // The press scales the view to ScaleFactor, and the release handlers scale it back to
            // 1.
            if (AnimationEnabled)
                this.ScaleTo(ScaleFactor, (uint)ScaleDuration);
        }

        public void OnUpInside()
        {
            if (!this.IsEnabled)
                return;

            // The timer stops before isLongPress is read, so a release before LongPressTimeRequest
            // leaves the flag false.
            StopLongPressTimer();

            // With InteractionMode 3, a long press raises LongPress and then UpInside on the same
            // release.
            if (isLongPress)
            {
                TouchesHandler?.Invoke(this, new MultiStateEventArgs(RefId, MultiStateEvent.LongPress));
            }

            if (InteractionMode == 0 || InteractionMode == 1 || InteractionMode == 3)
            {
                TouchesHandler?.Invoke(this, new MultiStateEventArgs(RefId, MultiStateEvent.UpInside));
            }

            if (AnimationEnabled)
                this.ScaleTo(1.0, (uint)ScaleDuration);
        }

        public virtual void OnUpOutside()
        {
            if (!this.IsEnabled)
                return;

            StopLongPressTimer();

            // After a long press, releasing outside raises nothing and skips the scale-back
            // animation.
            if (isLongPress)
                return;

            if (InteractionMode == 0 || InteractionMode == 3)
            {
                TouchesHandler?.Invoke(this, new MultiStateEventArgs(RefId, MultiStateEvent.UpOutside));
            }

            if (AnimationEnabled)
                this.ScaleTo(1.0, (uint)ScaleDuration);
        }

        void StartLongPressTimer()
        {
            if (lp_timer == null)
            {
                // The two-argument constructor sets the period to -1, so the callback runs once
                // after LongPressTimeRequest ms unless stopped first.
                lp_timer = new Timer(LongPressTimerElapsed, LongPressTimeRequest);
            }

            this.isLongPress = false;
            lp_timer.Start();
        }

        void StopLongPressTimer()
        {
            if (lp_timer == null)
                return;

            lp_timer.Stop();
            // A cancelled CancellationTokenSource stays cancelled, so the reference is dropped and
            // the next press builds a fresh timer.
            lp_timer = null;
        }

        /// <summary>
        /// Runs on a task started by Timer.Start through Task.Run, not on the UI thread; it only
        /// sets the flag that the release handlers read.
        /// </summary>
        void LongPressTimerElapsed()
        {
            this.isLongPress = true;
            StopLongPressTimer();
        }

        #endregion


        #region helper

        /// <summary>
        /// Copies cropRect out of bitmap into a new bitmap of the rectangle's size, with width and
        /// height truncated to whole pixels, so 99.7 becomes 99. Returns null for a null source or
        /// an empty or inverted rectangle.
        /// </summary>
        protected SKBitmap CropBitmap(SKBitmap bitmap, SKRect cropRect)
        {
            if (bitmap == null)
            {
                return null;
            }

            if (cropRect.Width <= 0 || cropRect.Height <= 0)
            {
                return null;
            }

            var newImage = new SKBitmap((int)cropRect.Width, (int)cropRect.Height);
            SKRect dest = new SKRect(0, 0, cropRect.Width, cropRect.Height);
            SKRect source =
                new SKRect(
                    cropRect.Left,
                    cropRect.Top,
                    cropRect.Right,
                    cropRect.Bottom);

            using (SKCanvas canvas = new SKCanvas(newImage))
            {
                // Starts the new bitmap fully transparent before the source region is drawn at its
                // origin.
                canvas.Clear();
                SKPaint paint = new SKPaint { IsAntialias = true };
                canvas.DrawBitmap(bitmap, source, dest, paint);
			}

			return newImage;
        }

        /// <summary>
        /// Copies CurrState into currState, and repaints when it differs from prevState or when
        /// bForceUpdate is set.
        /// </summary>
        void SetCurrState(bool bForceUpdate)
        {
            if (isInitialized == false)
                return;

            currState = CurrState;

            bool bStateChanged = false;

            // Clamping happens only on this path. States 3 with CurrState 5 gives currState 2, and
            // CurrState -1 gives 0. With States 0 the first step yields -1, and the second lifts
            // it back to 0.
            if (prevState != CurrState)
            {
                if (currState >= States)
                {
                    currState = States - 1;
                }

                if (currState < 0)
                {
                    currState = 0;
                }

                bStateChanged = true;
            }

            if (bStateChanged || bForceUpdate)
                InvalidateSurface();
        }

        void InvalidateSurface()
        {
            if (canvasView == null)
                return;

            canvasView.InvalidateSurface();
        }
        #endregion event

        #region Draw

        void CanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            SKImageInfo info = e.Info;
            SKSurface surface = e.Surface;
            SKCanvas canvas = surface.Canvas;
            // Clearing with BackColor first means the background still shows when no bitmap is
            // available.
            canvas.Clear(BackColor.ToSKColor());

            var bitmap = GetBitmapState(currState);

            if (bitmap == null)
            {
                return;
            }

            SKRect renderRect;
            // info.Rect is the surface size in pixels, so the fit is computed against the canvas
            // rather than the view's Width and Height.
            GetStretchModeRect((SKRect)info.Rect, bitmap.Width, bitmap.Height, out renderRect);

            if (renderRect.Width <= 0 || renderRect.Height <= 0)
            {
                return;
            }

            canvas.DrawBitmap(bitmap, renderRect);
        }

        /// <summary>
        /// Computes where the bitmap goes inside rect. For rect 200×100 and a 50×50 image, ratioW
        /// is 4 and ratioH is 2. AspectFit uses 2 and gives 50,0–150,100. AspectFill uses 4 and
        /// gives 0,-50–200,150, spilling past the top and bottom. None gives 75,25–125,75, and Fill
        /// uses rect as it is.
        /// </summary>
        void GetStretchModeRect(SKRect rect, float iw, float ih, out SKRect drawRect)
        {
            // Any other StretchMode keeps this empty rectangle, and the paint handler then skips
            // drawing.
            drawRect = new SKRect(0, 0, 0, 0);

            float ratioW = rect.Width / iw;
            float ratioH = rect.Height / ih;

            if (this.StretchMode == StretchMode.Fill)
            {
                drawRect = rect;
            }
            else if (this.StretchMode == StretchMode.AspectFit)
            {
                var ratio = System.Math.Min(ratioW, ratioH);

                drawRect.Left = rect.MidX - iw * ratio / 2;
                drawRect.Right = rect.MidX + iw * ratio / 2;

                drawRect.Top = rect.MidY - ih * ratio / 2;
                drawRect.Bottom = rect.MidY + ih * ratio / 2;
            }
            else if (this.StretchMode == StretchMode.AspectFill)
            {
                var ratio = System.Math.Max(ratioW, ratioH);

                drawRect.Left = rect.MidX - iw * ratio / 2;
                drawRect.Right = rect.MidX + iw * ratio / 2;

                drawRect.Top = rect.MidY - ih * ratio / 2;
                drawRect.Bottom = rect.MidY + ih * ratio / 2;
            }
            else if (this.StretchMode == StretchMode.None)
            {
                drawRect = SKRect.Create(rect.MidX - iw / 2, rect.MidY - ih / 2, iw, ih);
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// Runs before a property's value changes, so reading CurrState here captures the old value
        /// that SetCurrState compares against.
        /// </summary>
        protected override void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanging(propertyName);

            if (propertyName.CompareTo("CurrState") == 0)
            {
                prevState = CurrState;
            }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            Initialize();
            SetCurrState(false);
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName.CompareTo("CurrState") == 0)
            {
                // A state change repaints only if the new value differs from prevState.
                Initialize();
                SetCurrState(false);
            }
            else if (propertyName.CompareTo("ImageKey") == 0)
            {
                // Initialize loads frames only when none are cached yet; the forced repaint
                // redraws even if CurrState is unchanged.
                Initialize();
                SetCurrState(true);
            }
            else if (propertyName.CompareTo("States") == 0)
            {
                Initialize();
                SetCurrState(true);
            }
            else if (propertyName.CompareTo("BackColor") == 0)
            {
                InvalidateSurface();
            }

            else if (propertyName.CompareTo("IsEnabled") == 0)
            {
                // Disabling with this option shows the third frame. Setting CurrState re-enters
                // OnPropertyChanged, and the explicit SetCurrState(true) repaints even when
                // CurrState was already 2.
                if (!IsEnabled && ThirdStateIsDisabled && States >= 3)
                {
                    this.CurrState = 2;
                    SetCurrState(true);
                }
            }

            else if (propertyName.CompareTo("IsVisible") == 0)
            {
                Initialize();
                SetCurrState(true);
            }

        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Dropping the cached frames and the initialized flag lets Initialize load them again
            // using the ImageKey from the new context.
            isInitialized = false;
            bitmaps = null;

            Initialize();
            SetCurrState(true);
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            return base.OnMeasure(widthConstraint, heightConstraint);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Layout gives another chance to finish initialization when earlier attempts found no
            // image.
            Initialize();
            SetCurrState(false);
        }
        #endregion
    }
}
