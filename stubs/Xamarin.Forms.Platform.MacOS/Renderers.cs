// Stand-in for Xamarin.Forms.Platform.macOS (the Forms back end of the macOS host): renderer base classes.
using System;
using AppKit;
using CoreGraphics;

namespace Xamarin.Forms
{
	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute (Type handler, Type target) : base (handler, target)
		{
		}
	}
}

namespace Xamarin.Forms.Platform.MacOS
{
	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs (TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement NewElement { get; }
		public TElement OldElement { get; }
	}

	public interface IVisualElementRenderer : IRegisterable
	{
		VisualElement Element { get; }
		NSView NativeView { get; }
		void SetElement (VisualElement element);
	}

	public partial class VisualElementRenderer<TElement> : NSView, IVisualElementRenderer where TElement : VisualElement
	{
		public TElement Element { get; private set; }
		VisualElement IVisualElementRenderer.Element => Element;
		public NSView NativeView => this;

		public void SetElement (VisualElement element)
		{
			var old = Element;
			Element = (TElement) element;
			OnElementChanged (new ElementChangedEventArgs<TElement> (old, Element));
			OnElementSet (old);
		}

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e)
		{
		}
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : NSView
	{
		public TNativeView Control { get; private set; }

		// The native control always fills the renderer.
		public override CGRect Frame {
			get => base.Frame;
			set {
				base.Frame = value;
				if (Control != null)
					Control.Frame = new CGRect (0, 0, value.Width, value.Height);
			}
		}

		protected void SetNativeControl (TNativeView uiview)
		{
			Control = uiview;
			uiview.Frame = new CGRect (0, 0, Frame.Width, Frame.Height);
			AddSubview (uiview);
		}
	}
}
