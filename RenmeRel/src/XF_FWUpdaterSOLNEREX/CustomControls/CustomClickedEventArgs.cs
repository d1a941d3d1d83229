/*
 * Plain event data that carries two float coordinates, an arbitrary parameter object and a bRight
 * flag.
 */
using System;

namespace XF_FWUpdaterSOLNEREX.CustomControls
{
    public class CustomClickedEventArgs : EventArgs
    {
        public float global_x;
        public float global_y;
        public object param;
        public bool bRight;
    }
}
