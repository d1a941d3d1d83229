/*
 * Holds one library entry read from XML (ID, name and a list of operating modes) and supplies the
 * readers that subclasses use to fill per-channel parameters. The readers share one convention. A
 * parameter's flag is the number of the channel that owns its values, or -1 when there is none,
 * and a caller-held reference object remembers the last owning channel so that channels omitting a
 * node inherit from it. ReadBooleanParams decides the flag first; the range, step and list readers
 * then either read the node or copy stored values, depending on that flag. GetParamsFlag is
 * overridden per element type, and IsParamsPresent follows these flags to find which channels
 * share values.
 */
using System.Collections.Generic;
using System.Xml;
using SkiaSharp;

using XF_CoreShared;

namespace XF_FWUpdaterSOLNEREX.DataManager
{
    /// <summary>
    /// XMLからロードするエレメント（素材）
    /// </summary>
    public class LibraryElement
    {
    #region ---------------------Member variable
        /// <summary>
        /// 素材のライブラリNo.
        /// </summary>
        public int ID;
        
        /// <summary>
        /// 素材名称
        /// </summary>
        public string name;

        /// <summary>
        /// 動作モード情報。
        /// </summary>
        public List<ElementModeParams> mode;

        /// <summary>
        /// RenmeRel.
        /// </summary>
        public RenmeRel.RenmeRelApp renmerel;
    #endregion

    #region ---------------------Construktor
        /// <summary>
        /// 素材のデータ保持クラスのコンストラクタ
        /// </summary>
        public LibraryElement(RenmeRel.RenmeRelApp _renmerel)
        {
            // ID 0 and an empty name remain if GetXMLInfo is never called or is given null.
            ID = 0;
            name = string.Empty;
            // mode starts empty and grows only through subclass parsing; IsParamsPresent indexes
            // into it by mode number.
            mode = new List<ElementModeParams>();
            renmerel = _renmerel;
        }
    #endregion 
     
    #region ---------------------XML info reader
        /// <summary>
        /// ブール型パラメーターを読み込む.
        /// </summary>
        /// <param name="pNodeMap"></param>
        /// <param name="node"></param>
        /// <param name="ch"></param>
        /// <param name="ref_ch"></param>
        /// <returns></returns>
        public int ReadBooleanParams(XmlNode pNodeMap, string node, int ch, ref int ref_ch)
        {
            // 必要なチャンネルのパラメータ情報を読み込む
            int id = -1;
            // The result is a channel number, not a bool. It is ch when the node is true and -1
            // when it is false. When the node is missing, it is the channel remembered in ref_ch,
            // or -1 if none is remembered yet.
            bool? btmp = pNodeMap.GetXMLBool(node);

            if (!btmp.HasValue)
            {
                // A missing node with no earlier reference still makes this channel the reference:
                // for channels 1 then 2, both without the node, channel 1 gets -1 and channel 2
                // gets 1.
                if (ref_ch == -1)
                {
                    id = -1;
                    ref_ch = ch;
                }
                else
                {
                    id = ref_ch;
                }
            }
            else
            {
                // An explicit false or true both take over the reference, so a later channel
                // without the node follows this one; after ch 4 says false, a missing node on ch 5
                // gives 4.
                if (btmp == false)  // false
                {
                    id = -1;
                    ref_ch = ch;
                }
                else if (btmp == true) // true
                {
                    id = ch;
                    ref_ch = ch;
                }
            }

            return id;
        }

        /// <summary>
        /// Libパラメータを取得する
        /// </summary>
        /// <param name="pNodeMap"></param>
        /// <param name="node"></param>
        /// <param name="nodeRange"></param>
        /// <param name="nodeUM"></param>
        /// <param name="ch"></param>
        /// <param name="param"></param>
        public void ReadLibParams(XmlNode pNodeMap, string node,
                                  string nodeRange, string nodeStep, string nodeUM, string nodeList, string nodeUseList,
                                  int ch, LibParams param, LibParams chref)
        {
            // The flag must be read first. ReadBooleanParams updates chref.flag through ref, and
            // the range, step and list readers compare that updated value with ch to decide
            // whether to read this node or copy the stored values.
            param.flag = ReadBooleanParams(pNodeMap, node, ch, ref chref.flag);
            ReadRangeParams(pNodeMap, nodeRange, ch, param.range, chref.flag, chref.range);
            ReadStepParams(pNodeMap, nodeStep, ch, param.step, chref.flag, chref.step);
            ReadListParams(pNodeMap, nodeList, ch, ref param.list, chref.flag, ref chref.list);

            //UseList
            bool? btmp = pNodeMap.GetXMLBool(nodeUseList, false);
            // UseList and UM are not inherited; each channel stores 1, 0 or -1 for true, false or
            // no value.
            param.bUseList = btmp.HasValue ? (btmp == true ? 1 : 0) : -1;

            // UM
            btmp = pNodeMap.GetXMLBool(nodeUM, false);
            param.UMsec = btmp.HasValue ? (btmp == true ? 1 : 0) : -1;
        }

