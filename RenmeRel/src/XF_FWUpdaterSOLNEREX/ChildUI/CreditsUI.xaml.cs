using PrisaRa;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XF_FWUpdaterSOLNEREX.CustomControls;

namespace XF_FWUpdaterSOLNEREX.ChildUI
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class CreditsUI : ContentView
  {
    public CreditsUI()
    {
      InitializeComponent();
    }


    /// <summary>
    /// Gets or sets the View-Model.
    /// </summary>
    public CreditsViewModel ViewModel
    {
      get
      {
        // Null when the BindingContext is not a CreditsViewModel.
        return BindingContext as CreditsViewModel;
      }
      set
      {
        BindingContext = value;
      }
    }


    /// <summary>
    /// Handles the Box's button click
    /// </summary>
    void CreditsUI_Click(object sender, GestureEventArgs e)
    {
      // Tapping the background closes the overlay; the box and label are disabled, so taps reach
      // only the background.
      ViewModel.IsOpen = false;
    }
  }
}
