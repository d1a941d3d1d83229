// Stand-in for Xamarin.Mac's AppKit application, windows, screens, alerts, open/save panels, mouse
// events and tracking areas (the macOS host). The screen, keyboard and mouse are a console:
// NSApplication.Main runs the main-thread loop and reads commands from standard input; quit closes
// the windows, other commands go to the screen that the Forms back end sets; alerts and panels
// print themselves and read the answer.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using CoreGraphics;
using Foundation;

[assembly: InternalsVisibleTo ("Xamarin.Forms.Platform.macOS")]

namespace AppKit
{
	public class NSApplicationDelegate : NSObject
	{
		public virtual void DidFinishLaunching (NSNotification notification)
		{
		}

		public virtual void WillTerminate (NSNotification notification)
		{
		}

		public virtual bool ApplicationShouldTerminateAfterLastWindowClosed (NSApplication sender) => false;
	}

	public class NSApplication : NSObject
	{
		const string Help = "commands: show | click NAME [right] | type NAME TEXT | pick NAME INDEX | menu NAME ITEM | quit";

		readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();
		internal readonly List<NSWindow> Windows = new List<NSWindow> ();
		internal bool Running;
		// The screen: runs a console command other than quit, false if it knows none such.
		internal Func<string, bool> Screen;

		public static NSApplication SharedApplication { get; private set; }
		public NSApplicationDelegate Delegate { get; set; }

		public static void Init ()
		{
			if (SharedApplication != null)
				return;
			NSThread.SetMain ();
			SharedApplication = new NSApplication ();
			SynchronizationContext.SetSynchronizationContext (new MainLoopContext ());
		}

		// Runs the main-thread loop until the program quits, then ends the process.
		public static void Main (string [] args)
		{
			var app = SharedApplication ?? throw new InvalidOperationException ("NSApplication.Init was not called");
			app.BeginInvokeOnMainThread (() => app.Delegate?.DidFinishLaunching (new NSNotification ("NSApplicationDidFinishLaunchingNotification")));
			ConsoleInput.Start (true);
			app.Run ();
			Console.Out.Flush ();
			Environment.Exit (0);
		}

		// Runs the main-thread loop until the program terminates.
		public void Run ()
		{
			Running = true;
			foreach (var action in queue.GetConsumingEnumerable ())
				Run (action);
		}

		public void BeginInvokeOnMainThread (Action action)
		{
			try {
				queue.Add (action);
			} catch (InvalidOperationException) {
				// The loop has ended.
			}
		}

		static void Run (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Console.Error.WriteLine ("unhandled exception: " + e);
			}
		}

		// A modal loop: posted work goes on running until the answer is there.
		internal void RunModalUntil (Func<bool> done)
		{
			while (!done ())
				Run (queue.Take ());
		}

		internal void Execute (string line)
		{
			if (line == null || line.Trim () == "quit") {
				Quit ();
			} else if (line.Trim ().Length > 0 && (Screen == null || !Screen (line.Trim ()))) {
				Console.WriteLine (Help);
			}
		}

		void Quit ()
		{
			bool hadWindows = Windows.Count > 0;
			foreach (var window in Windows.ToArray ())
				if (!CloseWindow (window))
					return;
			if (queue.IsAddingCompleted)
				return;
			if (hadWindows && Delegate != null && !Delegate.ApplicationShouldTerminateAfterLastWindowClosed (this)) {
				Console.WriteLine ("the window is closed; quit again to end the program");
				return;
			}
			Terminate ();
		}

		// The window asks WindowShouldClose and closes; closing the last one ends the program when
		// the delegate says so.
		internal bool CloseWindow (NSWindow window)
		{
			if (window.WindowShouldClose != null && !window.WindowShouldClose (window)) {
				Console.WriteLine ("the window stays open");
				return false;
			}
			window.Close ();
			if (Windows.Count == 0 && Delegate != null && Delegate.ApplicationShouldTerminateAfterLastWindowClosed (this) && !queue.IsAddingCompleted)
				Terminate ();
			return true;
		}

