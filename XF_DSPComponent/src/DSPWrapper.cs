using System;
using Xamarin.Forms;

namespace XF_DSPComponent
{
	public class DSPWrapper
	{
		/// <summary>
		/// Parses the first len characters as hexadecimal, so "1F" gives 31; an empty or non-hex
		/// slice makes Convert throw rather than return a code.
		/// </summary>
		public static int HEX2INT (char[] str, int len)
		{
			return Convert.ToInt32 (new string (str, 0, len), 16);
		}


		/// <summary>
		/// Gets the instance.
		/// </summary>
		public static IDSPWrapper Instance = DependencyService.Get<IDSPWrapper> ();

		/// <summary>
		/// Initializes a new instance of the <see cref="XF_DSPComponent.DSPWrapper"/> class.
		/// </summary>
		public DSPWrapper ()
		{
		}
	}
}
