/*
 * Parses one amplifier entry of the library XML into operating modes, each made of per-channel
 * parameter sets. GetXMLInfo first lets the base class read ID and Name. It then asks IsAvailable
 * whether the entry applies to the current manufacturer, and only after that walks the Mode and
 * Channel children. Each channel goes to GetChannelParams together with a shared set of reference
 * objects that remember which channel last stated each parameter, so a channel that omits a value
 * points at an earlier one. GetParamsFlag later maps a parameter kind to that per-channel
 * reference number, which the base class follows in IsParamsPresent.
 */
using System.Xml;
using SkiaSharp;
using XF_CoreShared;
using RenmeRel;

namespace XF_FWUpdaterSOLNEREX.DataManager
{
    /// <summary>
    /// ライブラリのアンプ情報を管理する
    /// </summary>
    public class AmplifierElement : LibraryElement
    {
    #region ---------------------Methods

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_renmerel">RenmeRelApp interface</param>
        public AmplifierElement(RenmeRelApp _renmerel) : base(_renmerel)
        {

        }

        /// <summary>
        /// XMLから読み込まれたデータを取得する
        /// </summary>
        /// <param name="pObjNode"></param>
        /// <returns></returns>
        public override bool GetXMLInfo(XmlNode pObjNode)
        {
            // Stays false for a null node and becomes true once any child node, whatever its name,
            // has been visited; an entry with no child nodes returns false even though ID and Name
            // were read.
            bool bRetc = false;

            if (pObjNode != null)
            {
                // エレメントID、名称情報の取得を行う -----------------------------------
                base.GetXMLInfo(pObjNode);

                // At this point the base call has already overwritten ID and name, but a rejected
                // entry returns before any mode is added.
                if (!IsAvailable(pObjNode))
                {
                    return false;
                }
                // アンプ固有の情報を取得する ---------------------------------------------------------
                // 設定初期化

                int refTemp = -1,                // パワーミュートフラグ
                        refSleep = -1,                // 省力モード(ON/OFF)フラグ
                        refEnable = -1;              // 有効無効ステータス


                // アンプ固有の情報の取得
                LibParams
                    curTemp = new LibParams(),             // 温度計測値
                    curVoltage = new LibParams(),          // 最終段電圧計測値
                    curCurrent = new LibParams(),          // 負荷電流計測値
                    curPower = new LibParams();            // 最終段出力電力

                // The LibParams above and the signal and float objects here are not results. They
                // are the reference store passed into every GetChannelParams call, remembering
                // which channel last stated each parameter (and, for LibParams, its range, step
                // and list) so that later channels that omit it inherit from that channel.
                SignalParams
                    curClip = new SignalParams(),          // クリップ検出信号
                    curProt = new SignalParams(),          // 保護機能検知信号
                    curOverCurr = new SignalParams(),      // 過電流検出信号
                    curOverTemp = new SignalParams();      // 温度超過検出信号


                // Only the flag of these two is kept up to date as a reference; the gain and
                // impedance numbers themselves stay on each channel.
                FloatParams
                    curGain = new FloatParams(),           // ゲイン値
                    curImpedance = new FloatParams();      // 出力インピーダンス値
                
                // その他の初期化 -----------------------
                bool bAddChannel = false;

                // アンプの動作モードに記述されている情報をチャンネル単位で設定する
                // デフォルトのモードを準備
                ElementModeParams modeParams = new ElementModeParams();
                // Default mode, with ID 0 and an empty name, that collects Channel elements
                // written directly under the entry without a surrounding Mode.
                modeParams.ID = 0;
                modeParams.name = string.Empty;
                
                // Children are handled in document order, and the reference state carries over
                // from one Channel to the next, so the order of elements decides which channel
                // becomes the reference for each parameter.
                foreach (XmlNode node in pObjNode.ChildNodes)
                {
                    if (node.Name == "Mode")
                    {
                        // パラメーターを次のモード用にクリアする
                        curTemp = new LibParams();
                        curVoltage = new LibParams();
                        curCurrent = new LibParams();
                        curPower = new LibParams();

                        curClip = new SignalParams();
                        curProt = new SignalParams();
                        curOverCurr = new SignalParams();
                        curOverTemp = new SignalParams();

                        curGain = new FloatParams();           // ゲイン値
                        curImpedance = new FloatParams();      // 出力インピーダンス値

                        refTemp = -1;                // パワーミュートフラグ
                        refSleep = -1;                // 省力モード(ON/OFF)フラグ
                        refEnable = -1;              // 有効無効ステータス

                        // とりあえず、モードを追加する
                        ElementModeParams elemParams = new ElementModeParams();
                        // This ID and Name are read from the Mode node itself, separately from the
                        // entry-level ID and Name that the base class read.
                        elemParams.ID = node.GetXMLInt("ID");
                        node.GetXMLStr("Name", ref elemParams.name);

                        // Only Channel children are taken; any other child of a Mode is skipped.
                        foreach (XmlNode pChNode in node.ChildNodes)
                        {
                            if (pChNode.Name == "Channel") // 使用するチャンネルを検出
                            {
                                AmplifierChannelParams elemChannel = new AmplifierChannelParams();

                                // The same reference instances are handed to every channel of this
                                // mode, and the three ints are passed by ref, so what one channel
                                // states is seen by the channels after it.
                                GetChannelParams(pChNode, elemChannel, ref refTemp, ref refSleep, ref refEnable,
                                                curTemp, curCurrent, curVoltage, curPower,
                                                curClip,curProt,curOverCurr, curOverTemp,
                                                curGain, curImpedance);

                                // The amplifier-specific object is stored through its
                                // ElementChannelParams base type, and GetParamsFlag casts it back.
                                elemParams.channel.Add((ElementChannelParams)elemChannel);
                            }
                        }
                        // The mode is added even if it contained no Channel element.
                        mode.Add(elemParams);
                    }
                    else if (node.Name == "Channel") // modeなしで、直接チャンネルが記述されている場合
                    {
                        AmplifierChannelParams elemChannel = new AmplifierChannelParams();

                        // Direct channels use whatever reference state is current. With no Mode
                        // before them it starts at -1, but after a Mode they continue from the
                        // state that Mode left.
                        GetChannelParams(node, elemChannel, ref refTemp, ref refSleep, ref refEnable,
                                                curTemp, curCurrent, curVoltage, curPower, 
                                                curClip, curProt, curOverCurr, curOverTemp,
                                                curGain, curImpedance);

                        modeParams.channel.Add((ElementChannelParams)elemChannel);
                        // Marks that the default mode has content, so it is appended only when at
                        // least one direct channel exists.
                        bAddChannel = true;
                    }
                    bRetc = true;
                }

                if (bAddChannel)
                {
                    // Appended after the loop, so the default mode comes after every explicit Mode
                    // in the list, wherever its channels appeared in the XML.
                    mode.Add(modeParams);
                }

            }
            return bRetc;
        }

