/*
 * Runs a paged wizard that moves the configuration of a board being replaced onto the new board
 * that replaces it. CurrPage, from 0 to 10, picks both the buttons shown and the step run.
 * UpdateUI acts on entering a page. Discovery, export, server and firmware work runs elsewhere and
 * reports back through UpdateOnDiscovery, onDevSyncAndExportEnds, EndUpdateFW and the waitbar
 * notifications, which move the page on. Page 2 keeps the old board in vdevice and its export in
 * path_conf, page 5 records the boards already present, page 6 picks the new one, and page 9
 * writes firmware with the old model and configuration to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp;

using XF_CoreShared;
using XF_CoreCommon;
using RenmeRel;
using XF_CoreMessages;

namespace XF_FWUpdaterSOLNEREX.ChildUI
{
	public partial class BoardSwapWizardUI : GenericChildUI, INotifyPropertyChanged
	{
		/// <summary>
		/// Null when the binding context holds any other type, since the getter uses an as cast.
		/// </summary>
		public BoardSwapWizardViewModel ViewModel
		{
			get { return BindingContext as BoardSwapWizardViewModel; }
			set { BindingContext = value; }
		}

		public event PropertyChangedEventHandler PropertyChanged;//implements INotifyPropertyChanged
		/// <summary>
		/// CallerMemberName fills propertyName with the calling property's name, so each setter
		/// reports itself with a bare Raise(PropertyChanged); the event is passed in as a value, so
		/// the null check and the call see the same handler.
		/// </summary>
		private void Raise(PropertyChangedEventHandler handler, [CallerMemberName] string propertyName = "")
		{
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}

		private int curr_page;
		/// <summary>
		/// Setting the same page again raises nothing, but callers such as EndUpdateFW still call
		/// UpdateUI afterwards, so the page's step reruns.
		/// </summary>
		public int CurrPage
		{
			get { return curr_page; }
			set { if (curr_page != value) { curr_page = value; Raise(PropertyChanged); } }
		}

		/// <summary>
		/// Serials of the boards connected when page 5 is entered, used on page 6 to tell the new
		/// board from those already there.
		/// </summary>
		private List<ulong> prevdev_snlist;
		private bool bThereIsOld;
		private bool bDevIsInFactory;
		private bool bRecoveryFromRescue;
		private bool bUpdateFWRetry;

		private bool bSuppressNotification;
		private bool bBtnCancel;
		private bool bBtnNext;
		private bool bBtnFinish;
		public bool BtnCancel
		{
			get { return bBtnCancel; }
			set { if (bBtnCancel != value) { bBtnCancel = value; Raise(PropertyChanged); } }
		}
		public bool BtnNext
		{
			get { return bBtnNext; }
			set { if (bBtnNext != value) { bBtnNext = value; Raise(PropertyChanged); } }
		}
		public bool BtnFinish
		{
			get { return bBtnFinish; }
			set { if (bBtnFinish != value) { bBtnFinish = value; Raise(PropertyChanged); } }
		}


		private string curr_speakerSN;
		private bool PageSpeakerSN_fromContinue;

		/// <summary>
		/// Board captured on page 2 before the swap; CurrentDevice later moves to the new board,
		/// but the model written to it is still read from here.
		/// </summary>
		private DeviceParams vdevice;
		private string path_conf;
		private string path_fwbin;
		/// <summary>
		/// Temporary files of the swap; EndUpdateFW deletes them only after a successful update, so
		/// they stay in place for a retry.
		/// </summary>
		List<String> files_to_remove;

		private SOLNEREXModel Model
		{
			get { return vdevice.SetSOLNEREXModel(); }
			set
			{
				bSuppressNotification = true;
				bSuppressNotification = false;
			}
		}

		private bool waitbar_ismarquee;
		public bool Waitbar_IsMarquee
		{
			get { return waitbar_ismarquee; }
			set { if (waitbar_ismarquee != value) { waitbar_ismarquee = value; Raise(PropertyChanged); } }
		}
		private double waitbar_value;
		public double Waitbar_Value
		{
			get { return waitbar_value; }
			set { if (waitbar_value != value) { waitbar_value = value; Raise(PropertyChanged); } }
		}
		/// <summary>
		/// Replaced on each update attempt; NotifyWaitBar ignores every other source, so reports
		/// from an earlier attempt do not move the bar.
		/// </summary>
		public WaitingParamsInterface waitbar
		{
			get; protected set;
		}

		/// <summary>
		/// Needs Application.Current to be an App with renmerel ready; both lists are created here,
		/// before UpdateUI or UpdateOnDiscovery can use them.
		/// </summary>
		public BoardSwapWizardUI() : base(null, null, ChildUIID.BoardSwapWizard)
		{
			InitializeComponent();

			var app = Xamarin.Forms.Application.Current as App;
			files_to_remove = new List<string>();
			prevdev_snlist = new List<ulong>();

			LBL_title.Text = app.renmerel.lang.GetLabel(LabelID.eBoardSwap);
			LBL_dev_disconnected.Text = app.renmerel.lang.GetLabel(LabelID.eControlBridgeHDD_DetectionOngoing);
			LBL_speakersn.Text = app.renmerel.lang.GetLabel(LabelID.LBL_SPEAKERSN);
			LBL_new_connected.Text = app.renmerel.lang.GetLabel(LabelID.eControlBridgeHDD_DetectionOngoing);
			LBL_updatefw.Text = app.renmerel.lang.GetLabel(LabelID.eUpdateFirmware);
		}

		private void GoToNextPage()
		{
			// UpdateUI then runs the new page's step, which may advance again, as page 2 does when
			// there is nothing to export.
			CurrPage = CurrPage + 1;
			UpdateUI();
		}

		public override void UpdateUI()
		{
			var app = Xamarin.Forms.Application.Current as App;

			switch (CurrPage)
			{
				// Pages 0 and 10 show only Finish, page 4 shows no button while the server check
				// runs, and the rest show Cancel and Next.
				case 0:
				case 10:
					BtnFinish = true;
					BtnCancel = false;
					BtnNext = false;
					break;
				case 4:
					BtnFinish = false;
					BtnCancel = false;
					BtnNext = false;
					break;
				case 1:
				case 2:
				case 3:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
					BtnFinish = false;
					BtnCancel = true;
					BtnNext = true;
					break;
			}

			// The pages that wait for a board (the old one, the new one, the board to update again)
			// start a discovery; UpdateOnDiscovery takes what it finds.
			if (CurrPage == 0 || CurrPage == 6 || (CurrPage == 9 && bUpdateFWRetry))
			{
				app.renmerel.DiscoveryDevice(WCommon.DiscoveryMode.All, null, true);
			}

			if(CurrPage == 2)
			{
				var err = 0;
				path_conf = Path.Combine(app.renmerel.logman.AppDataFolder, "export.dev");
				// The board exported here is the old one: its model goes to the new board.
				vdevice = app.renmerel.CurrentDevice;
				var sn_str = string.Empty;
				Utility.CreateSNString(app.renmerel.CurrentDevice.SN, ref sn_str, true);
				files_to_remove.Add(path_conf);

				if (err != 0)
				{
					bThereIsOld = true;
					GoToNextPage();
					return;
				}

				// Only a real board outside factory state is exported; onDevSyncAndExportEnds
				// moves to page 3 when the export succeeds. Otherwise page 3 follows at once.
				if (app.renmerel.CurrentDevice.IsReal && !bDevIsInFactory)
				{
					bThereIsOld = true;
					app.renmerel.CurrentDevice.StateMachine_SyncAndExport_Init(path_conf);
				}
				else
				{
					GoToNextPage();
				}
			}
			else if (CurrPage == 3)
			{
				// Looked up from the old board's serial in vdevice, not from CurrentDevice.
				curr_speakerSN = GetSpeakerSN(vdevice.SN);
				TXT_speakersn.Text = curr_speakerSN;
			}
			// The old board's configuration is asked of the server, and uploaded when it has none;
			// onDevSyncAndExportEnds goes on.
			else if (CurrPage == 4)
			{
				app.renmerel.CheckForConfigOnDatabase(app.renmerel.CurrentDevice);
			}
			// The boards there before the swap are kept out of the new-board choice.
			else if (CurrPage == 5)
			{
				prevdev_snlist.Clear();
				foreach (DeviceParams dev in app.renmerel.devices_list)
					prevdev_snlist.Add(dev.SN);
			}
			// The new board gets the firmware the library holds for it (none: only the
			// configuration).
			else if (CurrPage == 9 && !bUpdateFWRetry)
			{
				// CurrFWPath is read from CurrentDevice, which page 6 set to the new board.
				UpdateDevice(app.renmerel.CurrentDevice.CurrFWPath);
			}
		}

		/// <summary>
		/// Starts the firmware-update state machine on the current board with vdevice's model and
		/// the exported configuration; the outcome comes back through EndUpdateFW, and path_fwbin
		/// is kept so a retry resends the same file.
		/// </summary>
		private void UpdateDevice(string filename)
		{
			var app = Xamarin.Forms.Application.Current as App;

			path_fwbin = filename;

			waitbar = new WaitingParamsInterface(app.renmerel.MainWin, app.renmerel.CurrentDevice);
			ManProdTest_FileInfo finfo = new ManProdTest_FileInfo();
			finfo.model = vdevice.SetSOLNEREXModel();
			finfo.path_fw = path_fwbin;
			finfo.path_conf = path_conf;
			app.renmerel.CurrentDevice.StateMachine_ManProductTest_Init(ManTestType.Update_ACU_FW, finfo, waitbar, app.MainPage);
		}

		public void UpdateOnDiscovery()
		{
			var app = Xamarin.Forms.Application.Current as App;

			// A board found in rescue mode only sets bRecoveryFromRescue; the wizard stays on page
			// 0.
			if (CurrPage == 0)
			{
				var found = false;
				foreach (DeviceParams dev in app.renmerel.devices_list)
				{
					if (dev.devinfo.boardInfo.manufacturer_id == app.renmerel.man.id_man)
					{
						if (dev.IsReal || dev.IsInRescueMode)
						{
							found = true;
							app.renmerel.SetCurrentDevice(dev);
							break;
						}
					}
				}
				if (found)
				{
					if (app.renmerel.CurrentDevice.IsInRescueMode)
					{
						bRecoveryFromRescue = true;
					}
					else
					{
						GoToNextPage();
					}
				}
			}
			else if(CurrPage == 6)
			{
				var server_connected = app.renmerel.CheckServerConnection(DatabaseEnum.DB_SERVER, app.MainPage);

                // The new board is the first one with a matching manufacturer whose serial is not
                // in prevdev_snlist. If that list is empty, the first matching board is taken. None
                // is taken while the server does not answer.
                foreach (DeviceParams dev in app.renmerel.devices_list)
                {
					var dev_status = SOLNEREXStatus.SOLNEREXSts_ToTestProduction;

					var serial_no = dev.SN;
					if(server_connected)
					{
						var serial_no_str = string.Empty;
						Utility.CreateSNString(serial_no, ref serial_no_str, true);
					}
					var alreadyexist = false;
                    foreach (var x in prevdev_snlist)
                    {
                        if (x == serial_no)
                        {
							alreadyexist = true;
							break;
                        }
                    }

                    if (server_connected && !alreadyexist && dev.devinfo.boardInfo.manufacturer_id == app.renmerel.man.id_man)
                    {
						// The board only becomes CurrentDevice; the wizard stays on page 6 until
						// Next is pressed.
						app.renmerel.SetCurrentDevice(dev);
						return;
                    }

                }
			}
			else if (CurrPage == 9)
			{
				var found = false;
                foreach (DeviceParams dev in app.renmerel.devices_list)
                {
                    if (dev.devinfo.boardInfo.manufacturer_id == app.renmerel.man.id_man)
                    {
                        if (dev.IsReal || dev.IsInRescueMode)
                        {
                            found = true;
							app.renmerel.SetCurrentDevice(dev);
                            break;
                        }
                    }
                }

				// A retry restarts the update with the saved path_fwbin and path_conf on the board
				// just found; the flag is cleared first, so a further failure sets it again in
				// EndUpdateFW.
				if(bUpdateFWRetry)
				{
					bUpdateFWRetry = false;
					waitbar = new WaitingParamsInterface(app.renmerel.MainWin, app.renmerel.CurrentDevice);
					ManProdTest_FileInfo finfo = new ManProdTest_FileInfo();
					finfo.model = vdevice.SetSOLNEREXModel();
					finfo.path_fw = path_fwbin;
					finfo.path_conf = path_conf;
					app.renmerel.CurrentDevice.StateMachine_ManProductTest_Init(ManTestType.Update_ACU_FW, finfo, waitbar, app.MainPage);
				}
				else
				{
					// With no retry pending, a real board found sends the wizard back to page 1,
					// and no board or a rescue-mode one sends it to page 3.
					if (found && !app.renmerel.CurrentDevice.IsInRescueMode)
					{
						CurrPage = 1;
						UpdateUI();
					}
					else
					{
						CurrPage = 3;
						UpdateUI();
					}
				}

			}
		}

		/// <summary>
		/// Any error leaves the page unchanged, so the wizard stays on the export or server step.
		/// </summary>
		public void onDevSyncAndExportEnds(ErrorLog err)
		{
			var app = Xamarin.Forms.Application.Current as App;
			if (err == ErrorLog.Success)
				GoToNextPage();
		}
		public void EndUpdateFW(DeviceParams dev, ErrorLog err, string file_toimport)
		{
			var app = Xamarin.Forms.Application.Current as App;
			if (err == ErrorLog.Success)
			{
				foreach (var file in files_to_remove)
					File.Delete(file);
				files_to_remove.Clear();
				CurrPage = 10;
			}
			else
			{
				// The update page waits for the board again and retries once it is found.
				bUpdateFWRetry = true;
				CurrPage = 9;
			}
			UpdateUI();
		}

		public void NotifyWaitBar(WaitingParamsInterface src)
		{
			if (src != waitbar) return;
			Waitbar_IsMarquee = src.IsMarquee;
			Waitbar_Value = src.Value;
		}

		/// <summary>
		/// Takes the value from any process event, with none of NotifyWaitBar's source check.
		/// </summary>
		public void OnNotifyProcEvent(ProcEventMessage e)
		{
			Waitbar_Value = e.value;
		}

		/// <summary>
		/// speakerSN stays empty unless GetDataBaseInfo fills it through the ref argument.
		/// </summary>
		private String GetSpeakerSN(ulong sn)
		{
			var app = Xamarin.Forms.Application.Current as App;
			var speakerSN = string.Empty;
			app.renmerel.GetDataBaseInfo(null, app.renmerel.ServerON, sn, ref speakerSN);
			return speakerSN;
		}

		private void BTN_next_Click(object sender, EventArgs e)
		{
			GoToNextPage();
		}

		/// <summary>
		/// Cancel and Finish both just close the wizard; files_to_remove is left as it is.
		/// </summary>
		private void BTN_cancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void BTN_finish_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
