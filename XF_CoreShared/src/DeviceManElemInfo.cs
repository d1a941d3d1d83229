/*
 * Holds the display state of one device for a bound UI list and raises INotifyPropertyChanged so
 * the view refreshes. Most setters compare with the stored value and notify only on a change,
 * while SN instead rebuilds SN_String through Utility.CreateSNString. Four operation-state
 * integers are set through SetOpLedState, and each change also rewrites the single shared
 * CtrlEnabled flag, so the most recently changed operation decides whether controls are enabled.
 * CreateLicList and SetFWInfo turn raw license lists and firmware info into localized strings via
 * LanguageManager before assigning them to notifying properties.
 */
using System.Collections.Generic;

namespace XF_CoreShared
{
    // 1デバイス・インスタンスのUI表示情報を管理するクラス
    public class DeviceManElemInfo : System.ComponentModel.INotifyPropertyChanged
    {
        public DeviceManElemInfo()
        {
            // Strings start empty rather than null so bound views have text to show. DeviceModel
            // is not set here and stays null. The opstate fields stay 0 and ctrl_enabled stays
            // true.
            ID = 0;

            Name = string.Empty;
            // Address goes through its setter, so null to empty counts as a change and raises
            // PropertyChanged. No handler can be attached yet, so that raise does nothing.
            Address = string.Empty;
            SN_String = string.Empty;
            // lic_list is written directly to the field, bypassing LicList, so no notification is
            // raised.
            lic_list = string.Empty;
            fwver = string.Empty;
            fwtype = string.Empty;

            address = string.Empty;
            sn = 0;
            status = OpManagerState.Ready;

            // Each instance gets its own pair of WaitingParams. The setters are protected, so
            // outside code can modify their contents but cannot replace the objects.
            waitbarUPD = new WaitingParams();
            waitbarIP = new WaitingParams();
        }

        public int ID { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// SN_String has a plain setter with no notification and is normally filled by the SN
        /// setter.
        /// </summary>
        public string SN_String { get; set; }
        public string DeviceModel { get; set; }

        #region property

        // Address
        private string address;
        public string Address
        {
            get
            {
                return address;
            }

            set
            {
                if (address != value)
                {
                    address = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Address"));
                }
            }
        }

        // SN
        private ulong sn;
        public ulong SN
        {
            get
            {
                return sn;
            }

            set
            {
                // Unlike the other setters, this one stores and rebuilds SN_String even when the
                // value is unchanged. It raises no PropertyChanged for either SN or SN_String, so
                // a bound view only sees the new text on a later refresh.
                sn = value;

                // 文字列表示用変数もセット
                var temp_str = string.Empty;
                // The helper fills temp_str through the ref parameter, and the result is copied
                // into SN_String on the next line.
                Utility.CreateSNString(sn, ref temp_str, false);

                SN_String = temp_str;
            }
        }

        // ライセンス情報
        private string lic_list;
        public string LicList
        {
            get
            {
                return lic_list;
            }

            set
            {
                if (lic_list != value)
                {
                    lic_list = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LicList"));
                }
            }
        }

        // 動作状態フィールド
        private OpManagerState status;
        public OpManagerState Status
        {
            get
            {
                return status;
            }

            set
            {
                if (status != value)
                {
                    status = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Status"));
                }
            }
        }

        // Switching operation的なLEDオペレーションの現在状態が隠れたパラメータ
        private int opstate_led;
        public int OpState_LED
        {
            get
            {
                return opstate_led;
            }

            set
            {
                if (opstate_led != value)
                {
                    opstate_led = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("OpState_LED"));

                    // Only the value 1 disables controls; 0, 2 or any other value enables them.
                    // For example, OpState_LED going 0→1 makes CtrlEnabled false, and 1→2 makes it
                    // true again. Because all four OpState setters write this same flag, setting
                    // LED to 1 and then Update from 1 to 0 leaves controls enabled.
                    CtrlEnabled = (value == 1) ? false : true;
                }
            }
        }

        // Update operationのLEDオペレーションの現在状態が隠れたパラメータ
        private int opstate_update;
        public int OpState_Update
        {
            get
            {
                return opstate_update;
            }

            set
            {
                if (opstate_update != value)
                {
                    opstate_update = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("OpState_Update"));

                    CtrlEnabled = (value == 1) ? false : true;
                }
            }
        }

