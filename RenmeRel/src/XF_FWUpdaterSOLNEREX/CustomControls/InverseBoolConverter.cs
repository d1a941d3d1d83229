/*
 * A binding converter that turns a bool into its opposite.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace XF_FWUpdaterSOLNEREX.CustomControls
{
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)  {
            // A null or non-bool value throws here.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            return value;
        }
    }
}
