/*
 * A Xamarin.Forms view that paints a moving gradient band on a SkiaSharp canvas. Start launches a
 * background loop that steps the shared progress counter from 0 to 100 about every 10 ms and asks
 * the main thread to repaint. The paint handler places the band from that counter. Stop hides the
 * view and cancels the loop's token source. Setting IsAnimating, or IsVisible when
 * AnimateOnVisibilityChanges is true, reaches Start or Stop through OnPropertyChanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace PrisaRa
{
	public class IndeterminateProgressBar : ContentView
	{
		private SKCanvasView canvasView;
		private bool is_animating = false;
		private CancellationTokenSource source;

		public static readonly BindableProperty BackColorProperty = BindableProperty.Create(
			propertyName: "BackColor",
			returnType: typeof(Color),
			declaringType: typeof(IndeterminateProgressBar),
			defaultValue: Color.Transparent);

		public Color BackColor
		{
			get { return (Color)GetValue(BackColorProperty); }
			set { SetValue(BackColorProperty, value); }
		}

		public static readonly BindableProperty ProgressColorProperty = BindableProperty.Create(
			propertyName: "ProgressColor",
			returnType: typeof(Color),
			declaringType: typeof(IndeterminateProgressBar),
			defaultValue: Color.Blue);

		public Color ProgressColor
		{
			get { return (Color)GetValue(ProgressColorProperty); }
			set { SetValue(ProgressColorProperty, value); }
		}

		public static readonly BindableProperty IsAnimatingProperty = BindableProperty.Create(
			propertyName: "IsAnimating",
			returnType: typeof(bool),
			declaringType: typeof(IndeterminateProgressBar),
			defaultValue: false);

		public bool IsAnimating
		{
			get { return (bool)GetValue(IsAnimatingProperty); }
			set { SetValue(IsAnimatingProperty, value); }
		}

		public bool AnimateOnVisibilityChanges { get; set; } = false;

		public int IncreaseProgressTime { get; set; } = 20;
		public float IncreaseProgressValue { get; set; } = 1f;

		public IndeterminateProgBarStyle ProgBarStyle { get; set; } = IndeterminateProgBarStyle.HorizontalProgress;

		private int progress = -1;

		public IndeterminateProgressBar()
		{
			canvasView = new SKCanvasView();
			canvasView.PaintSurface += CanvasView_PaintSurface;
			Content = canvasView;
		}

		public void Start()
		{
			// The bar is shown even when a loop is already running; a repeat call never starts a
			// second loop while the current one runs.
			IsVisible = true;

			// A loop that Stop has cancelled but that has not exited yet does not block a restart;
			// a fresh token source replaces it. With AnimateOnVisibilityChanges set, the IsVisible
			// assignment above can re-enter Start, so the inner call starts the loop and this
			// outer call returns here.
			if (is_animating && !source.IsCancellationRequested)
				return;

			is_animating = true;

			// Resetting to 0 makes each restart begin the band at the left edge.
			progress = 0;
			CancellationTokenSource cts = new CancellationTokenSource();
			source = cts;
			Task.Run(() =>
			{
				ManualResetEvent ev = new ManualResetEvent(false);
				while (is_animating && !cts.IsCancellationRequested)
				{
					// Nothing sets the event, so each wait times out and serves as a 10 ms pause
					// per step.
					ev.WaitOne(10);
					ev.Reset();
					progress++;

					// The counter climbs from 1 to 100 and then wraps to 0, so one sweep takes 101
					// steps, at least about one second.
					if (progress > 100)
						progress = 0;
					// InvalidateSurface must run on the UI thread; the repaint then reads the
					// current progress.
					Device.BeginInvokeOnMainThread(() =>
					{
						if (canvasView == null)
							return;

						canvasView.InvalidateSurface();
					});
				}

				// Only the current loop clears the flag after it exits; a loop replaced by a later
				// Start leaves it set.
				if (source == cts)
					is_animating = false;
				cts.Dispose();

			}, cts.Token);
		}

		/// <summary>
		/// The loop sees the cancellation at its next check, within about 10 ms, and clears
		/// is_animating itself.
		/// </summary>
		public void Stop()
		{
			IsVisible = false;

			if (is_animating)
			{
				if (source != null)
				{
					source.Cancel();
				}
			}
		}
		private void CanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
		{
			SKImageInfo info = e.Info;
			SKSurface surface = e.Surface;
			SKCanvas canvas = surface.Canvas;

			canvas.Clear(BackColor.ToSKColor());

			// Draw
			using (SKPaint paint = new SKPaint())
			{
				if (ProgBarStyle == IndeterminateProgBarStyle.HorizontalProgress)
				{
					// Example: on a canvas 400 wide at progress 50, X is 200 and the gradient runs
					// from 200 to 400, reaching full ProgressColor between 290 and 310.
					float rectWidth = (info.Width / 2);
					float rectHeight = (info.Height);
					float X = (progress / 100f) * info.Width;
					float Y = 0;
					SKRect rect = new SKRect(X, Y, X + rectWidth, Y + rectHeight);

					paint.Shader = SKShader.CreateLinearGradient(
						new SKPoint(X, (rectHeight) / 2),
						new SKPoint(X + rectWidth, (rectHeight) / 2),
						new[]
						{
							BackColor.ToSKColor(),
							ProgressColor.ToSKColor(),
							ProgressColor.ToSKColor(),
							BackColor.ToSKColor()
						},
						new float[] { 0, 0.45f, 0.55f, 1 },
						SKShaderTileMode.Clamp);

					// The whole canvas is filled. Clamp mode carries BackColor past both gradient
					// ends, so only the band between X and X plus rectWidth shows ProgressColor.
					canvas.DrawRect(info.Rect, paint);
				}
				else if (ProgBarStyle == IndeterminateProgBarStyle.DiagonalMirror)
				{
					// The band here is a square with side equal to the canvas height. Its gradient
					// runs diagonally from (X, 0) to (X plus height, height).
					float rectWidth = (info.Height);
					float rectHeight = (info.Height);
					float X = (progress / 100f) * info.Width;
					float Y = 0;
					SKRect rect = new SKRect(X, Y, X + rectWidth, Y + rectHeight);

					paint.Shader = SKShader.CreateLinearGradient(
						new SKPoint(X, 0),
						new SKPoint(X + rectWidth, (rectHeight)),
						new[]
						{
							BackColor.ToSKColor(),
							ProgressColor.ToSKColor(),
							ProgressColor.ToSKColor(),
							BackColor.ToSKColor()
						},
						new float[] { 0, 0.45f, 0.55f, 1 },
						SKShaderTileMode.Clamp);

					canvas.DrawRect(info.Rect, paint);
				}
			}
		}

		protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			if (propertyName == null)
				return;

			// Names are compared exactly, ordinal to culture rules aside; only IsAnimating and
			// IsVisible changes drive the animation.
			if (propertyName.CompareTo(IsAnimatingProperty.PropertyName) == 0)
			{
				if (IsAnimating)
					Start();
				else
					Stop();
			}
			else if (propertyName.CompareTo(VisualElement.IsVisibleProperty.PropertyName) == 0)
			{
				if (AnimateOnVisibilityChanges)
				{
					if (IsVisible)
						Start();
					else
						Stop();
				}
			}
		}
	}
}
