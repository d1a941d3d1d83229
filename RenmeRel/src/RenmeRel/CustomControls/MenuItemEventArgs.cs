/*
 * Carries one integer tag, set by the constructor and kept in a public field, as event data for
 * EventArgs-based handlers.
 */
using System;

using Xamarin.Forms;

using XF_CoreCommon;
using SkiaSharp.Views.Forms;
using SkiaSharp;
using static XF_CoreCommon.WCommon;
using System.Runtime.CompilerServices;

namespace RenmeRel.CustomControls
{
    public class MenuItemEventArgs : EventArgs
    {
        public int Tag;

        public MenuItemEventArgs(int tag)
        {
            Tag = tag;
        }
    }
}
