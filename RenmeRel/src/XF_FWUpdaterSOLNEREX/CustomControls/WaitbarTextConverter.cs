/*
 * A multi-binding converter that builds the wait-bar text from localized labels: a retry message
 * while values[2] is true, otherwise a count of the form current/total.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using XF_CoreShared;

namespace XF_FWUpdaterSOLNEREX.CustomControls
{
    public class WaitbarTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            if (values == null || values.Length < 3 || values[0] == null || values[1] == null || values[2] == null)
                return "";

            App app = Application.Current as App;
            // values[3] and values[4] must be ints when present; a wrong type throws on the cast.
            if ((bool)values[2]) { //error retrying
                // The attempt suffix needs both values, with values[3] ≥ 0 and values[4] > 0; for
                // example, 2 and 5 produce " (attempt 2 / 5)".
                if (values.Length > 4 && values[3] != null && values[4] != null && ((int)values[3] >= 0) && ((int)values[4] > 0)) {
                    return app.renmerel.lang.GetLabel(LabelID.ComfirmedInRange) + " (attempt " + ((int)values[3]).ToString() + " / " + ((int)values[4]).ToString() + ")";
                }
                return app.renmerel.lang.GetLabel(LabelID.ConfirmedTransaction);
            }
            // For example, values 3 and 10 give the label followed by " 3/10".
            return app.renmerel.lang.GetLabel(LabelID.PasswordGeneratedAt) + " " + ((int)values[0]).ToString() + "/" + ((int)values[1]).ToString();
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture) {
            return null;
        }
    }
}
