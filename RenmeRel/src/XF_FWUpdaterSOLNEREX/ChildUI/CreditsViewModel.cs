/*
 * Holds bindable state for two popups: CreditsViewModel keeps an open flag and a text, and
 * EnterSpeakerSNViewModel keeps an open flag, the speaker model choice and a complete serial
 * string. Every setter stores its value and raises PropertyChanged with the property's name
 * written as a string literal, even when the value is unchanged. EnterSpeakerSNViewModel fills its
 * model list from the application's language labels when it is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using XF_CoreShared;
using XF_CoreCommon;
using RenmeRel;
using XF_CoreMessages;


namespace XF_FWUpdaterSOLNEREX.ChildUI
{
    public class CreditsViewModel : INotifyPropertyChanged
    {
        private bool isOpen;
        private string text;

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Names arrive as literal strings, so renaming a property means changing its string too,
        /// or bound views stop updating.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion INotifyPropertyChanged

        public bool IsOpen
        {
            get { return isOpen; }   
            set
            {
                // No equality check: assigning the same value still notifies, unlike the wizard's
                // properties.
                isOpen = value;
                OnPropertyChanged("IsOpen");
            }
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                OnPropertyChanged("Text");
            }
        }

        public CreditsViewModel()
        {
            // The notification raised here fires inside the constructor, before any view can have
            // subscribed.
            IsOpen = false;
        }
    }

    /// <summary>
    /// Model, ModelStr and CompleteSN are separate fields; nothing in this class keeps the enum and
    /// the chosen string in step.
    /// </summary>
    public class EnterSpeakerSNViewModel : INotifyPropertyChanged
    {
        private bool isOpen;
        private List<String> modelList;
        private SOLNEREXModel model;
        private string modelStr;
        private string completeSN;

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion INotifyPropertyChanged

        public bool IsOpen
        {
            get { return isOpen; }
            set
            {
                isOpen = value;
                OnPropertyChanged("IsOpen");
            }
        }

        /// <summary>
        /// Replacing the list notifies, but adding to it does not, since List&lt;T&gt; raises no
        /// change events of its own.
        /// </summary>
        public List<String> ModelList
        {
			set
			{
				modelList = value;
				OnPropertyChanged("ModelList");
			}
			get
			{
				return modelList;
			}
        }
        public SOLNEREXModel Model
        {
            set
            {
                model = value;
                OnPropertyChanged("Model");
            }
            get
            {
                return model;
            }
        }

		public string ModelStr
		{
			get { return modelStr; }
			set
			{
				modelStr = value;
				OnPropertyChanged("ModelStr");
			}
		}

		public string CompleteSN
        {
            get { return completeSN; }
            set
            {
                completeSN = value;
                OnPropertyChanged("CompleteSN");
            }
        }

        /// <summary>
        /// An auto-property, so changes raise no PropertyChanged.
        /// </summary>
        public DeviceParams CurrDevice
        {
            get; set;
        }


        /// <summary>
        /// Needs Application.Current to be an App with renmerel and lang ready. Otherwise the label
        /// lookups throw.
        /// </summary>
        public EnterSpeakerSNViewModel()
        {
            IsOpen = false;
            Model = SOLNEREXModel.Model_Undefined;
            // Starts on the "TEST" entry, the last item added to ModelList below.
            ModelStr = "TEST";
            ModelList = new List<string>();
            CompleteSN = string.Empty;

			var app = Xamarin.Forms.Application.Current as App;

            // The list was assigned just above, so these entries arrive after its notification;
            // the six localized labels keep this fixed order, and the literal entry comes last.
            ModelList.Clear();
			ModelList.Add(app.renmerel.lang.GetLabel(LabelID.SOLNEREXModel_9P3T_9P3F));
			ModelList.Add(app.renmerel.lang.GetLabel(LabelID.SOLNEREXModel_9P3T_6P5F));
			ModelList.Add(app.renmerel.lang.GetLabel(LabelID.SOLNEREXModel_9P3T_1P84F));
			ModelList.Add(app.renmerel.lang.GetLabel(LabelID.SOLNEREXModel_6P5T_1P84F));
			ModelList.Add(app.renmerel.lang.GetLabel(LabelID.SOLNEREXModel_6P5T));
			ModelList.Add(app.renmerel.lang.GetLabel(LabelID.SOLNEREXModel_1P84T));
			ModelList.Add("TEST");
		}

    }


}
