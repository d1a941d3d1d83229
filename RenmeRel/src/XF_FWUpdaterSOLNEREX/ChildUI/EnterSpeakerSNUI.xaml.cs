/*
 * A Xamarin.Forms view that collects a speaker serial number for the current device and builds the
 * full serial from a model prefix plus a six-character entry. When OK is pressed it checks that
 * serial against the server before posting a transfer log. Becoming visible logs the event and
 * resets the entry to "000000" and the device's default model. Editing the entry or picking a
 * model recomputes ViewModel.CompleteSN. OK either reopens the view with a warning or closes it.
 * ViewModel must be set before the view is shown, since UpdateUI dereferences it without a null
 * check.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using static XF_CoreCommon.WCommon;
using XF_CoreShared;
using XF_FWUpdaterSOLNEREX.Interfaces;

namespace XF_FWUpdaterSOLNEREX.ChildUI
{
	/// <summary>
	/// EnterSpeakerSN UI
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EnterSpeakerSNUI : ContentView
	{
		/// <summary>
		/// Attribute
		/// </summary>
		public  int                      UI_ID;
		/// <summary>
		/// When true, CMB_model_SelectionChanged ignores model picks.
		/// </summary>
		private bool                     bSuppressNotification;
		/// <summary>
		/// 0 is the plain six-character entry, and 1 is the entry that must contain "TST", used for
		/// the unknown model; CMB_model_SelectionChanged switches it.
		/// </summary>
		private int                      maskType = 0;

		/// <summary>
		/// Constructor
		/// </summary>
		public EnterSpeakerSNUI()
		{
			InitializeComponent();
			UI_ID = 60;
		}

		/// <summary>
		/// View Model
		/// </summary>
		public EnterSpeakerSNViewModel ViewModel
		{
			get
			{
				return BindingContext as EnterSpeakerSNViewModel;
			}
			set
			{
				BindingContext = value;
			}
		}

		/// <summary>
		/// OnPropertyChanged
		/// </summary>
		/// <param name="propertyName"></param>
		protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			// Only IsVisible changes drive ShowWnd and HideWnd, so toggling visibility is what
			// logs the event and resets the entry.
			if (propertyName.CompareTo(IsVisibleProperty.PropertyName) == 0)
			{
				if (IsVisible)  ShowWnd();
				else            HideWnd();
			}
		}

		/// <summary>
		/// ShowWnd
		/// </summary>
		public void ShowWnd()
		{
			App app = Xamarin.Forms.Application.Current as App;
			app.renmerel.logman.Log((uint)LogID.LOG_SHOWWND, UI_ID, 0, (byte)LogSeverity.Info);

			//set title
			LBL_speakersn.Text = app.renmerel.lang.GetLabel(LabelID.LBL_SPEAKERSN);
			UpdateUI();
		}

		/// <summary>
		/// HideWnd
		/// </summary>
		public void HideWnd()
		{
			App app = Xamarin.Forms.Application.Current as App;
			app.renmerel.logman.Log((uint)LogID.LOG_HIDEWND, UI_ID, 0, (byte)LogSeverity.Info);
		}

		/// <summary>
		/// Close
		/// </summary>
		public void Close()
		{
			App app = Xamarin.Forms.Application.Current as App;
			app.renmerel.MainWin.CloseEnterSpeakerSN();
		}

		/// <summary>
		/// UpdateUI
		/// </summary>
		public void UpdateUI()
		{
			//Update UI
			TXT_speakersn.Text = "000000";

			//Default SOLNEREX model
			ViewModel.Model = ViewModel.CurrDevice.SetSOLNEREXModel();
			// ModelStr is kept as the display string; UpdateCompleteSN maps it back to a model to
			// pick the serial prefix.
			ViewModel.ModelStr = SOLNEREXModelConverter.SOLNEREXModel2String(ViewModel.Model);
		}

		/// <summary>
		/// TXT_speakersn_TextChanged
		/// </summary>
		private void TXT_speakersn_TextChanged(object sender, TextChangedEventArgs e)
		{
			bool allowOtherEvt = false;
			// Overlong text is cut to its first six characters, for example "1234567" becomes
			// "123456". That assignment raises TextChanged again, and the second pass updates
			// CompleteSN.
			if (maskType == 0)				//000000
			{
				//Limit length to 6
				if (e.NewTextValue != null && e.NewTextValue.Length > 6)
				{
					TXT_speakersn.Text = e.NewTextValue.Substring(0, 6);
				}
				else
				{
					allowOtherEvt = true;
				}
			}
			else if (maskType == 1)			//TST000
			{
				//Limit length to 6
				if (e.NewTextValue != null && e.NewTextValue.Length > 6)
				{
					// In the TST mask, overlong input is rejected by restoring the previous text
					// rather than truncating it.
					TXT_speakersn.Text = e.OldTextValue;
				}
				else if (e.NewTextValue != null)
				{
					// Text with no "TST" anywhere reverts to the old value, for example editing
					// "TST000" to "TS000" restores "TST000".
					if (!e.NewTextValue.Contains("TST"))
					{
						TXT_speakersn.Text = e.OldTextValue;
						allowOtherEvt = true;
					}
					else
					{
						allowOtherEvt = true;
					}
				}
				else
				{
					allowOtherEvt = true;
				}
			}

			if (allowOtherEvt)
			{
				//Update complete Sn
				UpdateCompleteSN(ViewModel.ModelStr, TXT_speakersn.Text);
			}
		}

		/// <summary>
		/// CMB_model_SelectionChanged
		/// </summary>
		private void CMB_model_SelectionChanged(object sender, EventArgs e)
		{
			// A cleared selection is ignored, so the model and entry keep their last values.
			if (CMB_model.SelectedItem == null) return;
			if (bSuppressNotification) return;

			//Get new selected model
			ViewModel.Model    = SOLNEREXModelConverter.String2SOLNEREXModel((string)CMB_model.SelectedItem);
			ViewModel.ModelStr = (string)CMB_model.SelectedItem;

			//Set Mask & init SN string
			if (ViewModel.Model == SOLNEREXModel.SOLNEREX_UNKNOWN)
			{
				// The unknown model needs a TST-style serial, so the entry is seeded to match its
				// mask.
				maskType = 1;
				TXT_speakersn.Text = "TST000";
			}
			else
			{
				maskType = 0;
				TXT_speakersn.Text = "000000";
			}

			//UpdateCompleteSN
			UpdateCompleteSN(ViewModel.ModelStr, TXT_speakersn.Text);
		}

		/// <summary>
		/// UpdateCompleteSN
		/// </summary>
		private void UpdateCompleteSN(string item, string sn)
		{
			//Get prefix
			string prefix = string.Empty;
			// A null or unlisted model leaves the prefix empty. For example, 25W with "000123"
			// gives "B12-000123", and unknown with "TST001" gives "HD-TST001".
			if (item != null)
			{
				SOLNEREXModel model = SOLNEREXModelConverter.String2SOLNEREXModel(item);
				if (model == SOLNEREXModel.SOLNEREX_18S)
				{
					prefix = "B08-";
				}
				else if (model == SOLNEREXModel.SOLNEREX_25W)
				{
					prefix = "B12-";
				}
				else if (model == SOLNEREXModel.SOLNEREX_20SW)
				{
					prefix = "05-";
				}
				else if (model == SOLNEREXModel.SOLNEREX_20W)
				{
					prefix = "07-";
				}
				else if (model == SOLNEREXModel.SOLNEREX_15W)
				{
					prefix = "20-";
				}
				else if (model == SOLNEREXModel.SOLNEREX_17W)
				{
					prefix = "30-";
				}
				else if (model == SOLNEREXModel.SOLNEREX_UNKNOWN)
				{
					prefix = "HD-";
				}
			}

			//Update display
			ViewModel.CompleteSN = prefix + sn;
		}

		/// <summary>
		/// MLT_ok_Click
		/// </summary>
		private void MLT_ok_Click(object sender, EventArgs e)
		{
			var app = (Xamarin.Forms.Application.Current as App);
			// When true, the entry view is reopened after a warning; otherwise it closes. If the
			// server connection check fails, the view closes with nothing posted.
			var returnVal = false;
			object[] arrayObj = null;

			//check connection
			if (app.renmerel.CheckServerConnection(XF_CoreShared.DatabaseEnum.DB_SOLNEREX, null))
			{
				//check speaker sn range
				var result = true;
				// The model is derived from the complete serial text, not from the combo
				// selection.
				var model = app.renmerel.GetModelFromSpeakerSN(TXT_completesn.Text);
				result = app.renmerel.IsSpeakerSNinRange(model, TXT_completesn.Text);
				if (result)
				{
					//Check SN Tag Mapping
					byte[] dummy = null;
					var jsonSN = string.Empty;
					arrayObj = new object[] { TXT_completesn.Text };
					// An empty or "0" reply means no tag mapping and skips the tag checks.
					// Otherwise the reply is a list of serials separated by "&&".
					app.renmerel.PostServer(null, true, ServerMsgType.GET_SN_TAG, arrayObj, ref jsonSN, ref dummy);
					if (jsonSN != string.Empty &&
						jsonSN != "0")
					{
						string[] SNLists = jsonSN.Split(new string[] { "&&" }, StringSplitOptions.RemoveEmptyEntries);
						if (SNLists.Length > 0)
						{
							foreach (string item in SNLists)
							{
								string jsonTag = string.Empty;
								arrayObj       = new object[] { item };
								// A serial whose lookup fails is skipped. Otherwise the first ';'
								// field is parsed as the tag, and an unparsable field leaves it at
								// 0.
								var ret = app.renmerel.PostServer(null, true, ServerMsgType.SELECT_TAG, arrayObj, ref jsonTag, ref dummy);
								if (ret == ErrorLog.Success)
								{
									int tag = 0;
									string[] arrayTag = jsonTag.Split(';');
									if (arrayTag.Length > 0)
									{
										int tagVal = 0;
										if (Int32.TryParse(arrayTag[0], out tagVal))
										{
											tag = tagVal;
										}
									}

									// Any mapped serial whose status is not AIRTIGHT rejects the
									// entry and ends the loop.
									if (Utility.GetSOLNEREXStatus(tag) != SOLNEREXStatus.AIRTIGHT)
									{
										result = false;
										break;
									}
								}
							}
						}
					}

					//Continue...
					if (result)
					{
						string snString  = string.Empty;
						string jsonSpkSN = string.Empty;
						byte[] dummyMD5  = null;

						// The device serial is formatted and posted with the complete speaker
						// serial; the post result is not checked, and the view then closes.
						Utility.CreateSNString(app.renmerel.CurrentDevice.SN, ref snString, true);
						arrayObj = new object[] {snString, TXT_completesn.Text};
						app.renmerel.PostServer(null, true, ServerMsgType.INSERT_TRANSFER_LOG, arrayObj, ref jsonSpkSN, ref dummyMD5);
					}
					else
					{
						returnVal = true;
						app.renmerel.ShowMessageBox(app.MainPage, 
							MessageBoxType.Warning, 
							MessageBoxButton.OK, 
							app.renmerel.lang.GetMsg(MsgID.MSG_INVALID_SPEAKERSN_25));
					}
				}
				else
				{
					returnVal = true;
					app.renmerel.ShowMessageBox(app.MainPage, MessageBoxType.Warning, MessageBoxButton.OK, 
						app.renmerel.lang.GetMsg(MsgID.MSG_INPUT_SPEAKERSN_21));
				}
			}

			// The view is reopened through MainWin for the same device so the user can correct the
			// entry.
			if (returnVal) app.renmerel.MainWin.ShowEnterSpeakerSN(ViewModel.CurrDevice);
			else Close();
		}

		/// <summary>
		/// MLT_canc_Click
		/// </summary>
		private void MLT_canc_Click(object sender, EventArgs e)
		{
			// Cancel closes without contacting the server.
			Close();
		}
	}
}
