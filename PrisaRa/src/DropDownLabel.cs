/*
 * Shows a text label on top of a SkiaSharp canvas in a single Grid cell. On each paint, the canvas
 * fills with BackColor, draws an underline near the bottom edge and draws a small triangle at the
 * underline's right end. Bindable properties report changes through OnPropertyChanged, which
 * copies Text and FontSize to the inner Label and asks the canvas to repaint for the drawing
 * properties. CanvasView_PaintSurface reads the current property values on every paint, so a
 * repaint is enough to show new values.
 */
using System;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace PrisaRa
{

	public class DropDownLabel : ContentView
	{
		public const string TAG = "DropDownLabel";

		/// <summary>
		/// Starts at -1 and is never read or written by this class.
		/// </summary>
		public int RefId { get; set; } = -1;

		Label label = null;
		SKCanvasView canvasView = null;

		/// <summary>
		/// BackColor, StrokeWidth, LinePadding and TriangleHeight only affect drawing. A change to
		/// any of them causes a repaint in OnPropertyChanged, as does a change to IsEnabled.
		/// </summary>
		public static readonly BindableProperty BackColorProperty = BindableProperty.Create("BackColor", typeof(Color), typeof(DropDownLabel), Color.White);
		public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(DropDownLabel), null);
		public static readonly BindableProperty FontSizeProperty = BindableProperty.Create("FontSize", typeof(float), typeof(DropDownLabel), (float) 0.0);
		public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create("StrokeWidth", typeof(float), typeof(DropDownLabel), (float) 2);
		public static readonly BindableProperty LinePaddingProperty = BindableProperty.Create("LinePadding", typeof(Thickness), typeof(DropDownLabel), new Thickness(5));
		public static readonly BindableProperty TriangleTypeProperty = BindableProperty.Create("TriangleType", typeof(TriangleType), typeof(DropDownLabel), TriangleType.LiyedDown);
		public static readonly BindableProperty TriangleHeightProperty = BindableProperty.Create("TriangleHeight", typeof(float), typeof(DropDownLabel), (float) 10.0);

		public Color BackColor
		{
			get { return (Color)GetValue(BackColorProperty); }
			set { SetValue(BackColorProperty, value); }
		}
		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}
		public float FontSize
		{
			get { return (float)GetValue(FontSizeProperty); }
			set { SetValue(FontSizeProperty, value); }
		}
		/// <summary>
		/// These three setters write straight to the inner Label and keep no value of their own, so
		/// they have no getters and need label to exist already.
		/// </summary>
		public Color TextColor { set { label.TextColor = value; } }
		public TextAlignment HorizontalTextAlignment { set { label.HorizontalTextAlignment = value; } }
		public TextAlignment VerticalTextAlignment { set { label.VerticalTextAlignment = value; } }


		public float StrokeWidth
		{
			get { return (float)GetValue(StrokeWidthProperty); }
			set { SetValue(StrokeWidthProperty, value); }
		}
		public Thickness LinePadding
		{
			get { return (Thickness)GetValue(LinePaddingProperty); }
			set { SetValue(LinePaddingProperty, value); }
		}
		public TriangleType TriangleType
		{
			get { return (TriangleType)GetValue(TriangleTypeProperty); }
			set { SetValue(TriangleTypeProperty, value); }
		}

		/// <summary>
		/// Plain properties rather than bindable ones, so changing them does not repaint by itself.
		/// The new colour shows on the next repaint.
		/// </summary>
		public Color DefaultArrowColor { get; set; } = Color.Black;
		public Color DisabledArrowColor { get; set; } = Color.Gray;


		public float TriangleHeight
		{
			get { return (float)GetValue(TriangleHeightProperty); }
			set { SetValue(TriangleHeightProperty, value); }
		}

		public DropDownLabel ()
		{
			Grid g = new Grid();

			canvasView = new SKCanvasView();
			canvasView.PaintSurface += CanvasView_PaintSurface;
			// The canvas is added to the same cell before the label, so the label is drawn above
			// it.
			g.Children.Add(canvasView, 0, 0);

			label = new Label();
			g.Children.Add(label, 0, 0);

			this.Content = g;
			// These assignments must come after label is created. FontSize goes through the
			// bindable property, whose change handler writes label.FontSize.
			this.TextColor = Color.Black;
			this.FontSize = 14;

			this.HorizontalTextAlignment = TextAlignment.Start;
			this.VerticalTextAlignment = TextAlignment.Center;

		}


		#region changes listeners
		protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			// Ordinal comparison against the registered property names decides whether to forward
			// a value to the Label or to repaint the canvas.
			if( string.Compare( propertyName, TextProperty.PropertyName, StringComparison.Ordinal) == 0)
			{
				label.Text = Text;
			}
			else if( string.Compare( propertyName, FontSizeProperty.PropertyName, StringComparison.Ordinal) == 0)
			{
				label.FontSize = this.FontSize;
			}
			else if( (string.Compare( propertyName, IsEnabledProperty.PropertyName, StringComparison.Ordinal) == 0) ||
					(string.Compare( propertyName, BackColorProperty.PropertyName, StringComparison.Ordinal) == 0) ||
					(string.Compare( propertyName, LinePaddingProperty.PropertyName, StringComparison.Ordinal) == 0) ||
					(string.Compare( propertyName, StrokeWidthProperty.PropertyName, StringComparison.Ordinal) == 0) ||
					(string.Compare( propertyName, TriangleHeightProperty.PropertyName, StringComparison.Ordinal) == 0))
			{
				InvalidateSurface();
			}
		}
		#endregion


		#region SkiaView
		void InvalidateSurface()
		{
			// Skips the repaint while canvasView is still null, for example before the constructor
			// has assigned it.
			if (canvasView == null)
				return;
			
			canvasView.InvalidateSurface();
		}
		#endregion

		void CanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
		{
			SKImageInfo info = e.Info;
			SKSurface surface = e.Surface;
			SKCanvas canvas = surface.Canvas;

			canvas.Clear(this.BackColor.ToSKColor());

			using (SKPaint paint = new SKPaint())
			{
				paint.IsAntialias = true;
				// The arrow and underline share one paint. Their colour depends on IsEnabled, and
				// a change to IsEnabled triggers a repaint.
				paint.Color = this.IsEnabled ? this.DefaultArrowColor.ToSKColor() : this.DisabledArrowColor.ToSKColor();
				paint.StrokeWidth = StrokeWidth;
				paint.Style = SKPaintStyle.Stroke;

				SKPath path = new SKPath();

				// The stroke is centred on the path, so StrokeWidth/2 is added to the padding to
				// keep the whole line inside. For a 200x40 canvas with stroke 2 and padding 5, the
				// line runs from (6,34) to (194,34).
				path.MoveTo( StrokeWidth/2 + (float)LinePadding.Left, info.Height - StrokeWidth/2 - (float)this.LinePadding.Bottom);
				path.LineTo( (info.Width - (float)LinePadding.Right - StrokeWidth/2), info.Height - StrokeWidth/2 -(float)this.LinePadding.Bottom);

				if( this.TriangleType == TriangleType.LiyedDown)
				{
					// This draws a right triangle. In the example it goes up to (194,24), then
					// diagonally back to (184,34), which lies on the underline, so the shape looks
					// closed.
					path.LineTo( (info.Width - (float)LinePadding.Right - StrokeWidth/2), info.Height - StrokeWidth/2 - (float)this.LinePadding.Bottom - this.TriangleHeight);
					path.LineTo( (info.Width - (float)LinePadding.Right - StrokeWidth/2 - TriangleHeight), info.Height - StrokeWidth/2 -(float)this.LinePadding.Bottom);
				}
				else if( this.TriangleType == TriangleType.Standing)
				{
					// This is the side of an equilateral triangle with the given height: 10 gives
					// about 11.55.
					float triangleSide = (float) (TriangleHeight * 2.0f / Math.Sqrt(3) );

					// MoveTo starts a separate contour. The downward-pointing triangle is centred
					// vertically on the canvas, with its bottom tip at MidY + TriangleHeight/2 and
					// its flat top edge ending at the same right x as the underline.
					path.MoveTo( (info.Width - (float)LinePadding.Right - StrokeWidth/2 - triangleSide/2),(info.Rect.MidY + TriangleHeight/2 ));
					path.LineTo( (info.Width - (float)LinePadding.Right - StrokeWidth/2 - triangleSide),(info.Rect.MidY - TriangleHeight/2 ));
					path.LineTo( (info.Width - (float)LinePadding.Right - StrokeWidth/2), (info.Rect.MidY - TriangleHeight/2 ));
					path.LineTo( (info.Width - (float)LinePadding.Right - StrokeWidth/2 - triangleSide/2), (info.Rect.MidY + TriangleHeight/2));
				}

				canvas.DrawPath(path, paint);
			}
		}

	}
}
