/*
 * Draws a circular arc gauge with an optional image frame in its centre and reports touches on it.
 * The constructor stacks two SkiaSharp canvases in one grid cell, with the image canvas behind and
 * the arc canvas on top. It builds the two stroke paints once and subscribes to gestures. Bindable
 * property changes arrive in OnPropertyChanged, which refreshes the matching paint or retries
 * loading image frames, then invalidates the canvas or canvases that depend on that property. The
 * image comes from a resource strip cut into States equal-width frames, and CurrState picks which
 * frame is drawn; gestures are forwarded through TouchesHandler tagged with RefId.
 */
using System;
using System.Runtime.CompilerServices;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using static System.Math;

using Point = Xamarin.Forms.Point;

namespace PrisaRa
{
    public class Gauge : GestureView
	{
		/// <summary>
		/// Identifier copied into every GaugeEventArgs this gauge raises; it is -1 until a caller
		/// assigns one.
		/// </summary>
		public int RefId { get; set; } = -1;

        /// <summary>
        /// Selects whether the thin empty track runs along the middle of the value band or hugs its
        /// outer edge; see the arc paint handler.
        /// </summary>
        public static readonly BindableProperty GaugeTypeProperty =
			BindableProperty.Create(propertyName: "GaugeType",
									returnType: typeof(GaugeType),
									declaringType: typeof(Gauge),
									defaultValue: GaugeType.EmptyExternalLine);
		public GaugeType GaugeType
		{
			get => (GaugeType)GetValue(GaugeTypeProperty);
			set => SetValue(GaugeTypeProperty, value);
		}

