/*
 * Holds one device's view-model state: sub-objects for firmware, board, security, communication,
 * live and audio data, plus bindable properties that notify listeners through PropertyChanged.
 * Most setters compare the new value with the stored one and raise the event only on a real
 * change, so repeated writes of the same value are silent. Gender, Inconsistent and IsSync raise
 * no event of their own. Each change reruns GetDeviceStateTheme, which derives StateIcon and
 * StateColor and lets those two properties raise their own events. SetDeviceLogo likewise derives
 * LogoIcon from firmware and board data.
 */
using System.ComponentModel;
using Xamarin.Forms;
using XF_CoreCommon;
using SkiaSharp;
using XF_DSPComponent;

namespace XF_CoreShared
{
    public class DeviceInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Invokes handlers only when at least one is attached; with none attached the call does
        /// nothing.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        public RealTimeInfoMan state;
        public DeviceCommInfo comm_info { get; protected set; }
        public FirmwareInfo fwInfo;
        public BoardInfo boardInfo;
        public DaughterBoardInfo daughterInfo;
        public bool bBoardInfoDone;
        public SecurityInfo security { get; protected set; }
        public int ID;
        /// <summary>
        /// Backing field that the constructor writes directly, so the initial empty name raises no
        /// event.
        /// </summary>
        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Name"));
                }
            }
        }
        private bool bEditingName;
        public bool EditingName_Event
        {
            get { return bEditingName; }
            set
            {
                if (bEditingName != value)
                {
                    bEditingName = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("EditingName_Event"));
                }
            }
        }
        private bool bEditingIP;
        public bool EditingIP_Event
        {
            get { return bEditingIP; }
            set
            {
                if (bEditingIP != value)
                {
                    bEditingIP = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("EditingIP_Event"));
                }
            }
        }
        public PresetInfo[] preset_info;

        private DeviceStateIcon stateicon;
        public DeviceStateIcon StateIcon
        {
            get { return stateicon; }
            set
            {
                if (stateicon != value)
                {
                    stateicon = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("StateIcon"));
                }
            }
        }

        private bool isExtConnected;
        public bool IsExtConnected
        {
            get { return isExtConnected; }
            set
            {
                if (isExtConnected != value)
                {
                    isExtConnected = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsExtConnected"));
                }
            }
        }

        private LogoIconState logoicon;
        public LogoIconState LogoIcon
        {
            get { return logoicon; }
            set
            {
                if (logoicon != value)
                {
                    logoicon = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("LogoIcon"));
                }
            }
        }

        private string statecolor;
        public string StateColor
        {
            get { return statecolor; }
            set
            {
                if (statecolor != value)
                {
                    statecolor = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("StateColor"));
                }
            }
        }

        /// <summary>
        /// Changing Gender raises no event for Gender itself; listeners hear only StateIcon and
        /// StateColor, and only if the recomputed theme differs.
        /// </summary>
        private DeviceGender gender;
        public DeviceGender Gender
        {
            get { return gender; }
            set
            {
                if (gender != value)
                {
                    gender = value;
                    GetDeviceStateTheme();
                }
            }
        }

        private InconsistentState inconsistent;
        public InconsistentState Inconsistent
        {
            get { return inconsistent; }
            set
            {
                if (inconsistent != value)
                {
                    inconsistent = value;
                    GetDeviceStateTheme();
                }
            }
        }

        /// <summary>
        /// Read only in the last branch of GetDeviceStateTheme, so toggling sync changes the theme
        /// only when Gender is none of Inconsistent, SimulatedDevice or AdminDevice.
        /// </summary>
        private bool bSynch;
        public bool IsSync
        {
            get { return bSynch; }
            set
            {
                if (bSynch != value)
                {
                    bSynch = value;
                    GetDeviceStateTheme();
                }
            }
        }

        public float master_gain;
        public LiveInfo[] live_info;
        public AudioDataSettings audio_settings;        /** @brief @sa AudioDataSettings */

        /// <summary>
        /// Public field behind PositionLeft; writing it directly skips the change event, so bound
        /// views update only through the property.
        /// </summary>
        public double workspace_posx;
        public double PositionLeft
        {
            get { return workspace_posx; }
            set
            {
                if (workspace_posx != value)
                {
                    workspace_posx = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("PositionLeft"));
                }
            }
        }

        /// <summary>
        /// As with workspace_posx, direct writes bypass PositionTop's notification.
        /// </summary>
        public double workspace_posy;
        public double PositionTop
        {
            get { return workspace_posy; }
            set
            {
                if (workspace_posy != value)
                {
                    workspace_posy = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("PositionTop"));
                }
            }
        }

        /** @name SYNCHRO_CONTROL */ //@{
        public bool bWaitFirstSync;
        public bool bFirstChangeLive;
        public bool bFinalized;
        //@}

        public ReconnectionFlag rcxn_flag;              /** @brief @sa ReconnectionFlag */
        public AsyncFlagMan async;						/** @brief @sa AsyncFlagMan */
        public ulong[] lic_array;

        /// <summary>
        /// Creates each sub-object so all are non-null after construction, then computes the
        /// initial theme from the default Gender, Inconsistent and IsSync values before any setter
        /// runs. lic_array gets 13 zeroed entries, and live_info gets exactly 6, each holding its
        /// own LiveInfo, so indexes 0 to 5 are never null.
        /// </summary>
        public DeviceInfo()
        {
            bEditingIP = false;
            bEditingName = false;
            state = new RealTimeInfoMan();
            comm_info = new DeviceCommInfo();
            fwInfo = new FirmwareInfo();
            boardInfo = new BoardInfo();
            daughterInfo = new DaughterBoardInfo();
            bBoardInfoDone = false;
            rcxn_flag = new ReconnectionFlag();
            async = new AsyncFlagMan();
            security = new SecurityInfo();
            audio_settings = new AudioDataSettings();
            GetDeviceStateTheme();
            lic_array = new ulong[13];

            name = string.Empty;
            live_info = new LiveInfo[6];
            for (int idlive = 0; idlive < 6; idlive++)
                live_info[idlive] = new LiveInfo();
        }

        /// <summary>
        /// Picks Tanto when the firmware reports DMAT32 or the board family is 3 or 11, and None
        /// otherwise. The result reflects fwInfo and boardInfo at call time and is not rerun when
        /// they change later. The value is assigned through LogoIcon, so listeners hear only a real
        /// change.
        /// </summary>
        public void SetDeviceLogo()
        {
            LogoIconState logo_icon = LogoIconState.None;
            if (fwInfo.IsDMAT32 || boardInfo.BoardFamily == 3 || boardInfo.BoardFamily == 11)
                logo_icon = LogoIconState.Tanto;
            LogoIcon = logo_icon;
        }

        /// <summary>
        /// Maps state to an icon and colour with fixed precedence: an Inconsistent Gender first,
        /// then SimulatedDevice, then AdminDevice, and IsSync only otherwise. For example, Gender
        /// AdminDevice with IsSync true yields AdminDev, because sync is never checked on that
        /// branch.
        /// </summary>
        private void GetDeviceStateTheme()
        {
            DeviceStateIcon device_state_icon = DeviceStateIcon.Empty;
            string state_color = string.Empty;
            // Inside this branch the sub-state picks the icon while every sub-state shares one
            // colour. StandBy and Protection both show the StandBy icon, and any unlisted
            // sub-state falls back to the generic Inconsistent icon.
            if (Gender == DeviceGender.Inconsistent)
            {
                if (Inconsistent == InconsistentState.ConnectionLost)
                    device_state_icon = DeviceStateIcon.ConnectionLost;
                else if (Inconsistent == InconsistentState.RescueMode)
                    device_state_icon = DeviceStateIcon.RescueMode;
                else if (Inconsistent == InconsistentState.StandBy || Inconsistent == InconsistentState.Protection)
                    device_state_icon = DeviceStateIcon.StandBy;
                else if (Inconsistent == InconsistentState.FastDiscovery)
                    device_state_icon = DeviceStateIcon.FastDiscovery;
                else
                    device_state_icon = DeviceStateIcon.Inconsistent;
                state_color = "#8C8C8C";
			}
			else if (Gender == DeviceGender.SimulatedDevice)
			{
				device_state_icon = DeviceStateIcon.Virtual;
				state_color = "#EE7730";
			}
			else if (Gender == DeviceGender.AdminDevice)
            {
                device_state_icon = DeviceStateIcon.AdminDev;
                state_color = "#FF0000";
            }
            else
            {
                if (IsSync)
                {
                    device_state_icon = DeviceStateIcon.Sync;
                    state_color = "#DCDCDC";
                }
                else
                {
                    device_state_icon = DeviceStateIcon.NotSync;
                    state_color = "#B4B4B4";
                }
            }
            // Icon and colour are assigned separately, so a listener may see the StateIcon event
            // before StateColor holds its new value.
            StateIcon = device_state_icon;
            StateColor = state_color;
        }
    }
    
}