        /// <summary>
        /// SignalParamsを取得する
        /// </summary>
        /// <param name="pNodeMap"></param>
        /// <param name="node"></param>
        /// <param name="nodeMD"></param>
        /// <param name="ch"></param>
        /// <param name="param"></param>
        public void ReadSignalParams(XmlNode pNodeMap, string node, string nodeMD,
                                    int ch, SignalParams param, SignalParams chref)
        {
            // Signals carry only the flag and the must-disable bit, and only the flag takes part
            // in inheritance.
            param.flag = ReadBooleanParams(pNodeMap, node, ch, ref chref.flag);

            if (nodeMD != null && nodeMD != string.Empty)
            {
                // Comparing with true turns the nullable result into a plain bool, so a null
                // result counts as false.
                param.bMustDisable = pNodeMap.GetXMLBool(nodeMD, false) == true;
            }
            else
            {
                param.bMustDisable = false;
            }
        }

        /// <summary>
        /// 配列がゼロの場合、過去読み込んだチャンネル番号からパラメータを取り込む
        /// </summary>
        /// <param name="pNodeMap"></param>
        /// <param name="node"></param>
        /// <param name="ch"></param>
        /// <param name="param"></param>
        public void ReadArrayFloatParams(XmlNode pNodeMap, string node,
                                    int ch, FloatParams param, FloatParams chref)
        {
            double[] dbl = null;
            // Only dbl[0] is kept, even if the node lists several numbers.
            int iLen = pNodeMap.GetXMLDoubleArray(node, ref dbl);

            if ( dbl == null || iLen == 0)
            {
                // When inheriting, only the flag is copied. val is set only in the no-reference
                // case, so an inherited value has to be read from the channel the flag names.
                if (chref.flag == -1) // 初期化されていない
                {
                    param.flag = -1;
                    param.val = 0.0f;
                    chref.flag = ch;
                }
                else
                {
                    param.flag = chref.flag;
                }
            }
            else
            {
                // 読み込みが成功
                param.flag = ch;
                param.val = dbl[0];
                // chref records only the channel number; its val is not updated by this method.
                chref.flag = ch;
            }

        }

        /// <summary>
        /// 範囲情報を読み込む
        /// </summary>
        /// <param name="pNodeMap"></param>
        /// <param name="node"></param>
        /// <param name="ch"></param>
        /// <param name="range"></param>
        public void ReadRangeParams(XmlNode pNodeMap, string node,
                                        int ch, RangeVal range, int chref, RangeVal rangeref)
        {
            // chref is the owning channel produced by the flag reader; when it equals ch, this
            // channel supplies the range itself.
            if (chref == ch)
            {
                double[] dbl = null;
                // Fewer than two numbers leave range as it was, but it is still copied into
                // rangeref below. For [-20, 80], min is -20, max is 80 and range is 100.
                if (pNodeMap.GetXMLDoubleArray(node, ref dbl) >= 2 && dbl != null)
                {
                    range.min = dbl[0];
                    range.max = dbl[1];
                    range.range = range.max - range.min;
                }
                rangeref.CopyFrom(range);
            }
            else
            {
                // 過去に読み込んだ値を使用する
                range.CopyFrom(rangeref);
            }
        }

        /// <summary>
        /// ステップ情報を読み込む
        /// </summary>
        /// <param name="pNodeMap"></param>
        /// <param name="node"></param>
        /// <param name="ch"></param>
        /// <param name="step"></param>
        public void ReadStepParams(XmlNode pNodeMap, string node,
                                        int ch, StepVal step, int chref, StepVal stepref)
        {
            if (chref == ch)
            {
                double[] dbl = null;
                int iLen = pNodeMap.GetXMLDoubleArray(node, ref dbl);
                // The first number is the step, and a second number equal to 1 makes bLinear true:
                // [0.5, 1] gives step 0.5 and linear, while [0.5] gives step 0.5 and not linear.
                if (iLen >= 1 && dbl != null)
                {
                    step.step = dbl[0];
                    if (iLen >= 2)
                    {
                        // LinearFlagの0,1の設定を、直線、スライドカーブの設定に変更
                        // stepがなくてLinearFlagのみ記述しているXMLが存在する
                        step.bLinear = dbl[1] == 1.0f ? true : false;
                    }
                    else
                    {
                        step.bLinear = false;
                    }
                }
                // Copied into stepref even when nothing was read, so later channels inherit
                // whatever this channel holds.
                stepref.CopyFrom(step);
            }
            else
            {
                // 過去に読み込んだ値を使用する
                step.CopyFrom(stepref);
            }
        }

