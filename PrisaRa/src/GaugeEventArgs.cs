/*
 * Event data pairing an integer id with a GaugeEvent value, both set once by the constructor and
 * exposed as public fields.
 */
using System;

using CoreGraphics;
using Xamarin.Forms;

using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace PrisaRa
{
    public class GaugeEventArgs : EventArgs
    {
        public int id;
        public GaugeEvent evt;

        public GaugeEventArgs(int id, GaugeEvent evt)
        {
            this.id = id;
            this.evt = evt;
        }
    }
}
