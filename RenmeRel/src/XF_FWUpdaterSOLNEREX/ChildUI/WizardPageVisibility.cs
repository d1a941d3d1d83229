using System;
using System.Globalization;
using Xamarin.Essentials;
using Xamarin.Forms;
using XF_FWUpdaterSOLNEREX.CustomControls;

namespace XF_FWUpdaterSOLNEREX.ChildUI
{
  /// <summary>
  /// Manages the visibility of the Wizard pages, according to the state, in the converter.
  /// </summary>
  public class WizardPageVisibility : IValueConverter
  {
    /// <summary>
    /// Returns true only when the bound state equals the page's state given as the converter
    /// parameter, so exactly one page shows.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        // A null state hides every page.
        return false;
      }

      PageStateEnum currentState = (PageStateEnum)value;
      PageStateEnum desiredState = (PageStateEnum)parameter;

      return (int)currentState == (int)desiredState;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // One-way only; page visibility never writes back to the state.
      return null;
    }
  }
}
