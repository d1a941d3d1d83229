/*
 * Declares the two drawing styles an indeterminate progress bar offers.
 */
using System.Runtime.CompilerServices;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace PrisaRa
{
	public enum IndeterminateProgBarStyle
	{
		HorizontalProgress, DiagonalMirror
	}
}
