/*
 * Holds bindable state for a splash screen: a status text that starts as "Initializing...", a
 * version label built from the executing assembly's file version, a Ready flag and a command that
 * does nothing. The text and version setters notify on every assignment, while Ready notifies only
 * when its value changes.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace RenmeRel
{
	public class SplashScreenViewModel : System.ComponentModel.INotifyPropertyChanged
	{
		private string splashScreenText = "Initializing...";
		private string splashScreenVersion = "";

		private bool ready;

		public SplashScreenViewModel()
		{
			// The command runs an empty method, so anything bound to it performs no action.
			ToDelegateCommandThatExecuteNothing = new RelayCommand(() =>
			{
				DoNothing();
			});

			// new Version throws if the assembly's file version string is missing or cannot be
			// parsed.
			string sVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
			Version tempVersion = new Version(sVersion);
			sVersion = "v" + tempVersion.Major.ToString() + "." + tempVersion.Minor.ToString();
			if (tempVersion.Build > 0) sVersion += "." + tempVersion.Build.ToString();
			SplashScreenVersion = sVersion;
		}

		private void DoNothing() { }

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		public void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}

		public string SplashScreenText
		{
			get { return splashScreenText; }
			// Notifies on every assignment, even when the text is unchanged, unlike Ready below.
			set
			{
				splashScreenText = value;
				OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("SplashScreenText"));
			}
		}

		public string SplashScreenVersion
		{
			get { return splashScreenVersion; }
			set
			{
				splashScreenVersion = value;
				OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("SplashScreenVersion"));
			}
		}


		public bool Ready
		{
			get
			{
				return ready;
			}
			set
			{
				if (ready != value)
				{
					ready = value;
					OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Ready"));
				}
			}
		}

		public RelayCommand ToDelegateCommandThatExecuteNothing { get; protected set; }
	}
}
