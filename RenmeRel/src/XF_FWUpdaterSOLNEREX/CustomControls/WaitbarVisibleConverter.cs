/*
 * A multi-binding converter that shows the wait bar only when its first two bound bools are both
 * true.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace XF_FWUpdaterSOLNEREX.CustomControls
{
    public class WaitbarVisibleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // A missing or null input hides the bar instead of throwing.
            if (values == null || values.Length < 2 || values[0] == null || values[1] == null)
                return false;

            return (bool)values[0] && (bool)values[1];
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture) {
            return null;
        }
    }
}
