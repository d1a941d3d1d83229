/*
 * Holds the board-swap wizard's open flag; the constructor closes it through the setter, which
 * raises PropertyChanged.
 */
using System.ComponentModel;

namespace XF_FWUpdaterSOLNEREX.ChildUI
{
	public class BoardSwapWizardViewModel : INotifyPropertyChanged
	{
		private bool isOpen;
		public event PropertyChangedEventHandler PropertyChanged;
		public void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		/// <summary>
		/// Bound to the wizard's IsVisible on the main page.
		/// </summary>
		public bool IsOpen
		{
			get { return isOpen; }
			set
			{
				// Every assignment notifies, even when the value is unchanged.
				isOpen = value;
				OnPropertyChanged("IsOpen");
			}
		}

		public BoardSwapWizardViewModel()
		{
			IsOpen = false;
		}
	}
}
