// Stand-in for Xamarin.Mac's CoreGraphics namespace (the macOS host): points, sizes and rectangles.
using System.Runtime.InteropServices;

namespace CoreGraphics
{
	public struct CGPoint
	{
		public static readonly CGPoint Empty;

		public CGPoint (NFloat x, NFloat y)
		{
			X = x;
			Y = y;
		}

		public NFloat X { get; set; }
		public NFloat Y { get; set; }
	}

	public struct CGSize
	{
		public static readonly CGSize Empty;

		public CGSize (NFloat width, NFloat height)
		{
			Width = width;
			Height = height;
		}

		public NFloat Width { get; set; }
		public NFloat Height { get; set; }
	}

	public struct CGRect
	{
		public static readonly CGRect Empty;

		public CGRect (NFloat x, NFloat y, NFloat width, NFloat height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public CGRect (CGPoint location, CGSize size) : this (location.X, location.Y, size.Width, size.Height)
		{
		}

		public NFloat X { get; set; }
		public NFloat Y { get; set; }
		public NFloat Width { get; set; }
		public NFloat Height { get; set; }
		public CGPoint Location => new CGPoint (X, Y);
		public CGSize Size => new CGSize (Width, Height);
	}
}