        /// <summary>
        /// チャンネルのパラメータを取得する
        /// </summary>
        /// <param name="pNodeMap"></param>
        /// <param name="param"></param>
        /// <param name="chref_temp"></param>
        /// <param name="chref_curr"></param>
        /// <param name="chref_volt"></param>
        /// <param name="chref_power"></param>
        private void GetChannelParams(XmlNode pNodeMap, AmplifierChannelParams param, 
                                        ref int chref_mute, ref int chref_sleep, ref int chref_enebale,
                                        LibParams chref_temp, LibParams chref_curr,
                                        LibParams chref_volt, LibParams chref_power,
                                        SignalParams chref_clip, SignalParams chref_prot,
                                        SignalParams chref_overcurr, SignalParams chref_overtemp,
                                        FloatParams chref_gain, FloatParams chref_impedance)
        {
            // Ch is read first because every reader below compares against it to decide whether
            // this channel becomes the reference for a parameter or inherits one.
            param.ch = pNodeMap.GetXMLInt("Ch");
            param.isDisabled = (bool)pNodeMap.GetXMLBool("IsDisabled", false);
            // Each measured quantity uses its own node names for the flag, range, step, UM flag,
            // list and use-list flag; the temperature call, for example, reads Temperature,
            // TempRange, TempStep, TempUMPerc, TempList and TempUseList.
            ReadLibParams(pNodeMap, "Temperature", "TempRange", "TempStep", "TempUMPerc", "TempList", "TempUseList", param.ch, param.temp, chref_temp);
            ReadLibParams(pNodeMap, "Current", "CurrentRange", "CurrentStep", "CurrentUMPerc", "CurrentList", "CurrentUseList", param.ch, param.curr, chref_curr);
            ReadLibParams(pNodeMap, "Voltage", "VoltageRange", "VoltageStep", "VoltageUMPerc", "VoltageList", "VoltageUseList", param.ch, param.volt, chref_volt);
            ReadLibParams(pNodeMap, "Power", "PowerRange", "PowerStep", "PowerUMPerc", "PowerList", "PowerUseList", param.ch, param.power, chref_power);
            // Clip passes null as the must-disable name, so its bMustDisable is always false; the
            // other three signals read a dedicated must-disable node.
            ReadSignalParams(pNodeMap, "Clip", null, param.ch, param.clip, chref_clip);
            ReadSignalParams(pNodeMap, "Protection", "ProtMustDisable", param.ch, param.prot, chref_prot);
            ReadSignalParams(pNodeMap, "OverCurrent", "OverCurrMustDisable", param.ch, param.overcurr, chref_overcurr);
            ReadSignalParams(pNodeMap, "OverTemp", "OverTempMustDisable", param.ch, param.overtemp, chref_overtemp);

            // These three have no values beyond the flag, so only an int is shared through ref.
            // The stored result is this channel's own number, another channel's number, or -1.
            param.mute = ReadBooleanParams(pNodeMap, "PowerMute", param.ch, ref chref_mute);
            param.sleep = ReadBooleanParams(pNodeMap, "Sleep", param.ch, ref chref_sleep);
            param.enable = ReadBooleanParams(pNodeMap, "Enable", param.ch, ref chref_enebale);

            // Only the first number of each array is used, and the InImpedance node fills the
            // impedance field that GetParamsFlag reports for AmplParams.InImpedance.
            ReadArrayFloatParams(pNodeMap, "Gain", param.ch, param.gain, chref_gain);
            ReadArrayFloatParams(pNodeMap, "InImpedance", param.ch, param.impedance, chref_impedance);
        }



