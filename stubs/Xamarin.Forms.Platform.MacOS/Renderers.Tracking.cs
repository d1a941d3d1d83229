// Stand-in for Xamarin.Forms.Platform.macOS's Platform and renderer tracking: a renderer is made for
// every element shown (the one registered with ExportRenderer, else the back end's own), follows
// its element's properties, bounds and children, and marks it platform-enabled so layout happens.
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using AppKit;
using CoreGraphics;
using Xamarin.Forms.Internals;
using nfloat = System.Runtime.InteropServices.NFloat;

namespace Xamarin.Forms.Platform.MacOS
{
	interface ITrackingRenderer
	{
		void Detach ();
	}

	public partial class VisualElementRenderer<TElement> : ITrackingRenderer
	{
		void OnElementSet (TElement old)
		{
			if (old != null)
				Untrack (old);
			if (Element == null)
				return;
			Platform.SetRenderer (Element, this);
			Element.PropertyChanged += ElementPropertyChanged;
			Element.ChildAdded += OnChildAdded;
			Element.ChildRemoved += OnChildRemoved;
			foreach (var child in ((IElementController) Element).LogicalChildren.ToArray ())
				OnChildAdded (Element, new ElementEventArgs (child));
			// Only visibility and bounds follow the element here, where the real renderer also
			// carries over its opacity and background color.
			Hidden = !Element.IsVisible;
			UpdateFrame ();
			Element.IsPlatformEnabled = true;
		}

		void Untrack (TElement element)
		{
			element.PropertyChanged -= ElementPropertyChanged;
			element.ChildAdded -= OnChildAdded;
			element.ChildRemoved -= OnChildRemoved;
		}

		void ITrackingRenderer.Detach ()
		{
			if (Element == null)
				return;
			Untrack (Element);
			foreach (var child in ((IElementController) Element).LogicalChildren.ToArray ())
				Platform.Remove (child as VisualElement);
		}

		void OnChildAdded (object sender, ElementEventArgs e)
		{
			if (e.Element is VisualElement child && Platform.GetRenderer (child) == null)
				AddSubview (Platform.CreateRenderer (child).NativeView);
		}

		void OnChildRemoved (object sender, ElementEventArgs e) => Platform.Remove (e.Element as VisualElement);

		void ElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			string name = e.PropertyName;
			if (name == VisualElement.XProperty.PropertyName || name == VisualElement.YProperty.PropertyName
				|| name == VisualElement.WidthProperty.PropertyName || name == VisualElement.HeightProperty.PropertyName)
				UpdateFrame ();
			else if (name == VisualElement.IsVisibleProperty.PropertyName)
				Hidden = !Element.IsVisible;
			OnElementPropertyChanged (sender, e);
		}

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
		}

		void UpdateFrame ()
		{
			var b = Element.Bounds;
			Frame = new CGRect ((nfloat) b.X, (nfloat) b.Y, (nfloat) System.Math.Max (0, b.Width), (nfloat) System.Math.Max (0, b.Height));
		}
	}

	static class Platform
	{
		static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer> ();

		internal static IVisualElementRenderer GetRenderer (VisualElement element) => element != null && renderers.TryGetValue (element, out var r) ? r : null;

		internal static void SetRenderer (VisualElement element, IVisualElementRenderer renderer) => renderers.AddOrUpdate (element, renderer);

		internal static IVisualElementRenderer CreateRenderer (VisualElement element)
		{
			// The back end's own renderers here cover only buttons, labels, list views and
			// pickers, and every other element gets a plain view renderer, where the real back end
			// has renderers for the other built-in controls too.
			var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer> (element) ?? element switch {
				Button _ => (IVisualElementRenderer) new ButtonRenderer (),
				Label _ => new LabelRenderer (),
				ListView _ => new ListViewRenderer (),
				Picker _ => new PickerRenderer (),
				_ => new VisualElementRenderer<VisualElement> (),
			};
			renderer.SetElement (element);
			return renderer;
		}

		// The element leaves the screen: its renderer stops following it and its view goes.
		internal static void Remove (VisualElement element)
		{
			var renderer = GetRenderer (element);
			if (renderer == null)
				return;
			(renderer as ITrackingRenderer)?.Detach ();
			renderer.NativeView.RemoveFromSuperview ();
			renderers.Remove (element);
		}
	}
}
