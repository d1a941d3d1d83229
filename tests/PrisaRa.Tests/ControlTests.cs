/*
 * Tests that the PrisaRa.Mac controls paint their SkiaSharp canvases and react as expected. Tree
 * walks an element's logical children depth-first, and Canvases keeps only the SKCanvasView
 * elements it finds there. LayOut sets every element in the tree platform-enabled and then lays
 * the view out; these tests rely on that layout alone raising PaintSurface. Draw hooks the first
 * canvas before layout and keeps a snapshot of what it painted, so the pixel tests can check
 * colours at chosen points. The MultiState image test also writes a PNG into a Resources folder
 * under the test's base directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AppKit;
using CoreGraphics;
using PrisaRa.Mac;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xunit;

namespace PrisaRa.Tests
{
	public class ControlTests
	{
		/// <summary>
		/// xUnit builds a new instance of the class for every test, so Forms.Init runs before each
		/// one.
		/// </summary>
		public ControlTests () => Forms.Init ();

		/// <summary>
		/// Pre-order: first the element itself, then the whole subtree of each logical child; a
		/// leaf yields only itself.
		/// </summary>
		static IEnumerable<Element> Tree (Element e) => new [] { e }.Concat (((IElementController) e).LogicalChildren.SelectMany (Tree));
		static IEnumerable<SKCanvasView> Canvases (Element e) => Tree (e).OfType<SKCanvasView> ();

		// Marks the tree as rendered, as the platform does, and lays it out at w x h.
		static void LayOut (View view, int w, int h)
		{
			foreach (var e in Tree (view).OfType<VisualElement> ())
				e.IsPlatformEnabled = true;
			view.Layout (new Rectangle (0, 0, w, h));
		}

		// Returns what the view's first canvas shows after layout.
		static SKBitmap Draw (View view, int w, int h)
		{
			SKBitmap shot = null;
			// The handler is attached before layout so that the paint caused by layout is caught.
			// If several paints happen, the last snapshot wins; if none happens, null is returned.
			Canvases (view).First ().PaintSurface += (s, e) => shot = SKBitmap.FromImage (e.Surface.Snapshot ());
			LayOut (view, w, h);
			return shot;
		}

		/// <summary>
		/// Factories rather than instances, so every theory case builds a fresh view; each one is
		/// wrapped in a one-element array, the shape MemberData expects.
		/// </summary>
		public static IEnumerable<object []> Controls () => new Func<View> [] {
			() => new DropDownLabel { Text = "x" }, () => new Gauge { Value = 0.5f }, () => new LineChart (), () => new ProgressCircles (),
			() => new IndeterminateProgressBar (), () => new MultiState (), () => new Box (), () => new RoundedRect (), () => new FullSlider (),
			() => new MessageView (), () => new WaitingView (),
		}.Select (f => new object [] { f });

		[Theory, MemberData (nameof (Controls))]
		public void EveryCanvasOfAControlPaintsWhenLaidOut (Func<View> make)
		{
			var view = make ();
			// A set, so a canvas painted more than once counts only once; the test passes only if
			// every canvas painted at least once at 120 x 40.
			var painted = new HashSet<SKCanvasView> ();
			foreach (var c in Canvases (view))
				c.PaintSurface += (s, e) => painted.Add (c);
			LayOut (view, 120, 40);
			Assert.Equal (Canvases (view).Count (), painted.Count);
		}

		[Fact]
		public void IndeterminateProgressBarKeepsAnimatingAfterAQuickStopAndStart ()
		{
			var bar = new IndeterminateProgressBar ();
			int paints = 0;
			// The count is raised with Interlocked and read with Volatile, so it stays correct
			// even if paints arrive on another thread.
			Canvases (bar).First ().PaintSurface += (s, e) => Interlocked.Increment (ref paints);
			LayOut (bar, 120, 18);
			// A quick on, off, on is the case under test: the bar must still be animating
			// afterwards.
			bar.IsAnimating = true;
			bar.IsAnimating = false;
			bar.IsAnimating = true;
			try {
				Thread.Sleep (300);
				// Baseline after 300 ms; then at least 5 more paints are needed within 5 s, and
				// the loop stops as soon as they arrive.
				int before = Volatile.Read (ref paints);
				var end = DateTime.UtcNow.AddSeconds (5);
				while (Volatile.Read (ref paints) < before + 5 && DateTime.UtcNow < end)
					Thread.Sleep (20);
				Assert.True (Volatile.Read (ref paints) >= before + 5);
			} finally {
				// Stops the animation even when the assertion fails, so it does not outlive the
				// test.
				bar.IsAnimating = false;
			}
		}

		[Fact]
		public void ClickInsideRaisesDownThenUpInside_ReleaseOutsideRaisesUpOutside ()
		{
			var ms = new MultiState ();
			var events = new List<MultiStateEvent> ();
			ms.TouchesHandler += (s, e) => events.Add (e.evt);
			LayOut (ms, 100, 50);
			var renderer = new GestureViewRenderer ();
			renderer.SetElement (ms);
			// Matches the 100 x 50 layout: x = 50 lies inside this frame, x = 150 outside it.
			renderer.Frame = new CGRect (0, 0, 100, 50);
			var click = renderer.Control.GestureRecognizers.OfType<NSClickGestureRecognizer> ().Single ();
			// Two clicks, both pressed at (50, 25): the first is released inside, the second at x
			// = 150, outside; hence Down, UpInside, Down, UpOutside.
			foreach (var x in new [] { 50, 150 }) {
				click.Send (NSGestureRecognizerState.Began, new CGPoint (50, 25));
				click.Send (NSGestureRecognizerState.Ended, new CGPoint (x, 25));
			}
			Assert.Equal (new [] { MultiStateEvent.Down, MultiStateEvent.UpInside, MultiStateEvent.Down, MultiStateEvent.UpOutside }, events);
		}

		[Fact]
		public void MultiStateDrawsTheCurrentFrameOfItsImageStrip_NoneAtNaturalSize ()
		{
			// 20 x 10 strip: columns 0 to 9 stay red, and the clip turns columns 10 to 19 blue.
			// With States = 2 each frame is 10 x 10, and frame 1 is the blue one.
			var strip = new SKBitmap (20, 10);
			using (var canvas = new SKCanvas (strip)) {
				canvas.Clear (SKColors.Red);
				canvas.ClipRect (new SKRect (10, 0, 20, 10));
				canvas.Clear (SKColors.Blue);
			}
			// The PNG is written under the base directory, so that ImageKey "strip.png" can be
			// loaded from Resources.
			Directory.CreateDirectory (Path.Combine (AppContext.BaseDirectory, "Resources"));
			using (var f = File.Create (Path.Combine (AppContext.BaseDirectory, "Resources", "strip.png")))
				strip.Encode (f, SKEncodedImageFormat.Png, 100);

			// At natural size the 10 x 10 frame sits on a 30 x 30 canvas: it must cover the centre
			// (15, 15) and leave (5, 5) unpainted.
			var shot = Draw (new MultiState { ImageKey = "strip.png", States = 2, CurrState = 1, StretchMode = StretchMode.None }, 30, 30);
			Assert.Equal (SKColors.Blue, shot.GetPixel (15, 15));
			Assert.Equal (SKColors.Empty, shot.GetPixel (5, 5));
		}

		[Fact]
		public void FullSliderHoldsValueInRangeAndFillsInProportion ()
		{
			// Value is set after MaxValue in the initializer, so the 150 is checked against the
			// 100 maximum and must be held at 100.
			var slider = new FullSlider { MaxValue = 100, HasBackground = true, SliderFullColor = Color.Red, SliderBackColor = Color.Blue, Value = 150 };
			Assert.Equal (100f, slider.Value);
			slider.Value = 40;
			// 40 of 100 on a 100 px slider: the fill must cover x = 30 and leave x = 70 to the
			// back colour.
			var shot = Draw (slider, 100, 10);
			Assert.Equal (SKColors.Red, shot.GetPixel (30, 5));
			Assert.Equal (SKColors.Blue, shot.GetPixel (70, 5));
		}

		[Fact]
		public void BoxFramesItsBackColorWithTheLine ()
		{
			// Column 0 must fall in the 2 px frame line, and the centre (20, 10) in the back
			// colour.
			var shot = Draw (new Box { LineHeight = 2, LineColor = Color.Red, BackColor = Color.Blue }, 40, 20);
			Assert.Equal (SKColors.Red, shot.GetPixel (0, 10));
			Assert.Equal (SKColors.Blue, shot.GetPixel (20, 10));
		}

		[Fact]
		public void RoundedRectCircleLeftRoundsOnlyTheLeftCorners ()
		{
			// BorderWidth 0 keeps any border colour out of the pixels: only the top-left corner
			// must be cut away, while the top-right pixel (99, 0) stays filled.
			var shot = Draw (new RoundedRect { BackColor = Color.Red, BorderWidth = 0, CornerMode = RoundedRectCornerMode.CircleLeft }, 100, 20);
			Assert.Equal (SKColors.Empty, shot.GetPixel (0, 0));
			Assert.Equal (SKColors.Red, shot.GetPixel (99, 0));
		}
	}
}