        /// <summary>
        /// Accepts every entry when the admin settings are loaded; otherwise the node's avManID and
        /// exManID lists are checked against manufacturer IDs.
        /// </summary>
        public bool IsAvailable(XmlNode pObjNode)
        {
            bool bAvailable = true;
            AdminSettingsManager admin = AdminSettingsManager.Instance;
            // The checks below run only when admin settings are not loaded; when they are,
            // bAvailable stays true and the node is not looked at.
            if (!admin.IsLoaded)
            {
                // Adminの情報が記述されていない場合、MANを条件にロードすべきか判断する
                bAvailable = false;

                // AvailableなManから限定参照
                bool bNoAV = false;
                int[] tmp_list = null;
                // avManID is an allow list whose first value sets the mode: -1 opens the entry to
                // all, 0 closes it to all, and only a list starting with another value is matched
                // entry by entry.
                int iLen = pObjNode.GetXMLIntArray("avManID", ref tmp_list);
                if (tmp_list != null && iLen > 0)
                {
                    if (tmp_list[0] == -1)
                    {
                        bAvailable = true;
                        bNoAV = true;
                    }
                    else if (tmp_list[0] == 0)
                    {
                        bAvailable = false;
                    }
                    else
                    {
                        // A match on the full ID, or on ID_HiWord when the admin manufacturer
                        // switch is on, accepts the entry; for example, the list [3, 9] with an
                        // own ID of 9 accepts it.
                        for (int iIdx = 0; iIdx < iLen; iIdx++)
                        {
                            if (tmp_list[iIdx] == renmerel.man.ID ||
                                 (admin.IsManAdminON && tmp_list[iIdx] == renmerel.man.ID_HiWord)) 
                            {
                                bAvailable = true;
                                break;
                             }
                        }
                    }
                }
                else
                {
                    // Without any avManID values, the entry goes on to the exclusion check with
                    // bAvailable still false.
                    bNoAV = true;
                }


                tmp_list = null;
                // exManID is consulted only when the allow list was absent or started with -1. A
                // present list first accepts the entry, then rejects it on any ID match. If both
                // lists are absent, bAvailable stays false and the entry is rejected, while
                // avManID -1 with no exManID keeps it.
                if (bNoAV)
                {
                    // Disableなマニュファのチェック
                    iLen = pObjNode.GetXMLIntArray("exManID", ref tmp_list);
                    if (tmp_list != null && iLen > 0)
                    {
                        bAvailable = true;
                        Manufacturer mine = Manufacturer.Instance; // 自機
                        for (int iIdx = 0; iIdx < iLen; iIdx++)
                        {
                            // This list is compared against Manufacturer.Instance, while the allow
                            // list above uses renmerel.man.
                            if (tmp_list[iIdx] == mine.ID || 
                                 (admin.IsManAdminON && tmp_list[iIdx] == mine.ID_HiWord))
                            {
                                bAvailable = false;
                                break;
                            }
                        }
                    }
                }

                // Returning here or falling through gives the same value; either way, a false
                // result makes GetXMLInfo return false without adding modes.
                if (!bAvailable)
                {
                    // Manが一致しない場合、このライブラリ素材はLaodの必要がない。
                    return false;
                }
            }

            return bAvailable;
        }

