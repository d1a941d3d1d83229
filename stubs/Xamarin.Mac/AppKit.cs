// Stand-in for Xamarin.Mac's AppKit namespace (the macOS host): views, gesture recognizers, images.
using System;
using System.Collections.Generic;
using System.IO;
using CoreGraphics;
using Foundation;

namespace AppKit
{
	public partial class NSView : NSObject
	{
		readonly List<NSView> subviews = new List<NSView> ();
		readonly List<NSGestureRecognizer> gestureRecognizers = new List<NSGestureRecognizer> ();

		CGRect frame;

		// Like AppKit, a frame of another size goes through SetFrameSize.
		public virtual CGRect Frame {
			get => frame;
			set {
				bool resized = value.Width != frame.Width || value.Height != frame.Height;
				frame = new CGRect (value.X, value.Y, frame.Width, frame.Height);
				if (resized)
					SetFrameSize (value.Size);
			}
		}

		/// <summary>
		/// Only the size is stored here, and subviews keep their frames; AppKit, when the view
		/// autoresizes its subviews, also resizes them by their autoresizing masks.
		/// </summary>
		public virtual void SetFrameSize (CGSize newSize) => frame = new CGRect (frame.X, frame.Y, newSize.Width, newSize.Height);

		public NSView Superview { get; private set; }
		public NSView [] Subviews => subviews.ToArray ();
		public NSGestureRecognizer [] GestureRecognizers => gestureRecognizers.ToArray ();

		public virtual void AddSubview (NSView aView)
		{
			aView.RemoveFromSuperview ();
			aView.Superview = this;
			subviews.Add (aView);
		}

		public void RemoveFromSuperview ()
		{
			Superview?.subviews.Remove (this);
			Superview = null;
		}

		public virtual void AddGestureRecognizer (NSGestureRecognizer gestureRecognizer)
		{
			gestureRecognizer.View = this;
			gestureRecognizers.Add (gestureRecognizer);
		}

		// Views are not flipped here: a point moves between views by the frame origins up to the top.
		public CGPoint ConvertPointToView (CGPoint aPoint, NSView aView)
		{
			CGPoint from = TopOrigin (this), to = TopOrigin (aView);
			return new CGPoint (aPoint.X + from.X - to.X, aPoint.Y + from.Y - to.Y);
		}

		static CGPoint TopOrigin (NSView view)
		{
			var p = CGPoint.Empty;
			for (; view != null; view = view.Superview)
				p = new CGPoint (p.X + view.Frame.X, p.Y + view.Frame.Y);
			return p;
		}
	}

	public enum NSGestureRecognizerState
	{
		Possible, Began, Changed, Ended, Cancelled, Failed
	}

	public class NSGestureRecognizer : NSObject
	{
		readonly Action<NSGestureRecognizer> action;
		CGPoint location;

		protected NSGestureRecognizer (Action<NSGestureRecognizer> action)
		{
			this.action = action;
		}

		public NSView View { get; internal set; }
		public NSGestureRecognizerState State { get; private set; }
		public Func<NSGestureRecognizer, NSGestureRecognizer, bool> ShouldRecognizeSimultaneously { get; set; }

		public CGPoint LocationInView (NSView view) => View == null ? location : View.ConvertPointToView (location, view);

		// The console input delivers a pointer state at a point in View's coordinates.
		public void Send (NSGestureRecognizerState state, CGPoint point)
		{
			State = state;
			location = point;
			action?.Invoke (this);
		}
	}

	public class NSPanGestureRecognizer : NSGestureRecognizer
	{
		public NSPanGestureRecognizer (Action<NSPanGestureRecognizer> action) : base (gr => action ((NSPanGestureRecognizer) gr)) { }
	}

	public class NSPressGestureRecognizer : NSGestureRecognizer
	{
		public NSPressGestureRecognizer (Action<NSPressGestureRecognizer> action) : base (gr => action ((NSPressGestureRecognizer) gr)) { }
	}

	public class NSClickGestureRecognizer : NSGestureRecognizer
	{
		public NSClickGestureRecognizer (Action<NSClickGestureRecognizer> action) : base (gr => action ((NSClickGestureRecognizer) gr)) { }
	}

	// An image file, found as given or in the program's Resources folder.
	public class NSImage : NSObject
	{
		public NSImage (string fileName)
		{
			string path = File.Exists (fileName) ? fileName : Path.Combine (AppContext.BaseDirectory, "Resources", fileName);
			Data = NSData.FromArray (File.ReadAllBytes (path));
		}

		public NSData Data { get; }
	}
}