        /// <summary>
        /// 値リスト情報を読み込む
        /// </summary>
        /// <param name="pNodeMap"></param>
        /// <param name="node"></param>
        /// <param name="ch"></param>
        /// <param name="list"></param>
        public void ReadListParams(XmlNode pNodeMap, string node,
                                        int ch, ref List<double> list, int chref, ref List<double> listref)
        {
            // A new list is assigned in every case, so the caller's list is never the same object
            // as listref; both branches copy element by element.
            list = new List<double>();
            if (chref == ch)
            {
                double[] dbl = null;
                int iLen = pNodeMap.GetXMLDoubleArray(node, ref dbl);
                if (iLen >= 0 && dbl != null)
                {
                    for (int iL = 0; iL < iLen; iL++)
                    {
                        list.Add(dbl[iL]);
                    }
                }

                // ref 側にコピー
                listref = new List<double>();
                // listref was just replaced with a fresh list rather than cleared, so lists
                // already copied into earlier channels are unaffected.
                foreach (var dd in list)
                {
                    listref.Add(dd);
                }
            }
            else
            {
                // 過去に読み込んだ値を使用する
                foreach (var dd in listref)
                {
                    list.Add(dd);
                }
            }
        }

        /// <summary>
        /// XMLから読み込まれたデータを取得する
        /// </summary>
        /// <param name="pObjNode"></param>
        /// <returns></returns>
        public virtual bool GetXMLInfo(XmlNode pObjNode)
        {
            // bRetc is never set, so this base version returns false in every case;
            // AmplifierElement calls it only for its effect on ID and name.
            bool bRetc = false;

            if (pObjNode != null)
            {
                ID = pObjNode.GetXMLInt("ID");
                pObjNode.GetXMLStr("Name", ref name);
            }

            return bRetc;
        }


        /// <summary>
        /// リストに含まれるチャンネルの、パラメーターの参照先IDを取得する
        /// リストに含まれるチャンネルは、指定したパラメータの種類によって、IsDisabledやMin,Max,単位を、異なるChに参照させることが出来ます。
        /// チャンネルのパラメータの参照先番号を返す。設定がない場合は、-1を返す
        /// </summary>
        public virtual int GetParamsFlag(ElementChannelParams param, int params_type)
        {
            // Element types that do not override this report no source for any parameter, which
            // makes IsParamsPresent return false.
            return -1;
        }

        /// <summary>
        /// 指定したチャンネルのパラメータが異なるチャンネルを参照しているか確認し、参照している場合は、その参照先チャンネルを返す
        /// </summary>
        public bool IsParamsPresent(int iMode, int ch, int params_type, int[] ch_list, int n)
        {
            // ch番目のパラメータから、参照先チャンネルを探す
            foreach (var channelParams in mode[iMode].channel)
            {
                // Only the first channel in the mode with the given number is examined; if none
                // matches, the method returns false.
                if (channelParams.ch == ch)
                {
                    // ch_hoyu is ch itself, another channel to follow, or -1 for none. For
                    // example, if ch 3 flags 1 and ch 1 flags itself, a query for 3 recurses to 1
                    // and lists the channels flagged 1, such as 1 and 3.
                    int ch_hoyu = GetParamsFlag(channelParams, params_type);

                    if (ch_hoyu == ch)
                    {
                        // 自分自身が持っているなら、自分と同じパラメータ値の要素を列挙する
                        int iIndex = 0;
                        // Fills ch_list, in list order, with every channel of the mode whose flag
                        // points directly at ch, including ch itself. Matches beyond n are
                        // dropped, and slots past the last one written keep their old contents.
                        foreach (var chParams in mode[iMode].channel)
                        {
                            if (GetParamsFlag(chParams, params_type) == ch)
                            {
                                // 自分と同じパラメータ番号を持っているノードなら、ch_listにチャンネル番号を格納する
                                if (iIndex < n)
                                {
                                    ch_list[iIndex] = chParams.ch;
                                    iIndex++;
                                }
                            }
                        }

                        return true;
                    }
                    else if (ch_hoyu == -1)
                    {
                        return false;
                    }
                    else
                    {
                        // 指定したチャンネルのパラメータが他のチャンネルを参照しているので、参照先のch_hoyuの情報を探す
                        return IsParamsPresent(iMode, ch_hoyu, params_type, ch_list, n);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// コーデックのチャンネルタイプを取得する
        /// </summary>
        /// <param name="pNodeMap"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        public CodecChType ReadCodecChType(XmlNode pNodeMap, string node)
        {
            // Analog is both the starting result and the preset text, so a Type value that matches
            // none of the names below yields Analog.
            CodecChType cht = CodecChType.Analog;
            string ssTmp = "Analog";
            pNodeMap.GetXMLStr("Type", ref ssTmp);
            // Each name must match exactly, including case, for its channel type to be chosen.
            if (ssTmp.CompareTo("Analog") == 0)
            {
                cht = CodecChType.Analog;
            }
            if (ssTmp.CompareTo("AESEBU") == 0)
            {
                cht = CodecChType.AESEBU;
            }
            if (ssTmp.CompareTo("SPDIF") == 0)
            {
                cht = CodecChType.SPDIF;
            }
            if (ssTmp.CompareTo("I2S") == 0)
            {
                cht = CodecChType.I2S;
            }
            if (ssTmp.CompareTo("PWM") == 0)
            {
                cht = CodecChType.PWM;
            }
            if (ssTmp.CompareTo("Bluetooth") == 0)
            {
                cht = CodecChType.Bluetooth;
            }
            if (ssTmp.CompareTo("Dante") == 0)
            {
                cht = CodecChType.Dante;
            }

            return cht;
        }
        #endregion
    }
}