        /// <summary>
        /// リストに含まれるチャンネルの、指定したパラメーターの参照先IDを取得する
        /// </summary>
        /// <param name="param"></param>
        /// <param name="params_type"></param>
        /// <returns></returns>
        public override int GetParamsFlag(ElementChannelParams param, int params_type)
        {
            // params_type is cast to AmplParams, so callers pass the enum's integer value; any
            // value not listed gives -1, the same as a parameter with no source.
            switch ((AmplParams)params_type)
            {
                case AmplParams.Temperature:
                    return ((AmplifierChannelParams)param).temp.flag;
                case AmplParams.Voltage:
                    return ((AmplifierChannelParams)param).volt.flag;
                case AmplParams.Current:
                    return ((AmplifierChannelParams)param).curr.flag;
                case AmplParams.Power:
                    return ((AmplifierChannelParams)param).power.flag;
                case AmplParams.Clip:
                    return ((AmplifierChannelParams)param).clip.flag;
                case AmplParams.OverCurr:
                    return ((AmplifierChannelParams)param).overcurr.flag;
                case AmplParams.OverTemp:
                    return ((AmplifierChannelParams)param).overtemp.flag;
                case AmplParams.Prot:
                    return ((AmplifierChannelParams)param).prot.flag;
                case AmplParams.Mute:
                    // Mute, sleep and enable are stored as plain ints that are already in the
                    // channel-number-or--1 form of the other flags.
                    return ((AmplifierChannelParams)param).mute;
                case AmplParams.Sleep:
                    return ((AmplifierChannelParams)param).sleep;
                case AmplParams.Enable:
                    return ((AmplifierChannelParams)param).enable;
                case AmplParams.Gain:
                    return ((AmplifierChannelParams)param).gain.flag;
                case AmplParams.OutMinDigi:
                    // OutMinDigi has no field of its own and reuses the voltage reference, but
                    // only when the voltage range from ReadRangeParams is non-zero. A channel
                    // whose min and max are both 10, for example, gets -1.
                    if (((AmplifierChannelParams)param).volt.range.range != 0.0)
                    {
                        return ((AmplifierChannelParams)param).volt.flag;
                    }
                    return -1;
                case AmplParams.InImpedance:
                    return ((AmplifierChannelParams)param).impedance.flag;
                default:
                    return -1;
            }
        }
        #endregion
    }
}