		/// <summary>
		/// Fraction of the sweep covered by the value arc; only values above 0 and up to 1 draw an
		/// arc.
		/// </summary>
		public static readonly BindableProperty ValueProperty =
			BindableProperty.Create(propertyName: "Value",
									returnType: typeof(float),
									declaringType: typeof(Gauge),
									defaultValue: 0.0f);
		public float Value
		{
			get { return (float)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public static readonly BindableProperty EmptyStrokeColorProperty =
			BindableProperty.Create(propertyName: "EmptyStrokeColor",
									returnType: typeof(Color),
									declaringType: typeof(Gauge),
									defaultValue: Color.Blue);
		public Color EmptyStrokeColor
		{
			get { return (Color)GetValue(EmptyStrokeColorProperty); }
			set { SetValue(EmptyStrokeColorProperty, value); }
		}

		public static readonly BindableProperty FullStrokeColorProperty =
			BindableProperty.Create(propertyName: "FullStrokeColor",
									returnType: typeof(Color),
									declaringType: typeof(Gauge),
									defaultValue: Color.Red);
		public Color FullStrokeColor
		{
			get { return (Color)GetValue(FullStrokeColorProperty); }
			set { SetValue(FullStrokeColorProperty, value); }
		}

		public static readonly BindableProperty EmptyStrokeWidthProperty =
			BindableProperty.Create(propertyName: "EmptyStrokeWidth",
									returnType: typeof(float),
									declaringType: typeof(Gauge),
									defaultValue: 5.0f);
		public float EmptyStrokeWidth
		{
			get { return (float)GetValue(EmptyStrokeWidthProperty); }
			set { SetValue(EmptyStrokeWidthProperty, value); }
		}

		public static readonly BindableProperty FullStrokeWidthProperty =
			BindableProperty.Create(propertyName: "FullStrokeWidth",
									returnType: typeof(float),
									declaringType: typeof(Gauge),
									defaultValue: 20.0f);
		public float FullStrokeWidth
		{
			get { return (float)GetValue(FullStrokeWidthProperty); }
			set { SetValue(FullStrokeWidthProperty, value); }
		}

		public static readonly BindableProperty EmptyStrokeCapProperty =
			BindableProperty.Create(propertyName: "EmptyStrokeCap",
									returnType: typeof(StrokeCap),
									declaringType: typeof(Gauge),
									defaultValue: StrokeCap.Butt);
		public StrokeCap EmptyStrokeCap
		{
			get => (StrokeCap)GetValue(EmptyStrokeCapProperty);
			set => SetValue(EmptyStrokeCapProperty, value);
		}

		public static readonly BindableProperty FullStrokeCapProperty =
			BindableProperty.Create(propertyName: "FullStrokeCap",
									returnType: typeof(StrokeCap),
									declaringType: typeof(Gauge),
									defaultValue: StrokeCap.Butt);
		public StrokeCap FullStrokeCap
		{
			get => (StrokeCap)GetValue(FullStrokeCapProperty);
			set => SetValue(FullStrokeCapProperty, value);
		}

		public static readonly BindableProperty CenterBackgroundColorProperty =
			BindableProperty.Create(propertyName: "CenterBackgroundColor",
									returnType: typeof(Color),
									declaringType: typeof(Gauge),
									defaultValue: Color.LightGray);
		public Color CenterBackgroundColor
		{
			get { return (Color)GetValue(CenterBackgroundColorProperty); }
			set { SetValue(CenterBackgroundColorProperty, value); }
		}

		public static readonly BindableProperty CurrStateProperty =
			BindableProperty.Create(propertyName: "CurrState",
									returnType: typeof(int),
									declaringType: typeof(MultiState),
									defaultValue: 0);
		public int States
		{
			get { return (int)GetValue(StatesProperty); }
			set { SetValue(StatesProperty, value); }
		}

		/// <summary>
		/// Number of equal-width frames the image strip is split into; the default of zero means no
		/// image is loaded.
		/// </summary>
		public static readonly BindableProperty StatesProperty =
			BindableProperty.Create(propertyName: "States",
									returnType: typeof(int),
									declaringType: typeof(MultiState),
									defaultValue: 0);
		/// <summary>
		/// Zero-based index of the frame to show; painting skips the image when it is at or beyond
		/// the number of loaded frames.
		/// </summary>
		public int CurrState
		{
			get { return (int)GetValue(CurrStateProperty); }
			set { SetValue(CurrStateProperty, value); }
		}

		/// <summary>
		/// Resource key passed to the platform IImageUtils service to fetch the image strip; null
		/// means no image.
		/// </summary>
		public static readonly BindableProperty ImageKeyProperty =
			BindableProperty.Create(propertyName: "ImageKey",
									returnType: typeof(string),
									declaringType: typeof(MultiState),
									defaultValue: null);
		public string ImageKey
		{
			get { return (string)GetValue(ImageKeyProperty); }
			set { SetValue(ImageKeyProperty, value); }
		}

		/// <summary>
		/// StartAngle and EndAngle are degrees on the Skia circle, where 0 points right and angles
		/// grow clockwise on screen; they are plain properties, so setting them does not redraw by
		/// itself.
		/// </summary>
		public int StartAngle { get; set; } = 135;

		public int EndAngle { get; set; } = 45;

		public bool Clockwise { get; set; } = true;

		/// <summary>
		/// Guards InitializeGauge so the two stroke paints are created only once.
		/// </summary>
		private bool isInitialized;
		private SKCanvasView gaugeCanvasView;
		private SKPaint emptyStrokePaint = null;
		private SKPaint fullStrokePaint = null;
		private SKCanvasView imageCanvasView;
		/// <summary>
		/// Becomes true only after every frame was cut; it stays false after a failed load, so a
		/// later ImageKey, States or CurrState change tries again.
		/// </summary>
		private bool isImageInitialized;
		/// <summary>
		/// One cropped bitmap per state, or null while no image is loaded.
		/// </summary>
		SKBitmap[] bitmaps;

		/// <summary>
		/// Both canvases share cell 0,0, and the image canvas is added first so the arc canvas
		/// draws over it; InitializeGauge runs last, after both canvases exist, so its redraw
		/// request reaches the arc canvas.
		/// </summary>
		public Gauge()
        {
			isInitialized = false;
			gaugeCanvasView = new SKCanvasView();
			gaugeCanvasView.PaintSurface += GaugeCanvasView_PaintSurface;
			imageCanvasView = new SKCanvasView();
			imageCanvasView.PaintSurface += ImageCanvasView_PaintSurface;
			Grid grid = new Grid();
			grid.Children.Add(imageCanvasView, 0, 0);
			grid.Children.Add(gaugeCanvasView, 0, 0);
			Content = grid;
			GestureDetected += Gauge_GestureDetected;
			InitializeGauge();
		}

		void InitializeGauge()
        {
			if(isInitialized)
            {
				return;
            }
			// Paints are built from the current bindable values; later changes go through
			// UpdateEmptyPaint and UpdateFullPaint, which change these same objects instead of
			// replacing them.
			emptyStrokePaint = new SKPaint()
			{
				Style = SKPaintStyle.Stroke,
				Color = EmptyStrokeColor.ToSKColor(),
				StrokeWidth = EmptyStrokeWidth,
				StrokeCap = ToSKStrokeCap(EmptyStrokeCap),
				IsAntialias = true,
			};
			fullStrokePaint = new SKPaint()
			{
				Style = SKPaintStyle.Stroke,
				Color = FullStrokeColor.ToSKColor(),
				StrokeWidth = FullStrokeWidth,
				StrokeCap = ToSKStrokeCap(FullStrokeCap),
				IsAntialias = true
			};
			isInitialized = true;
			InvalidateGaugeCanvasView();
		}

		SKStrokeCap ToSKStrokeCap(StrokeCap val)
        {
			// Any cap other than Round or Square falls back to Butt.
			return val == StrokeCap.Round ? SKStrokeCap.Round : (val == StrokeCap.Square ? SKStrokeCap.Square : SKStrokeCap.Butt);
		}

		void Gauge_GestureDetected(object sender, GestureEventArgs e)
        {
			// A disabled gauge raises no touch events, and gesture kinds other than the four
			// handled below are ignored.
			if (!IsEnabled) return;
			if(e.evt == GestureEvent.Down)
            {
				TouchesHandler?.Invoke(this, new GaugeEventArgs(RefId, GaugeEvent.Down));
            }
			else if (e.evt == GestureEvent.UpInside)
			{
				TouchesHandler?.Invoke(this, new GaugeEventArgs(RefId, GaugeEvent.UpInside));
			}
			else if (e.evt == GestureEvent.UpOutside)
			{
				TouchesHandler?.Invoke(this, new GaugeEventArgs(RefId, GaugeEvent.UpOutside));
			}
			else if(e.evt == GestureEvent.Cancelled)
            {
				TouchesHandler?.Invoke(this, new GaugeEventArgs(RefId, GaugeEvent.Cancelled));
			}
		}

		/// <summary>
		/// Copies every empty-track property into the existing paint, so a change to any one of
		/// color, width or cap refreshes all of them before the redraw.
		/// </summary>
		void UpdateEmptyPaint()
        {
			emptyStrokePaint.Color = EmptyStrokeColor.ToSKColor();
			emptyStrokePaint.StrokeWidth = EmptyStrokeWidth;
			emptyStrokePaint.Style = SKPaintStyle.Stroke;
			emptyStrokePaint.StrokeCap = ToSKStrokeCap(EmptyStrokeCap);
			InvalidateGaugeCanvasView();
		}

		void UpdateFullPaint()
        {
			fullStrokePaint.Color = FullStrokeColor.ToSKColor();
			fullStrokePaint.StrokeWidth = FullStrokeWidth;
			fullStrokePaint.Style = SKPaintStyle.Stroke;
			fullStrokePaint.StrokeCap = ToSKStrokeCap(FullStrokeCap);
			InvalidateGaugeCanvasView();
		}

		void GaugeCanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
			SKImageInfo info = e.Info;
			SKSurface surface = e.Surface;
			SKCanvas canvas = surface.Canvas;
			canvas.Clear(SKColors.Transparent);
			// Sweep from StartAngle round to EndAngle. With the defaults 135 and 45 it is |360 +
			// 45 - 135| = 270 degrees, running from lower left over the top to lower right.
			float arcAngle = Abs(360 + EndAngle - StartAngle);
			// Integer halves of the pixel size: a 301x200 surface gives Min(150, 100) = 100, the
			// largest circle centred on the surface.
			double radius = Min(info.Width / 2, info.Height / 2);
			SKRect outerRect = new SKRect((float)(info.Width / 2 - radius),
											   (float)(info.Height / 2 - radius),
											   (float)(info.Width / 2 + radius),
											   (float)(info.Height / 2 + radius));
			// EmptyCenteredLine puts the empty track on the centre line of the value band. It is
			// drawn first, so the value arc covers it where both overlap.
			if (GaugeType == GaugeType.EmptyCenteredLine)
            {
				double centeredR = radius - FullStrokeWidth / 2.0f;
				SKRect centeredRect = new SKRect((float)(info.Width / 2 - centeredR),
												   (float)(info.Height / 2 - centeredR),
												   (float)(info.Width / 2 + centeredR),
												   (float)(info.Height / 2 + centeredR));
				SKPath path = new SKPath();
				// ArcTo with forceMoveTo true starts the arc as a new contour, so no line is
				// stroked from this point to the arc's start.
				path.MoveTo(outerRect.Width / 2, outerRect.Height / 2);
				path.ArcTo(centeredRect, StartAngle, arcAngle, true);
				canvas.Save();
				canvas.DrawPath(path, emptyStrokePaint);
				canvas.Restore();
			}
			// The value arc is inset by half its own stroke width so the stroke's outer edge
			// touches the bounding circle. Its sweep is arcAngle * Value: 0.5 with the default 270
			// degrees ends at 135 + 135 = 270, straight up.
			if (Value > 0 && Value <= 1)
			{
				double currentR = radius - FullStrokeWidth / 2.0f;
				SKRect currentRect = new SKRect((float)(info.Width / 2 - currentR),
											   (float)(info.Height / 2 - currentR),
											   (float)(info.Width / 2 + currentR),
											   (float)(info.Height / 2 + currentR));
				SKPath path = new SKPath();
				path.MoveTo(outerRect.Width / 2, outerRect.Height / 2);
				path.ArcTo(currentRect, StartAngle, arcAngle * Value, true);
				canvas.Save();
				canvas.DrawPath(path, fullStrokePaint);
				canvas.Restore();
			}
			// EmptyExternalLine insets the empty track by its own half width so it hugs the outer
			// edge. It is drawn after the value arc so it stays visible on top.
			if (GaugeType == GaugeType.EmptyExternalLine)
			{
				double centeredR = radius - EmptyStrokeWidth / 2.0f;
				SKRect centeredRect = new SKRect((float)(info.Width / 2 - centeredR),
												   (float)(info.Height / 2 - centeredR),
												   (float)(info.Width / 2 + centeredR),
												   (float)(info.Height / 2 + centeredR));
				SKPath path = new SKPath();
				path.MoveTo(outerRect.Width / 2, outerRect.Height / 2);
				path.ArcTo(centeredRect, StartAngle, arcAngle, true);
				canvas.Save();
				canvas.DrawPath(path, emptyStrokePaint);
				canvas.Restore();
			}
		}

		/// <summary>
		/// Converts degrees to radians and offsets from origin; because y grows downward, larger
		/// angles move clockwise on screen.
		/// </summary>
		Point PointOnCircle(double radius, double angleInDegrees, Point origin)
		{
			double x = radius * Cos(angleInDegrees * PI / 180) + origin.X;
			double y = radius * Sin(angleInDegrees * PI / 180) + origin.Y;
            return new Point(x, y);
		}

		/// <summary>
		/// Loads the image strip and slices it into States frames of equal width; a 300 px strip
		/// with 3 states gives frames covering x 0-100, 100-200 and 200-300. Any failed check
		/// leaves bitmaps null.
		/// </summary>
		void InitializeImage()
        {
			// Once frames have loaded this returns at once, so later ImageKey or States changes do
			// not replace them.
			if (isImageInitialized) return;
			if (bitmaps != null) return;
			bool success = false;
			if(ImageKey != null)
            {
				if(States > 0 && CurrState < States)
				{
					IImageUtils iImageUtils = DependencyService.Get<IImageUtils>();
					if(iImageUtils != null)
					{
						SKBitmap bitmap = iImageUtils.GetSKBitmapFromResources(ImageKey);
						if (bitmap != null)
						{
							if (bitmap.Width != 0 && bitmap.Height != 0)
							{
								// The width must divide evenly so every frame starts and ends on a
								// whole pixel.
								if (bitmap.Width % States == 0)
								{
									float stateWidth = (float)bitmap.Width / States;
									if (stateWidth > 0)
									{
										float stateHeight = (float)bitmap.Height;
										bitmaps = new SKBitmap[States];
										if (bitmaps != null)
										{
											int i;
											for (i = 0; i < States; i++)
											{
												SKRect cropRect = new SKRect(i * stateWidth, 0, (i + 1) * stateWidth, stateHeight);
												bitmaps[i] = CropBitmap(bitmap, cropRect);
												if (bitmaps[i] == null)
												{
													// A failed crop ends the loop with i below States,
													// which leaves success false and discards the
													// partial array.
													break;
												}
											}
											if(i == States)
                                            {
												success = true;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			if (!success)
			{
				bitmaps = null;
			}
			isImageInitialized = success;
		}

		/// <summary>
		/// Copies the source rectangle into a new, cleared bitmap of the same size by drawing it at
		/// the origin; fractional sizes are truncated to whole pixels.
		/// </summary>
		SKBitmap CropBitmap(SKBitmap bitmap, SKRect cropRect)
        {
			if (bitmap == null) return null;
			if (cropRect.Width <= 0 || cropRect.Height <= 0) return null;
			SKBitmap cropped = new SKBitmap((int)cropRect.Width, (int)cropRect.Height);
			SKRect dest = new SKRect(0, 0, cropRect.Width, cropRect.Height);
			SKRect source = new SKRect(cropRect.Left, cropRect.Top, cropRect.Right, cropRect.Bottom);
			using (SKCanvas canvas = new SKCanvas(cropped))
			{
				canvas.Clear();
				canvas.DrawBitmap(bitmap, source, dest);
			}
			return cropped;
		}

		void ImageCanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
		{
			// Without frames the surface is not touched at all.
			if (bitmaps == null) return;
			SKImageInfo info = e.Info;
			SKSurface surface = e.Surface;
			SKCanvas canvas = surface.Canvas;
			canvas.Clear();
			// When CurrState is at or beyond the frame count, this returns after clearing, so the
			// centre shows nothing.
			if (bitmaps.Length <= CurrState) return;
			if (bitmaps[CurrState] == null) return;
			SKRect rect = info.Rect;
			if (rect.Width <= 0 || rect.Height <= 0) return;
			// The image area is the square inscribed in the circle left inside the value band,
			// with side sqrt(2) * (min side - 2 * FullStrokeWidth) / 2. A 200x200 surface with
			// FullStrokeWidth 20 gives 160 and a square about 113 px wide.
			float minimum = Min(rect.Width, rect.Height) - 2 * FullStrokeWidth;
			float partialSize = (float)Sqrt(2) * minimum/2;
			SKRect r1 = new SKRect(rect.MidX - partialSize/2, rect.MidY - partialSize/2,
								   rect.MidX + partialSize/2, rect.MidY + partialSize/2);
			if (r1.Width <= 0 || r1.Height <= 0) return;
			// A uniform scale fits the frame inside that square and keeps its aspect ratio. A
			// 100x50 frame gets Min(1.13, 2.26) = 1.13 and is drawn about 113x57, centred.
			float a1 = r1.Width / bitmaps[CurrState].Width;
			float a2 = r1.Height / bitmaps[CurrState].Height;
			float mini = Min(a1, a2);
			SKRect r2 = new SKRect();
			r2.Left = r1.MidX - bitmaps[CurrState].Width * mini / 2;
			r2.Right = r1.MidX + bitmaps[CurrState].Width * mini / 2;
			r2.Top = r1.MidY - bitmaps[CurrState].Height * mini / 2;
			r2.Bottom = r1.MidY + bitmaps[CurrState].Height * mini / 2;
			using (SKPaint paint = new SKPaint())
			{
				paint.Color = CenterBackgroundColor.ToSKColor();
				paint.IsAntialias = true;
				paint.Style = SKPaintStyle.Fill;

				// A disc as wide as the scaled frame is filled with CenterBackgroundColor behind
				// the bitmap.
				canvas.DrawCircle(r2.MidX, r2.MidY, r2.Width / 2, paint);
			}
			canvas.DrawBitmap(bitmaps[CurrState], r2);
		}

        /// <summary>
        /// Routes each bindable property change to the paint or canvas that depends on it; other
        /// names get only the base handling.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			if (propertyName.CompareTo("WidthRequest") == 0)
			{
				InvalidateGaugeCanvasView();
			}
			else if (propertyName.CompareTo("HeightRequest") == 0)
			{
				InvalidateGaugeCanvasView();
			}
			else if (propertyName.CompareTo("EmptyStrokeColor") == 0)
			{
				UpdateEmptyPaint();
			}
			else if (propertyName.CompareTo("FullStrokeColor") == 0 ||
					 propertyName.CompareTo("FullStrokeCap") == 0)
			{
				UpdateFullPaint();
			}
			else if (propertyName.CompareTo("EmptyStrokeWidth") == 0 ||
					 propertyName.CompareTo("EmptyStrokeCap") == 0)
            {
				UpdateEmptyPaint();
            }
			else if (propertyName.CompareTo("FullStrokeWidth") == 0)
			{
				// Stroke width also sets how far the image is inset, so both canvases are redrawn.
				UpdateFullPaint();
				InvalidateImageCanvasView();
			}
			else if (propertyName.CompareTo("Value") == 0)
			{
				InvalidateGaugeCanvasView();
			}
			else if (propertyName.CompareTo("CenterBackgroundColor") == 0)
            {
				InvalidateImageCanvasView();
            }
			else if (propertyName.CompareTo("ImageKey") == 0)
            {
				// A change to ImageKey, CurrState or States may complete the conditions
				// InitializeImage needs, so each one retries the load before redrawing.
				InitializeImage();
				InvalidateImageCanvasView();
			}
			else if (propertyName.CompareTo("CurrState") == 0)
			{
				InitializeImage();
				InvalidateImageCanvasView();
			}
			else if (propertyName.CompareTo("States") == 0)
			{
				InitializeImage();
				InvalidateImageCanvasView();
			}
		}

        void InvalidateGaugeCanvasView()
		{
			// Returns quietly while the canvas has not been created yet.
			if (gaugeCanvasView == null) return;
			gaugeCanvasView.InvalidateSurface();
		}

		void InvalidateImageCanvasView()
		{
			if (imageCanvasView == null) return;
			imageCanvasView.InvalidateSurface();
		}

		/// <summary>
		/// Raised with Down, UpInside, UpOutside or Cancelled, together with this gauge's RefId.
		/// </summary>
		public event EventHandler<GaugeEventArgs> TouchesHandler;
    }
}