		void Terminate ()
		{
			try {
				Delegate?.WillTerminate (new NSNotification ("NSApplicationWillTerminateNotification"));
			} finally {
				queue.CompleteAdding ();
			}
		}

		class MainLoopContext : SynchronizationContext
		{
			public override void Post (SendOrPostCallback d, object state) => SharedApplication.BeginInvokeOnMainThread (() => d (state));

			public override void Send (SendOrPostCallback d, object state)
			{
				if (NSThread.IsMain) {
					d (state);
					return;
				}
				using (var done = new ManualResetEventSlim ()) {
					Post (s => { try { d (s); } finally { done.Set (); } }, state);
					done.Wait ();
				}
			}

			public override SynchronizationContext CreateCopy () => this;
		}
	}

	// The keyboard: a line of standard input answers the alert or panel that is open, else it is a
	// command for the main loop. A line is read only when one is wanted (after the last command, or by
	// an open alert), so answers piped in after a command reach the alert that the command opens.
	static class ConsoleInput
	{
		static readonly object gate = new object ();
		static readonly Queue<string> answers = new Queue<string> ();
		static int modals, askers;
		static bool started, commandWanted, eof;

		internal static void Start (bool commands)
		{
			lock (gate) {
				commandWanted |= commands;
				Monitor.PulseAll (gate);
				if (started)
					return;
				started = true;
			}
			new Thread (Read) { IsBackground = true, Name = "console input" }.Start ();
		}

		static void Read ()
		{
			while (true) {
				lock (gate)
					while (askers > 0 ? answers.Count > 0 : modals > 0 || !commandWanted)
						Monitor.Wait (gate);
				string line = Console.ReadLine ();
				var app = NSApplication.SharedApplication;
				lock (gate) {
					if (line == null) {
						eof = true;
						Monitor.PulseAll (gate);
						app?.BeginInvokeOnMainThread (() => { });
						while (modals > 0 || !commandWanted)
							Monitor.Wait (gate);
					} else if (askers > 0 || modals > 0) {
						answers.Enqueue (line);
						Monitor.PulseAll (gate);
						app?.BeginInvokeOnMainThread (() => { });
						continue;
					}
					commandWanted = false;
				}
				app.BeginInvokeOnMainThread (() => {
					app.Execute (line);
					lock (gate) {
						commandWanted = true;
						Monitor.PulseAll (gate);
					}
				});
				if (line == null)
					return;
			}
		}

		// Runs an alert or panel, which reads its answers with ReadAnswer.
		internal static T Modal<T> (Func<T> run)
		{
			lock (gate)
				modals++;
			Start (false);
			try {
				return run ();
			} finally {
				lock (gate) {
					modals--;
					Monitor.PulseAll (gate);
				}
			}
		}

		// The next line of input, null once input has ended. On the main thread posted work goes on
		// running meanwhile, as in a modal run loop.
		internal static string ReadAnswer ()
		{
			Func<bool> ready = () => {
				lock (gate)
					return answers.Count > 0 || eof;
			};
			lock (gate) {
				askers++;
				Monitor.PulseAll (gate);
			}
			var app = NSApplication.SharedApplication;
			if (app != null && app.Running && NSThread.IsMain) {
				app.RunModalUntil (ready);
			} else {
				lock (gate)
					while (answers.Count == 0 && !eof)
						Monitor.Wait (gate);
			}
			lock (gate) {
				askers--;
				return answers.Count > 0 ? answers.Dequeue () : null;
			}
		}
	}

	[Flags]
	public enum NSWindowStyle : ulong
	{
		Titled = 1,
		Closable = 2,
		Miniaturizable = 4,
		UnifiedTitleAndToolbar = 0x1000,
	}

	public enum NSBackingStore : ulong
	{
		Buffered = 2,
	}

	public delegate bool NSObjectPredicate (NSObject sender);

	// The content view fills the window; the title bar is not counted.
	public class NSWindow : NSObject
	{
		NSView contentView;

		public NSWindow (CGRect contentRect, NSWindowStyle aStyle, NSBackingStore bufferingType, bool deferCreation)
		{
			Frame = contentRect;
			NSApplication.SharedApplication?.Windows.Add (this);
		}

		public string Title { get; set; }
		public CGRect Frame { get; private set; }
		public NSObjectPredicate WindowShouldClose { get; set; }
		public event EventHandler DidResize;

		public NSView ContentView {
			get => contentView;
			set {
				contentView = value;
				if (value != null)
					value.Frame = new CGRect (0, 0, Frame.Width, Frame.Height);
			}
		}

		public void SetFrame (CGRect frameRect, bool display)
		{
			bool resized = frameRect.Width != Frame.Width || frameRect.Height != Frame.Height;
			Frame = frameRect;
			if (contentView != null)
				contentView.Frame = new CGRect (0, 0, Frame.Width, Frame.Height);
			if (resized)
				DidResize?.Invoke (this, EventArgs.Empty);
		}

		public void Close () => NSApplication.SharedApplication?.Windows.Remove (this);

		// The close button.
		public void PerformClose (NSObject sender)
		{
			if (NSApplication.SharedApplication == null)
				Close ();
			else
				NSApplication.SharedApplication.CloseWindow (this);
		}
	}

	// One screen of 1440 x 900 points, the menu bar taking the top 25.
	public class NSScreen : NSObject
	{
		public static NSScreen [] Screens { get; } = { new NSScreen () };

		public CGRect VisibleFrame => new CGRect (0, 0, 1440, 875);
	}

	public enum NSAlertStyle : ulong
	{
		Warning,
		Informational,
		Critical,
	}

	public class NSAlert : NSObject
	{
		readonly List<string> buttons = new List<string> ();

		public string MessageText { get; set; }
		public string InformativeText { get; set; }
		public bool ShowsSuppressionButton { get; set; }
		public NSAlertStyle AlertStyle { get; set; }

		public void AddButton (string title) => buttons.Add (title);

		// Prints the alert and reads a button number: the first button answers 1000, the next 1001.
		// When input has ended, the last button answers.
		public nint RunModal () => ConsoleInput.Modal (() => {
			var titles = buttons.Count > 0 ? buttons : new List<string> { "OK" };
			Console.WriteLine ($"-- alert ({AlertStyle.ToString ().ToLowerInvariant ()}): {MessageText}");
			if (!string.IsNullOrEmpty (InformativeText))
				Console.WriteLine (InformativeText);
			if (ShowsSuppressionButton)
				Console.WriteLine ("[ ] Do not show this message again");
			string choices = string.Join ("  ", titles.Select ((t, i) => $"{i + 1}) {t}"));
			while (true) {
				Console.WriteLine ("button number? " + choices);
				string line = ConsoleInput.ReadAnswer ();
				if (line == null)
					return (nint) (1000 + titles.Count - 1);
				if (int.TryParse (line.Trim (), out int n) && n >= 1 && n <= titles.Count)
					return (nint) (1000 + n - 1);
			}
		});
	}

	// The panel prints its title and reads a path: 1 when one is given, 0 for an empty line.
	public class NSSavePanel : NSObject
	{
		public string Title { get; set; }
		public bool CanCreateDirectories { get; set; }
		public string [] AllowedFileTypes { get; set; }
		public NSUrl Url { get; private set; }
		public string Filename => Url?.Path;

		public nint RunModal (string directory, string selectedFile)
		{
			string hint = selectedFile == null ? "" : $" (a folder takes the name {selectedFile})";
			return Ask ("save", directory, path => {
				if (Directory.Exists (path) && selectedFile != null)
					path = Path.Combine (path, selectedFile);
				if (!Allowed (path))
					path += "." + AllowedFileTypes [0];
				return path;
			}, hint);
		}

		protected nint Ask (string kind, string directory, Func<string, string> check, string hint = "") => ConsoleInput.Modal (() => {
			string types = AllowedFileTypes == null ? "" : " [" + string.Join (", ", AllowedFileTypes) + "]";
			Console.WriteLine ($"-- {kind} panel: {Title}{types}");
			while (true) {
				Console.WriteLine ($"path{hint}? (empty line: cancel)");
				string line = ConsoleInput.ReadAnswer ()?.Trim ();
				if (string.IsNullOrEmpty (line))
					return (nint) 0;
				if (line.StartsWith ("~/"))
					line = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), line.Substring (2));
				string path = check (Path.GetFullPath (Path.Combine (directory ?? Directory.GetCurrentDirectory (), line)));
				if (path != null) {
					Url = NSUrl.FromFilename (path);
					return (nint) 1;
				}
			}
		});

		protected bool Allowed (string path) => AllowedFileTypes == null || AllowedFileTypes.Length == 0
			|| AllowedFileTypes.Any (t => string.Equals (Path.GetExtension (path).TrimStart ('.'), t, StringComparison.OrdinalIgnoreCase));
	}

	public class NSOpenPanel : NSSavePanel
	{
		public bool CanChooseFiles { get; set; } = true;
		public bool CanChooseDirectories { get; set; }
		public bool AllowsMultipleSelection { get; set; }
		public NSUrl [] Urls => Url == null ? new NSUrl [0] : new [] { Url };

		public nint RunModal () => Ask ("open", null, path => {
			bool ok = CanChooseFiles && File.Exists (path) && Allowed (path) || CanChooseDirectories && Directory.Exists (path);
			if (!ok)
				Console.WriteLine ("not a file this panel takes: " + path);
			return ok ? path : null;
		});
	}

	[Flags]
	public enum NSEventModifierMask : ulong
	{
		ControlKeyMask = 0x40000,
	}

	public class NSEvent : NSObject
	{
		internal NSEvent (CGPoint locationInWindow, NSEventModifierMask modifierFlags)
		{
			LocationInWindow = locationInWindow;
			ModifierFlags = modifierFlags;
		}

		public CGPoint LocationInWindow { get; }
		public NSEventModifierMask ModifierFlags { get; }
	}

	[Flags]
	public enum NSTrackingAreaOptions : ulong
	{
		MouseEnteredAndExited = 1,
		MouseMoved = 2,
		ActiveInKeyWindow = 0x20,
		ActiveInActiveApp = 0x40,
	}

	public class NSTrackingArea : NSObject
	{
		public NSTrackingArea (CGRect rect, NSTrackingAreaOptions options, NSObject owner, NSDictionary userInfo)
		{
			Rect = rect;
			Owner = owner;
		}

		public CGRect Rect { get; }
		internal NSObject Owner { get; }
	}

	public partial class NSView
	{
		readonly List<NSTrackingArea> trackingAreas = new List<NSTrackingArea> ();

		public bool TranslatesAutoresizingMaskIntoConstraints { get; set; }
		internal bool Hidden { get; set; }
		internal NSTrackingArea [] TrackingAreas => trackingAreas.ToArray ();

		public void AddTrackingArea (NSTrackingArea trackingArea) => trackingAreas.Add (trackingArea);
		public void RemoveTrackingArea (NSTrackingArea trackingArea) => trackingAreas.Remove (trackingArea);

		// A click a view does not take goes on to the next responder, the view it lies in.
		public virtual void MouseUp (NSEvent theEvent) => Superview?.MouseUp (theEvent);
		public virtual void RightMouseUp (NSEvent theEvent) => Superview?.RightMouseUp (theEvent);

		public virtual void MouseEntered (NSEvent theEvent)
		{
		}

		public virtual void MouseExited (NSEvent theEvent)
		{
		}

		public virtual bool AcceptsFirstMouse (NSEvent theEvent) => false;

		// The deepest shown view under a point of this view's coordinates, the topmost first.
		internal NSView HitTest (CGPoint point)
		{
			if (Hidden || point.X < 0 || point.Y < 0 || point.X >= Frame.Width || point.Y >= Frame.Height)
				return null;
			for (int i = subviews.Count - 1; i >= 0; i--) {
				var view = subviews [i];
				var hit = view.HitTest (new CGPoint (point.X - view.Frame.X, point.Y - view.Frame.Y));
				if (hit != null)
					return hit;
			}
			return this;
		}
	}
}
