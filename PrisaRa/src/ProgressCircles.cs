/*
 * Draws a line of circles with SkiaSharp and animates a fill that sweeps across them, as a busy
 * indicator. A direction string is parsed into a bit mask of axes. On every paint, GetCircleRect
 * lays out each circle's cell along those axes, GetGradientRect places a band one cell long at the
 * current position, and each circle is painted with a full-to-empty linear gradient that spans
 * that band. A Xamarin.Forms timer, started by StartAnimation or by setting IsAnimating, advances
 * position by Step and invalidates the canvas on each tick.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace PrisaRa
{
    public class ProgressCircles : ContentView
    {
        /// <summary>
        /// These flags are combined into the direction byte; after parsing, at most one vertical
        /// (TB/BT) bit and at most one horizontal (LR/RL) bit remain set.
        /// </summary>
        private const byte TB_MASK = 0x01; // 000000001
        private const byte BT_MASK = 0x02; // 000000010
        private const byte LR_MASK = 0x04; // 000000100
        private const byte RL_MASK = 0x08; // 000001000

        private SKCanvasView canvasView;
        /// <summary>
        /// Sweep progress as a fraction of the canvas size. OnTimerTick keeps it within 0 to 1, and
        /// GetGradientRect reads it on every paint.
        /// </summary>
        private float position;
        private bool isInProgress;
        private byte direction;
        private SKColor fullColor;
        private SKColor emptyColor;

        public string Direction
        {
            set { OnDirectionChanged(value); }
        }
        /// <summary>
        /// Setting a colour does not repaint; the new value shows on the next paint, for example
        /// the next timer tick.
        /// </summary>
        public Color FullColor
        {
            set { fullColor = value.ToSKColor(); }
        }
        public Color EmptyColor
        {
            set { emptyColor = value.ToSKColor(); }
        }
        #region "Bindable Properties"
        /// <summary>
        /// Setting IsAnimating starts or stops the timer through the OnPropertyChanged override
        /// below.
        /// </summary>
        public static readonly BindableProperty IsAnimatingProperty =
            BindableProperty.Create(nameof(IsAnimating), typeof(bool), typeof(ProgressCircles), false, BindingMode.OneWay);
        public bool IsAnimating
        {
            get { return (bool)GetValue(IsAnimatingProperty); }
            set { SetValue(IsAnimatingProperty, value); }
        }
        #endregion

        /// <summary>
        /// The timer interval is read only when StartAnimation creates the timer, so a change takes
        /// effect on the next start.
        /// </summary>
        public double UpdateTime { get; set; } = 50; // msec
        /// <summary>
        /// Added to position on each tick. With the defaults (0.05 every 50 ms), position passes 1
        /// and wraps to 0 after about twenty ticks, roughly one second per sweep.
        /// </summary>
        public float Step { get; set; } = 0.05f;
        /// <summary>
        /// The number of circles and the gap in pixels between their cells; both enter the
        /// cell-size formula in GetCircleRect and GetGradientRect.
        /// </summary>
        public int NCircles { get; set; } = 3;
        public int Spacing { get; set; } = 20;

        System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();

        public ProgressCircles()
        {
            canvasView = new SKCanvasView();
            canvasView.PaintSurface += OnCanvasViewPaintSurface;
            Content = canvasView;
            isInProgress = false;
            position = 0f;
            // The default sets both a vertical and a horizontal bit, so the circles step
            // diagonally from top-left to bottom-right.
            Direction = "top-bottom;left-right";
            FullColor = Color.Green;
            EmptyColor = Color.WhiteSmoke;
        }
        /// <summary>
        /// Parses a semicolon-separated list of tokens, compared case-insensitively, into the bit
        /// mask. Unknown tokens are ignored and tokens are not trimmed, so " left-right" matches
        /// nothing. Null, or a string with no valid token, leaves direction at 0; every circle and
        /// the band then span the whole canvas.
        /// </summary>
        void OnDirectionChanged(string dir)
        {
            direction = 0;
            if(dir!=null)
            {
                string[] directions = dir.Split(';');
                for (int i = 0; i < directions.Length; i++)
                {
                    // The mask check stops a repeated token from being added twice, which with +=
                    // would carry into the next bit (TB_MASK + TB_MASK equals BT_MASK).
                    if (directions[i].ToLower().CompareTo("top-bottom") == 0 && (direction & TB_MASK) == 0)
                        direction += TB_MASK;
                    else if (directions[i].ToLower().CompareTo("bottom-top") == 0 && (direction & BT_MASK) == 0)
                        direction += BT_MASK;
                    else if (directions[i].ToLower().CompareTo("left-right") == 0 && (direction & LR_MASK) == 0)
                        direction += LR_MASK;
                    else if (directions[i].ToLower().CompareTo("right-left") == 0 && (direction & RL_MASK) == 0)
                        direction += RL_MASK;
                }
                // Opposite directions on one axis resolve to top-bottom (or left-right) by
                // assignment, which replaces the whole mask: "top-bottom;bottom-top;left-right"
                // ends up as top-bottom only.
                if ((direction & TB_MASK) != 0 && (direction & BT_MASK) != 0) direction = TB_MASK;
                if ((direction & LR_MASK) != 0 && (direction & RL_MASK) != 0) direction = LR_MASK;
            }
        }
        /// <summary>
        /// Repaints from scratch: it clears the surface, then for each circle computes its cell,
        /// picks a paint from the code that ShouldCircleUseShader returns, and draws the largest
        /// circle that fits the cell, centred in it.
        /// </summary>
        void OnCanvasViewPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            SKImageInfo info = args.Info;
            SKSurface surface = args.Surface;
            SKCanvas canvas = surface.Canvas;

            canvas.Clear();

            using (SKPaint paint = new SKPaint())
            {
                SKRect gradRect = GetGradientRect(info.Rect);
                
                for (int i = 0; i < NCircles; i++)
                {
                    SKRect circleRect = GetCircleRect(i, info.Rect);

                    // One SKPaint is shared by all circles, so its colour and shader are reset
                    // here before each circle's case is applied.
                    paint.Color = emptyColor;
                    paint.Shader = null;
                    paint.IsAntialias = true;
                    // Code 0 paints the circle with the full-to-empty gradient that spans the
                    // moving band.
                    int use_shader = ShouldCircleUseShader(gradRect, circleRect);
                    if (use_shader == 0)
                        paint.Shader = GetCircleLinearGradient(gradRect, circleRect);
                    else if(use_shader == -1)
                    {
                        paint.Color = fullColor;
                        paint.Shader = GetFullToEmptyCircleLinearGradient(gradRect, circleRect);
                    }
                    else if (use_shader == -2)
                    {
                        paint.Color = fullColor;
                        paint.Shader = null;
                    }
                    else if (use_shader == 1)
                    {
                        paint.Color = emptyColor;
                        paint.Shader = null;
                    }
                    else if (use_shader == 2)
                    {
                        paint.Color = emptyColor;
                        paint.Shader = GetEmptyToFullCircleLinearGradient(gradRect, circleRect);
                    }

                    // Cells need not be square, so the radius is half the shorter side; on an axis
                    // with no direction bit the cell spans the whole canvas.
                    float radius = Math.Min(circleRect.Width / 2, circleRect.Height / 2);
                    canvas.DrawCircle(circleRect.MidX, circleRect.MidY, radius, paint);
                }
            }
        }

        int ShouldCircleUseShader(SKRect gradRect, SKRect circleRect)
        {
            return 0;
        }
        /// <summary>
        /// Places the band one cell long on each active axis, with its leading edge at position
        /// times the canvas size. Example: width 300, 3 circles and spacing 20 give cells 86.67
        /// wide. At position 0.5, left-right yields Left 150 and Right 236.67, and right-left
        /// yields Left 63.33 and Right 150. On an inactive axis the band covers the whole canvas.
        /// </summary>
        SKRect GetGradientRect(SKRect canvasRect)
        {
            SKRect gradRect = SKRect.Empty;
            float width = (canvasRect.Width - (NCircles-1) * Spacing) / NCircles;
            float height = (canvasRect.Height - (NCircles - 1) * Spacing) / NCircles;

            if ((direction & TB_MASK) != 0)
            {
                gradRect.Top = canvasRect.Height * position;
                gradRect.Bottom = canvasRect.Height * position + height;
            }
            else if ((direction & BT_MASK) != 0)
            {
                gradRect.Top = canvasRect.Height * (1 - position) - height;
                gradRect.Bottom = canvasRect.Height * (1 - position);
            }
            else
            {
                gradRect.Top = canvasRect.Top;
                gradRect.Bottom = canvasRect.Bottom;
            }
            if ((direction & LR_MASK) != 0)
            {
                gradRect.Left = canvasRect.Width * position;
                gradRect.Right = canvasRect.Width * position + width;
            }
            else if ((direction & RL_MASK) != 0)
            {
                gradRect.Left = canvasRect.Width * (1 - position) - width;
                gradRect.Right = canvasRect.Width * (1 - position);
            }
            else
            {
                gradRect.Left = canvasRect.Left;
                gradRect.Right = canvasRect.Right;
            }
            return gradRect;
        }
        /// <summary>
        /// Splits the canvas into NCircles equal cells separated by Spacing. Circle i starts i
        /// steps of (cell + spacing) from the leading edge and ends the mirrored number of steps
        /// short of the far edge. Example: width 300, 3 circles and spacing 20 give a cell of 86.67
        /// and a step of 106.67. Left-right yields the cells 0–86.67, 106.67–193.33 and 213.33–300.
        /// Right-left reverses the order, so i = 0 is the rightmost cell. An out-of-range i returns
        /// an empty rect.
        /// </summary>
        SKRect GetCircleRect(int i, SKRect canvasRect)
        {
            SKRect circleRect = SKRect.Empty;
            if (i < 0 || i >= NCircles) return circleRect;
            float width = (canvasRect.Width - (NCircles - 1) * Spacing) / NCircles;
            float height = (canvasRect.Height - (NCircles - 1) * Spacing) / NCircles;
            if ((direction & TB_MASK) != 0)
            {
                circleRect.Top = (height + Spacing) * i;
                circleRect.Bottom = (canvasRect.Height) - (height + Spacing) * (NCircles - i - 1);
            }
            else if ((direction & BT_MASK) != 0)
            {
                circleRect.Top = (height + Spacing) * (NCircles - i - 1);
                circleRect.Bottom = (canvasRect.Height) - (height + Spacing) * i;
            }
            else
            {
                circleRect.Top = canvasRect.Top;
                circleRect.Bottom = canvasRect.Bottom;
            }
            if ((direction & LR_MASK) != 0)
            {
                circleRect.Left = (width + Spacing) * i;
                circleRect.Right = (canvasRect.Width) - (width + Spacing) * (NCircles - i - 1);
            }
            else if ((direction & RL_MASK) != 0)
            {
                circleRect.Left = (width + Spacing) * (NCircles - i - 1);
                circleRect.Right = (canvasRect.Width) - (width + Spacing) * i;
            }
            else
            {
                circleRect.Left = canvasRect.Left;
                circleRect.Right = canvasRect.Right;
            }
            
            return circleRect;
        }
        /// <summary>
        /// The gradient runs from fullColor at the band's leading edge to emptyColor at its
        /// trailing edge. Clamp extends both end colours past the band, so the part of a circle
        /// behind the band shows fullColor and the part ahead of it shows emptyColor. On an
        /// inactive axis both points share the circle's centre coordinate, so the colour varies
        /// only along the active axis.
        /// </summary>
        SKShader GetCircleLinearGradient(SKRect gradRect, SKRect circleRect)
        {
            SKPoint end = new SKPoint();
            SKPoint start = new SKPoint();

            if ((direction & TB_MASK) != 0)
            {
                start.Y = gradRect.Top;
                end.Y = gradRect.Bottom;
            }
            else if((direction & BT_MASK)!=0)
            {
                start.Y = gradRect.Bottom;
                end.Y = gradRect.Top;
            }
            else
            {
                start.Y = circleRect.MidY;
                end.Y = circleRect.MidY;
            }
            if ((direction & LR_MASK) != 0)
            {
                start.X = gradRect.Left;
                end.X = gradRect.Right;
            }
            else if ((direction & RL_MASK) != 0)
            {
                start.X = gradRect.Right;
                end.X = gradRect.Left;
            }
            else
            {
                start.X = circleRect.MidX;
                end.X = circleRect.MidX;
            }

            return SKShader.CreateLinearGradient(start, end,
                new SKColor[] { fullColor, emptyColor },
                null,
                SKShaderTileMode.Clamp);
        }
        SKShader GetFullToEmptyCircleLinearGradient(SKRect gradRect, SKRect circleRect)
        {
            SKPoint end = new SKPoint();
            SKPoint start = new SKPoint();
            byte alphaY = 255, alphaX = 255;

            if ((direction & TB_MASK) != 0)
            {
                start.Y = gradRect.Top;
                end.Y = circleRect.Bottom;
                alphaY = (byte)(255 * (end.Y - start.Y) / gradRect.Height);
            }
            else if ((direction & BT_MASK) != 0)
            {
                start.Y = gradRect.Bottom;
                end.Y = circleRect.Top;
                alphaY = (byte)(255 * (start.Y - end.Y) / gradRect.Height);
            }
            else
            {
                start.Y = circleRect.MidY;
                end.Y = circleRect.MidY;
            }
            if ((direction & LR_MASK) != 0)
            {
                start.X = gradRect.Left;
                end.X = circleRect.Right;
                alphaX = (byte)(255 * (end.X - start.X) / gradRect.Width);
            }
            else if ((direction & RL_MASK) != 0)
            {
                start.X = gradRect.Right;
                end.X = circleRect.Left;
                alphaX = (byte)(255 * (start.X - end.X) / gradRect.Width);
            }
            else
            {
                start.X = circleRect.MidX;
                end.X = circleRect.MidX;
            }

            SKColor CC = MixColors(fullColor, emptyColor, Math.Min(alphaX, alphaY));
            return SKShader.CreateLinearGradient(start, end,
                new SKColor[] { fullColor, CC },
                null,
                SKShaderTileMode.Clamp);
        }
        SKShader GetEmptyToFullCircleLinearGradient(SKRect gradRect, SKRect circleRect)
        {
            SKPoint end = new SKPoint();
            SKPoint start = new SKPoint();
            byte alphaY = 255, alphaX = 255;

            if ((direction & TB_MASK) != 0)
            {
                start.Y = gradRect.Top;
                end.Y = circleRect.Bottom;
                alphaY = (byte)(255 * (end.Y) / gradRect.Height);
            }
            else if ((direction & BT_MASK) != 0)
            {
                start.Y = circleRect.Bottom;
                end.Y = gradRect.Top;
                alphaY = (byte)(255 * (end.Y) / gradRect.Height);
            }
            else
            {
                start.Y = circleRect.MidY;
                end.Y = circleRect.MidY;
            }
            if ((direction & LR_MASK) != 0)
            {
                start.X = gradRect.Left;
                end.X = circleRect.Right;
                alphaX = (byte)(255 * (end.X) / gradRect.Width);
            }
            else if ((direction & RL_MASK) != 0)
            {
                start.X = circleRect.Right;
                end.X = gradRect.Left;
                alphaX = (byte)(255 * (end.X) / gradRect.Width);
            }
            else
            {
                start.X = circleRect.MidX;
                end.X = circleRect.MidX;
            }

            SKColor CC = MixColors(fullColor, emptyColor, Math.Min(alphaX, alphaY));
            return SKShader.CreateLinearGradient(start, end,
                new SKColor[] { CC, emptyColor },
                null,
                SKShaderTileMode.Clamp);
        }
        SKColor MixColors(SKColor c1, SKColor c2, byte alpha)
        {
            byte Red = (byte)((c1.Red + c2.Red) / 2);
            byte Green = (byte)((c1.Green + c2.Green) / 2);
            byte Blue = (byte)((c1.Blue + c2.Blue) / 2);
            byte Alpha = (byte)((alpha / 255)*(c1.Alpha + c2.Alpha) / 2);
            return new SKColor(Red, Green, Blue, Alpha);
        }
        /// <summary>
        /// The isInProgress guard keeps a second call from scheduling a second timer. Position
        /// restarts at 0, so each run sweeps from the leading edge.
        /// </summary>
        public void StartAnimation()
        {
            if (isInProgress) return;
            isInProgress = true;
            position = 0.0f;
            stopwatch.Start();
            // The timer keeps firing as long as OnTimerTick returns true, that is, until
            // StopAnimation is called.
            Device.StartTimer(TimeSpan.FromMilliseconds(UpdateTime), OnTimerTick);
        }
        /// <summary>
        /// Only clears the flag. The timer that is already scheduled fires once more, advancing and
        /// repainting, and then stops because OnTimerTick returns false.
        /// </summary>
        public void StopAnimation()
        {
            if (!isInProgress) return;
            isInProgress = false;
            stopwatch.Stop();
        }
        /// <summary>
        /// Runs on each timer interval: it advances the sweep, wraps it to 0 once it passes 1,
        /// requests a repaint, and tells the timer whether to keep firing.
        /// </summary>
        bool OnTimerTick()
        {
            position = position + Step;
            if (position > 1)
                position = 0;
            
            canvasView.InvalidateSurface();

            return isInProgress;
        }
        /// <summary>
        /// Beyond the base notification, repaints when WidthRequest or HeightRequest changes,
        /// because the cell layout depends on the canvas size. It also maps IsAnimating to
        /// StartAnimation or StopAnimation, whose guards make setting the same value twice
        /// harmless.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName.CompareTo("WidthRequest") == 0)
                canvasView.InvalidateSurface();
            else if (propertyName.CompareTo("HeightRequest") == 0)
                canvasView.InvalidateSurface();
            else if (propertyName.CompareTo("IsAnimating") == 0)
            {
                if (IsAnimating) StartAnimation();
                else StopAnimation();
            }
        }
    }
}