        // Finalize operationのLEDオペレーションの現在状態が隠れたパラメータ
        private int opstate_finalize;
        public int OpState_Finalize
        {
            get
            {
                return opstate_finalize;
            }

            set
            {
                if (opstate_finalize != value)
                {
                    opstate_finalize = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("OpState_Finalize"));

                    CtrlEnabled = (value == 1) ? false : true;
                }
            }
        }

        // 再生/一時停止系operationのLEDオペレーションの現在状態が隠れたパラメータ
        private int opstate_standby;
        public int OpState_Standby
        {
            get
            {
                return opstate_standby;
            }

            set
            {
                if (opstate_standby != value)
                {
                    opstate_standby = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("OpState_Standby"));

                    CtrlEnabled = (value == 1) ? false : true;
                }
            }
        }

        // Playback Controlのイネーブル/ディセーブル状態が隠れたパラメータ
        private bool ctrl_enabled = true;
        /// <summary>
        /// Starts true, so controls are enabled until some operation state is set to 1.
        /// </summary>
        public bool CtrlEnabled
        {
            get
            {
                return ctrl_enabled;
            }

            set
            {
                if (ctrl_enabled != value)
                {
                    ctrl_enabled = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("CtrlEnabled"));
                }
            }
        }

        // ファームウエアバージョン
        private string fwver;
        public string FWVerString
        {
            get
            {
                return fwver;
            }

            set
            {
                if (fwver != value)
                {
                    fwver = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("FWVerString"));
                }
            }
        }

        // ファームウエアタイプ
        private string fwtype;
        public string FWTypeString
        {
            get
            {
                return fwtype;
            }

            set
            {
                if (fwtype != value)
                {
                    fwtype = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("FWTypeString"));
                }
            }
        }

        // ウエイトバー関連情報
        public WaitingParams waitbarUPD { get; protected set; }
        public WaitingParams waitbarIP { get; protected set; }
        #endregion

        #region event setting

        // キープロパティの文字列変更を通知する準備
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        // 値に関わらず、外部から強制的に通知処理を起動できるように修飾子をpublicにしておく
        public void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // With no subscribers the call is a no-op. The method is public so callers can force a
            // refresh of any property name, such as SN_String, whose setter raises nothing.
            if (PropertyChanged != null)
            {
                // 通知を実施
                PropertyChanged(this, e);
            }
        }
        #endregion

        // ライセンスリストのUI用文字列を作成する関数
        public void CreateLicList(List<string> all_licstring)
        {
            string lst = string.Empty;
            // Reading Count on a null list throws NullReferenceException before LicList is
            // touched.
            int LEN = all_licstring.Count;

            if (LEN > 0)
            {
                for (int i = 0; i < LEN; i++)
                {
                    // Entries are joined with a newline between them and none after the last. For
                    // example, ["A","B","C"] becomes "A\nB\nC", and ["A"] becomes "A".
                    lst += all_licstring[i];
                    if (i < (LEN - 1))
                    {
                        lst += "\n";    // 改行
                    }
                }
            }
            else
            {
                // An empty list shows the localized no-license label instead of a blank.
                lst = LanguageManager.Instance.GetLabel(LabelID.LICENCE_NOLICENCE);
            }

            // Assigning through LicList means the view is notified only if the text actually
            // changed.
            LicList = lst;
        }

        public void SetFWInfo(FirmwareInfo info)
        {
            // バージョン文字列をこの場で確定させる
            FWVerString = info.version.Major.ToString() + "." + info.version.Minor.ToString() + "." + info.version.Build.ToString() + "." + info.version.Revision.ToString();

            // 該当するFWタイプがなければ表示させないようにする
            string fwtype = string.Empty;

            // The branches are separate ifs rather than else-ifs. Since each compares the same
            // single info.type value, at most one of them assigns.
            if (info.type == XF_CoreCommon.WCommon.FWType.NoProc)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_NOPROC);
            }
            if (info.type == XF_CoreCommon.WCommon.FWType.Bootloader)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_RESCUE);
            }
            if (info.type == XF_CoreCommon.WCommon.FWType.NOS)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_NOS);
            }
            if (info.type == XF_CoreCommon.WCommon.FWType.NMA)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_NMA);
            }
            if (info.type == XF_CoreCommon.WCommon.FWType.ANC)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_ANC);
            }
            if (info.type == XF_CoreCommon.WCommon.FWType.BTAudio)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_BTAUDIO);
            }
            if (info.type == XF_CoreCommon.WCommon.FWType.Audio3D)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_AUDIO3D);
            }
            if (info.type == XF_CoreCommon.WCommon.FWType.Arch)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_ARCH);
            }
            if (info.type == XF_CoreCommon.WCommon.FWType.SOLNEREX_Spk)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_SOLNEREX_SPK);
            }
            if (info.type == XF_CoreCommon.WCommon.FWType.SOLNEREX_Sub)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_SOLNEREX_SUB);
            }
            // NOSwFIRIN uses the same label as NOS, so both types display identically.
            if (info.type == XF_CoreCommon.WCommon.FWType.NOSwFIRIN)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_NOS);
            }

            if (info.type == XF_CoreCommon.WCommon.FWType.SOLNEREX_Spk_Adv)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_SOLNEREX_SPK_ADV);
            }
            if (info.type == XF_CoreCommon.WCommon.FWType.SOLNEREX_Sub_Adv)
            {
                fwtype = LanguageManager.Instance.GetLabel(LabelID.FWTYPE_SOLNEREX_SUB_ADV);
            }

            // Notification fires only if the resolved label differs from the current one.
            FWTypeString = fwtype;
        }

        // 動作シーケンスに基づいて、操作可否を設定するための記述
        public void SetOpLedState(ManTestType type, int state)
        {
            // The state is routed to the matching OpState property, whose setter may flip
            // CtrlEnabled. A ManTestType other than LED, Update, Standby or Finalize changes
            // nothing.
            if (type == ManTestType.LED)
            {
                OpState_LED = state;
            }

            if (type == ManTestType.Update)
            {
                OpState_Update = state;
            }

            if (type == ManTestType.Standby)
            {
                OpState_Standby = state;
            }

            if (type == ManTestType.Finalize)
            {
                OpState_Finalize = state;
            }
        }
    }
}
