/*
 * Loads a product library XML, either from a packed container in the resources folder or from a
 * plain file in the manufacturer folder. Each child of the NUProductLib root is sorted by tag into
 * the amplifier, AD, DA or PreMic element list. Each element class parses its Mode and Channel
 * children into a mode list. Every channel goes to the base helpers together with reference
 * variables that carry state from one channel to the next and are reset at every Mode. After
 * loading, the constructor may add combo entries to the admin settings lists, and the query
 * methods look up elements by type and ID, then modes and channels within them.
 */
using System;
using XF_CoreShared;
using XF_CoreCommon;
using RenmeRel;
using System.Collections.Generic;
using System.Xml;
using Xamarin.Forms;
using System.IO;
using XF_FWUpdaterSOLNEREX.Interfaces;



namespace XF_FWUpdaterSOLNEREX.DataManager
{
    /// <summary>
    /// Library element for a PreMic entry. Each channel holds phantom, phantom-red and phantom-gain
    /// settings.
    /// </summary>
    public class PreMicElement : LibraryElement
    {
        /// <summary>
        /// Filled from PhVolt during parsing, with 0 when it is absent.
        /// </summary>
        public double phVolt;

        public PreMicElement(RenmeRel.RenmeRelApp _renmerel) : base(_renmerel)
        {
            phVolt = 0; // non usato
        }

        /// <summary>
        /// Returns true only if the node is non-null and has at least one child node of any kind.
        /// Explicit Mode children are appended to the inherited mode list in document order.
        /// Channel elements placed directly under the node are gathered into a single common mode
        /// with ID 0 and an empty name, which is appended last. For example, one Mode with ID 2
        /// followed by two bare Channels gives a list of two modes: mode 2, then the common mode
        /// holding two channels.
        /// </summary>
        public override bool GetXMLInfo(XmlNode pObjNode)
        {
            bool ret = false;

            if (pObjNode != null)
            {
                base.GetXMLInfo(pObjNode); // ID, NAME

                phVolt = XMLUtility.GetXMLDouble(pObjNode, "PhVolt", 0);

                // These references are shared by every channel read until the next Mode resets
                // them. Bare Channels that follow a Mode therefore continue with the state left by
                // that Mode's channels.
                int phantom_ref = -1;
                int phred_ref = -1;
                LibParams phgain_ref = new LibParams();
                bool b_common_mode = false;
                ElementModeParams common_mode = new ElementModeParams();
                common_mode.ID = 0; // mode standard = default
                common_mode.name = string.Empty;

                foreach (XmlNode xm_tmp in pObjNode.ChildNodes)
                {
                    if (xm_tmp.Name == "Mode")
                    {
                        // Each Mode starts from fresh references, so one mode's channel values
                        // never carry into another mode.
                        phantom_ref = -1;
                        phred_ref = -1;
                        phgain_ref = new LibParams();


                        ElementModeParams mode_param = new ElementModeParams();
                        mode_param.ID = XMLUtility.GetXMLInt(xm_tmp, "ID", 0);
                        XMLUtility.GetXMLStr(xm_tmp, "Name", ref mode_param.name);

                        foreach (XmlNode xc_tmp in xm_tmp.ChildNodes)
                        {
                            if (xc_tmp.Name == "Channel")
                            {
                                var chdata = new PreMicChannelParams();

                                GetChannelParams(xc_tmp, chdata, ref phantom_ref, ref phred_ref, phgain_ref);
                                mode_param.channel.Add(chdata);
                            }
                        }

                        mode.Add(mode_param);
                    }
                    else if (xm_tmp.Name == "Channel")
                    {
                        var chdata = new PreMicChannelParams();

                        GetChannelParams(xm_tmp, chdata, ref phantom_ref, ref phred_ref, phgain_ref);
                        common_mode.channel.Add(chdata);
                        b_common_mode = true;
                    }

                    // Set for every child, including unrecognised or whitespace nodes, not only
                    // for Mode and Channel.
                    ret = true;
                }

                // IsParamsPresent indexes this list by position, so the common mode always sits
                // after every explicit mode.
                if (b_common_mode) mode.Add(common_mode);
            }

            return ret;
        }

        /// <summary>
        /// Reads the channel number (default 0) and IsDisabled first, because the channel number is
        /// passed to each helper. The phantom flags and the phantom gain block then go through the
        /// base helpers with the caller's reference state.
        /// </summary>
        private void GetChannelParams(XmlNode pNodeMap, PreMicChannelParams param, ref int chref_phantom, ref int chref_phred, LibParams chref_phgain)
        {
            param.ch = XMLUtility.GetXMLInt(pNodeMap, "Ch", 0);
            param.isDisabled = (bool)XMLUtility.GetXMLBool(pNodeMap, "IsDisabled", false);

            param.phantom = ReadBooleanParams(pNodeMap, "Phantom", param.ch, ref chref_phantom);
            param.phred = ReadBooleanParams(pNodeMap, "PhantomRed", param.ch, ref chref_phred);

            ReadLibParams(pNodeMap, "PhantomGain", "PhantomGainRange", "PhantomGainStep", "PhantomUMVolt", "PhantomList", "PhantomUseList", param.ch, param.phgain, chref_phgain);
        }

        /// <summary>
        /// Maps params_type onto PreMicParams and returns the stored flag; any other value gives
        /// -1. param must be a PreMicChannelParams, otherwise the cast throws InvalidCastException.
        /// </summary>
        public override int GetParamsFlag(ElementChannelParams param, int params_type)
        {
            switch ((PreMicParams)params_type)
            {
                case PreMicParams.PHANTOM: return ((PreMicChannelParams)param).phantom;
                case PreMicParams.PHANTOM_RED: return ((PreMicChannelParams)param).phred;
                case PreMicParams.PHANTOM_GAIN: return ((PreMicChannelParams)param).phgain.flag;
            }
            return -1;
        }
    }

    /// <summary>
    /// Library element for an AD codec entry. Each channel holds type, SPDIF, line boost,
    /// balanced/unbalanced, gain and the deprecated phantom settings.
    /// </summary>
    public class ADCElement : LibraryElement
    {
        public ADCElement(RenmeRel.RenmeRelApp _renmerel) : base(_renmerel)
        {
        }

        /// <summary>
        /// Same parse as the PreMic element: Modes come first in document order, and bare Channels
        /// form a common mode with ID 0 that is appended last. Seven reference values are reset at
        /// each Mode and shared by the channels that follow.
        /// </summary>
        public override bool GetXMLInfo(XmlNode pObjNode)
        {
            bool ret = false;

            if (pObjNode != null)
            {
                base.GetXMLInfo(pObjNode); // ID, NAME

                int spdif_ref = -1;
                int limiter_ref = -1;
                int phantom_ref_old = -1;
                int phred_ref_old = -1;
                int balunbal_ref = -1;
                LibParams phgain_ref_old = new LibParams();
                LibParams gain_ref = new LibParams();
                bool b_common_mode = false;
                ElementModeParams common_mode = new ElementModeParams();
                common_mode.ID = 0; // mode standard = default
                common_mode.name = string.Empty;

                foreach (XmlNode xm_tmp in pObjNode.ChildNodes)
                {
                    if (xm_tmp.Name == "Mode")
                    {
                        spdif_ref = -1;
                        limiter_ref = -1;
                        phantom_ref_old = -1;
                        phred_ref_old = -1;
                        phgain_ref_old = new LibParams();
                        balunbal_ref = -1;
                        gain_ref = new LibParams();

                        ElementModeParams mode_param = new ElementModeParams();
                        mode_param.ID = XMLUtility.GetXMLInt(xm_tmp, "ID", 0);
                        XMLUtility.GetXMLStr(xm_tmp, "Name", ref mode_param.name);

                        foreach (XmlNode xc_tmp in xm_tmp.ChildNodes)
                        {
                            if (xc_tmp.Name == "Channel")
                            {
                                var chdata = new ADCChannelParams();

                                GetChannelParams(xc_tmp, chdata, ref spdif_ref, ref limiter_ref, ref phantom_ref_old, ref phred_ref_old, ref balunbal_ref, phgain_ref_old, gain_ref);
                                mode_param.channel.Add(chdata);
                            }
                        }

                        mode.Add(mode_param);
                    }
                    else if (xm_tmp.Name == "Channel")
                    {
                        var chdata = new ADCChannelParams();

                        GetChannelParams(xm_tmp, chdata, ref spdif_ref, ref limiter_ref, ref phantom_ref_old, ref phred_ref_old, ref balunbal_ref, phgain_ref_old, gain_ref);
                        common_mode.channel.Add(chdata);
                        b_common_mode = true;
                    }

                    ret = true;
                }

                if (b_common_mode) mode.Add(common_mode);
            }

            return ret;
        }

        /// <summary>
        /// The reference arguments must be the ones owned by the current mode, because the helpers
        /// may update them from one channel to the next.
        /// </summary>
        private void GetChannelParams(XmlNode pElemNode, ADCChannelParams param, ref int chref_spdif, ref int chref_limtier, ref int chref_phantom, ref int chref_phred, ref int chref_balunbal, LibParams chref_phgain, LibParams chref_gain)
        {
            param.ch = XMLUtility.GetXMLInt(pElemNode, "Ch", 0);
            param.isDisabled = (bool)XMLUtility.GetXMLBool(pElemNode, "IsDisabled", false);

            param.type = ReadCodecChType(pElemNode, "Type");
            param.spdif = ReadBooleanParams(pElemNode, "SPDIFSwitch", param.ch, ref chref_spdif);
            // LineBoost is read with the limiter reference passed in as chref_limtier.
            param.lineboost = ReadBooleanParams(pElemNode, "LineBoost", param.ch, ref chref_limtier);

            param.balunbal = ReadBooleanParams(pElemNode, "BalUnbalSwitch", param.ch, ref chref_balunbal);
            ReadLibParams(pElemNode, "Gain", "GainRange", "GainStep", "GainUMVolt", "GainList", "GainUseList", param.ch, param.gain, chref_gain);

            // Only elements with ID 4, 7 or 12 read the phantom settings from XML. For any other
            // element the phantom references are never passed to a reader, so each channel gets
            // -1, -1 and a copy of a freshly constructed LibParams. For example, an element with
            // ID 5 yields phantom_deprecated = -1 for every channel.
            if (ID == 4 || ID == 7 || ID == 12)
            {
                param.phantom_deprecated = ReadBooleanParams(pElemNode, "Phantom", param.ch, ref chref_phantom);
                param.phred_deprecated = ReadBooleanParams(pElemNode, "PhantomRed", param.ch, ref chref_phred);
                ReadLibParams(pElemNode, "PhantomGain", "PhantomGainRange", "PhantomGainStep", "PhantomUMVolt", "PhantomList", "PhantomUseList", param.ch, param.phgain_deprecated, chref_phgain);
            }
            else
            {
                param.phantom_deprecated = chref_phantom;
                param.phred_deprecated = chref_phred;
                param.phgain_deprecated.CopyFrom(chref_phgain);
            }
        }

        /// <summary>
        /// Returns the stored flag for the ADCParamsEnum value, with TYPE cast to int; unknown
        /// types give -1. param must be an ADCChannelParams.
        /// </summary>
        public override int GetParamsFlag(ElementChannelParams param, int params_type)
        {
            switch ((ADCParamsEnum)params_type)
            {
                case ADCParamsEnum.TYPE: return (int)((ADCChannelParams)param).type;
                case ADCParamsEnum.SPDIF: return ((ADCChannelParams)param).spdif;
                case ADCParamsEnum.GAIN: return ((ADCChannelParams)param).gain.flag;
                case ADCParamsEnum.LINEBOOST: return ((ADCChannelParams)param).lineboost;
                case ADCParamsEnum.PHANTOM: return ((ADCChannelParams)param).phantom_deprecated;
                case ADCParamsEnum.PHANTOM_RED: return ((ADCChannelParams)param).phred_deprecated;
                case ADCParamsEnum.PHANTOM_GAIN: return ((ADCChannelParams)param).phgain_deprecated.flag;
                case ADCParamsEnum.BALUNBAL: return ((ADCChannelParams)param).balunbal;
            }
            return -1;
        }
    }

    /// <summary>
    /// Library element for a DA codec entry. Each channel holds type, SPDIF, balanced/unbalanced
    /// and gain settings.
    /// </summary>
    public class DACElement : LibraryElement
    {

        public DACElement(RenmeRel.RenmeRelApp _renmerel) : base(_renmerel)
        {
        }

        /// <summary>
        /// Same Mode and common-mode handling as the other elements, with three reference values
        /// reset at each Mode.
        /// </summary>
        public override bool GetXMLInfo(XmlNode pObjNode)
        {
            bool ret = false;

            if (pObjNode != null)
            {
                base.GetXMLInfo(pObjNode); // ID, NAME

                int spdif_ref = -1;
                int balunbal_ref = -1;
                LibParams gain_ref = new LibParams();
                bool b_common_mode = false;
                ElementModeParams common_mode = new ElementModeParams();
                common_mode.ID = 0; // mode standard = default
                common_mode.name = string.Empty;

                foreach (XmlNode xm_tmp in pObjNode.ChildNodes)
                {
                    if (xm_tmp.Name == "Mode")
                    {
                        spdif_ref = -1;
                        balunbal_ref = -1;
                        gain_ref = new LibParams();

                        ElementModeParams mode_param = new ElementModeParams();
                        mode_param.ID = XMLUtility.GetXMLInt(xm_tmp, "ID", 0);
                        XMLUtility.GetXMLStr(xm_tmp, "Name", ref mode_param.name);

                        foreach (XmlNode xc_tmp in xm_tmp.ChildNodes)
                        {
                            if (xc_tmp.Name == "Channel")
                            {
                                var chdata = new DACChannelParams();

                                GetChannelParams(xc_tmp, chdata, ref spdif_ref, ref balunbal_ref, gain_ref);
                                mode_param.channel.Add(chdata);
                            }
                        }

                        mode.Add(mode_param);
                    }
                    else if (xm_tmp.Name == "Channel")
                    {
                        var chdata = new DACChannelParams();

                        GetChannelParams(xm_tmp, chdata, ref spdif_ref, ref balunbal_ref, gain_ref);
                        common_mode.channel.Add(chdata);
                        b_common_mode = true;
                    }

                    ret = true;
                }

                if (b_common_mode) mode.Add(common_mode);
            }

            return ret;
        }

        /// <summary>
        /// Reads Ch and IsDisabled before the helpers, because the channel number is passed to each
        /// of them.
        /// </summary>
        private void GetChannelParams(System.Xml.XmlNode pNodeMap, DACChannelParams param, ref int chref_spdif, ref int chref_balunbal, LibParams chref_gain)
        {
            param.ch = XMLUtility.GetXMLInt(pNodeMap, "Ch", 0);
            param.isDisabled = (bool)XMLUtility.GetXMLBool(pNodeMap, "IsDisabled", false);

            param.type = ReadCodecChType(pNodeMap, "Type");
            param.spdif = ReadBooleanParams(pNodeMap, "SPDIFSwitch", param.ch, ref chref_spdif);

            param.balunbal = ReadBooleanParams(pNodeMap, "BalUnbalSwitch", param.ch, ref chref_balunbal);
            ReadLibParams(pNodeMap, "Gain", "GainRange", "GainStep", "GainUMVolt", "GainList", "GainUseList", param.ch, param.gain, chref_gain);
        }

        /// <summary>
        /// Returns the stored flag for the DACParamsEnum value; unknown types give -1, and param
        /// must be a DACChannelParams.
        /// </summary>
        public override int GetParamsFlag(ElementChannelParams param, int params_type)
        {
            switch ((DACParamsEnum)params_type)
            {
                case DACParamsEnum.TYPE: return (int)((DACChannelParams)param).type;
                case DACParamsEnum.SPDIF: return ((DACChannelParams)param).spdif;
                case DACParamsEnum.GAIN: return ((DACChannelParams)param).gain.flag;
                case DACParamsEnum.BALUNBAL: return ((DACChannelParams)param).balunbal;
            }
            return -1;
        }
    }

    /// <summary>
    /// Owns the four element lists built from the product library. They are filled once in the
    /// constructor and then only read by the query methods.
    /// </summary>
    public class ProductManager
    {
        /// <summary>
        /// Passed to every element it creates.
        /// </summary>
        RenmeRel.RenmeRelApp renmerel;

        List<LibraryElement> ampl_list; // LibraryElement = LibAmplifier
        List<LibraryElement> adc_list; // LibraryElement = LibADC
        List<LibraryElement> dac_list; // LibraryElement = LibDAC
        List<LibraryElement> premic_list; //!< PreMic HED+SOLNEREX

        /// <summary>
        /// Static, so every instance shares it. It holds the ID of the last loaded amplifier whose
        /// name contains "Custom", and stays 0 if none does.
        /// </summary>
        public static int AMPLICUSTOM_ID { get; set; }


        /// <summary>
        /// Loading runs synchronously. The ReadXMLError result is not used, so a failed load leaves
        /// all four lists empty without any error being reported. Combo lists are filled only if
        /// the admin settings were already loaded by the time this runs.
        /// </summary>
        public ProductManager(RenmeRel.RenmeRelApp renmerel)
        {
            this.renmerel = renmerel;
            ampl_list = new List<LibraryElement>();
            adc_list = new List<LibraryElement>();
            dac_list = new List<LibraryElement>();
            premic_list = new List<LibraryElement>();

            LoadProdLibrary();

            if (AdminSettingsManager.Instance.IsLoaded)
            {
                LoadLibOnAdminSettings();
            }
        }

        /// <summary>
        /// A packed "RenmeRel.lib" in the resources folder wins over the plain XML in the
        /// manufacturer library folder; the plain file is read only when the packed one is absent.
        /// </summary>
        private ReadXMLError LoadProdLibrary()
        {
            // Every branch below assigns a new value, so this initial value is never returned.
            ReadXMLError err = ReadXMLError.FILE_NOTFOUND;
            string dirLibCust = Xamarin.Forms.DependencyService.Get<IResourcesHelper>().GetResourcesPath();
            string fileLibCust = Path.Combine(dirLibCust, "RenmeRel.lib"); // LIBRERIA APERTA CARICATA NELLA CARTELLA RISORSA

            if (File.Exists(fileLibCust))
            {
                byte[] xml_data = null;
                // The named XML entry is pulled out of the container, and both a positive size and
                // a non-null buffer are required before parsing.
                int xml_size = ContainerFileUtility.ExtractData(fileLibCust, "NUProduct_Lib.xml", ref xml_data, true);
                if (xml_size > 0 && xml_data != null)
                {
                    // Passes false for bIsCrypto, so the checksum path in
                    // LoadProdLibrary_FromMemory is not used here or by the plain file path.
                    err = LoadProdLibrary_FromMemory(xml_data, xml_size, false);
                }
                else
                {
                    err = ReadXMLError.NO_DATA;
                }
            }
            else
            {
                // Fallback location: the manufacturer's library folder inside the same resources
                // path.
                string dir = Path.Combine(dirLibCust, XF_CoreShared.Manufacturer.Instance.GetFolderName_Library()); // PERCORSO STANDARD
                string fileLib = Path.Combine(dir, "NUProduct_Lib.xml"); // LIBRERIA STANDARD


                if (File.Exists(fileLib))
                {
                    FileStream fs = new FileStream(fileLib, FileMode.Open, FileAccess.Read);
                    if (fs != null)
                    {
                        long xml_len = fs.Length;
                        if (xml_len > 0)
                        {
                            byte[] xml_data = new byte[xml_len];
                            BinaryReader br = new BinaryReader(fs);
                            if (br != null)
                            {
                                // ReadBytes returns fewer bytes if the stream ends early, and the
                                // length check below turns that case into READ_FILE_FAILED.
                                xml_data = br.ReadBytes((int)xml_len);
                                if (xml_data.Length == xml_len)
                                {
                                    err = LoadProdLibrary_FromMemory(xml_data, (int)xml_len, false);
                                }
                                else
                                {
                                    err = ReadXMLError.READ_FILE_FAILED;
                                }
                                br.Close();
                            }
                            fs.Close();
                        }
                        else
                        {
                            err = ReadXMLError.NO_DATA;
                        }
                    }
                    else
                    {
                        err = ReadXMLError.OPEN_FILE_FAILED;
                    }
                }
                else
                {
                    // A missing plain library is reported as OPEN_FILE_FAILED, not FILE_NOTFOUND.
                    err = ReadXMLError.OPEN_FILE_FAILED;
                }
            }

            return err;
        }

        /// <summary>
        /// Parses xml_data into the element lists, appending to whatever they already hold.
        /// </summary>
        private ReadXMLError LoadProdLibrary_FromMemory(byte[] xml_data, int xml_size, bool bIsCrypto)
        {
            ReadXMLError err = ReadXMLError.LOAD_FAILED;

            if (xml_data != null && xml_size > 0)
            {
                // In this path the buffer must hold xml_size payload bytes followed by 8 more, or
                // ToUInt64 throws. The 64-bit value is read from those trailing bytes before the
                // Utility transforms run. It must then equal the sum of the transformed payload
                // bytes, or ERR_CHECKSUM is returned before any parsing.
                if (bIsCrypto == true)
                {
                    ulong val_orig = BitConverter.ToUInt64(xml_data, xml_size);

                    Utility.ForwardBytes(ref xml_data, 0, xml_size);
                    Utility.ForwardBytes(ref xml_data, xml_size, 8);
                    Utility.ForwardBits(ref xml_data, 0, xml_size);

                    ulong val_chk = 0;
                    for (int i = 0; i < xml_size; i++)
                    {
                        val_chk += (ulong)xml_data[i];
                    }

                    if (val_chk != val_orig)
                    {
                        return ReadXMLError.ERR_CHECKSUM;
                    }
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, the parser fetches no external resources such as DTDs or
                // entities.
                doc.XmlResolver = null;
                Stream stream = new MemoryStream(xml_data);
                if (stream != null)
                {
                    // Malformed XML makes Load throw XmlException. Nothing here catches it, so it
                    // reaches the constructor's caller.
                    doc.Load(stream);

                    // The absolute path matches only when the document root itself is
                    // NUProductLib; any other root returns LOAD_FAILED.
                    XmlNode pNodeRoot = doc.DocumentElement.SelectSingleNode("/NUProductLib");
                    if (pNodeRoot != null)
                    {
                        foreach (XmlNode pNodeElem in pNodeRoot.ChildNodes)
                        {
                            if (pNodeElem.Name == "Amplifier")
                            {
                                AmplifierElement element = new AmplifierElement(renmerel);
                                // Elements whose GetXMLInfo returns false, meaning they have no
                                // child nodes, are dropped.
                                if (element.GetXMLInfo(pNodeElem))
                                {
                                    ampl_list.Add(element);
                                    if (element.name.Contains("Custom")) AMPLICUSTOM_ID = element.ID;
                                }
                            }
                            else if (pNodeElem.Name == "CodecAD")
                            {
                                ADCElement element = new ADCElement(renmerel);
                                if (element.GetXMLInfo(pNodeElem))
                                {
                                    adc_list.Add(element);
                                }
                            }
                            else if (pNodeElem.Name == "PreMic")
                            {
                                PreMicElement element = new PreMicElement(renmerel);
                                if (element.GetXMLInfo(pNodeElem))
                                {
                                    premic_list.Add(element);
                                }
                            }

                            else if (pNodeElem.Name == "CodecDA")
                            {
                                DACElement element = new DACElement(renmerel);
                                if (element.GetXMLInfo(pNodeElem))
                                {
                                    dac_list.Add(element);
                                }
                            }

                            // Set as soon as the root has any child, even if no element was added,
                            // so only an empty root keeps LOAD_FAILED.
                            err = ReadXMLError.NOERR;
                        }
                    }
                }
            }

            return err;
        }


        /// <summary>
        /// Appends to the lists the admin settings already hold, so each further call would add
        /// another full set of entries.
        /// </summary>
        private void LoadLibOnAdminSettings() // se ho gia caricato il file di AdminSettings
        {
            var adminsettings = AdminSettingsManager.Instance;

            CreateItemList(ampl_list, adminsettings.GetLibraryList(LibElem.AMPLIFIER));
            CreateItemList(adc_list, adminsettings.GetLibraryList(LibElem.ADC));
            CreateItemList(premic_list, adminsettings.GetLibraryList(LibElem.PREMIC)); // SOLNEREX
            CreateItemList(dac_list, adminsettings.GetLibraryList(LibElem.DAC));

        }

        /// <summary>
        /// Brackets the library entries with two sentinels. For example, elements A (ID 3) and B
        /// (ID 9) produce the entries "---"/0, A/3, B/9, "NOT DEF"/0xFFFF. item_list must be
        /// non-null.
        /// </summary>
        private void CreateItemList(List<LibraryElement> lib_list, List<ComboItem> item_list)
        {
            ComboItem noDefItem = new ComboItem() { label = "---", tag = 0 };
            item_list.Add(noDefItem);

            foreach (LibraryElement tmp in lib_list)
            {
                ComboItem item = new ComboItem() { label = tmp.name, tag = tmp.ID };
                item_list.Add(item);
            }

            ComboItem noInfoItem = new ComboItem() { label = "NOT DEF", tag = 0xFFFF };
            item_list.Add(noInfoItem);
        }


        /// <summary>
        /// Returns the live internal list, not a copy, so callers that change it change this
        /// manager's data. Any other type returns null.
        /// </summary>
        public List<LibraryElement> GetElementList(LibElem type)
        {
            switch (type)
            {
                case LibElem.AMPLIFIER: return ampl_list;
                case LibElem.ADC: return adc_list;
                case LibElem.PREMIC: return premic_list;
                case LibElem.DAC: return dac_list;
                default: return null;
            }
        }

        /// <summary>
        /// Returns the first element with the ID, or null. Works for any type despite the parameter
        /// name.
        /// </summary>
        public LibraryElement GetElement(LibElem type, int ampl_ID)
        {
            var list = GetElementList(type);

            foreach (LibraryElement tmp in list)
            {
                if (tmp.ID == ampl_ID) return tmp;
            }

            return null;
        }

        /// <summary>
        /// mode_ID is used as a position in the mode list, not matched against mode IDs, and an
        /// out-of-range value throws ArgumentOutOfRangeException. ch_list is sized to that mode's
        /// channel count and filled with -1 before the element fills it. For example, a mode with 4
        /// channels gives num_ch = 4 and {-1,-1,-1,-1}.
        /// </summary>
        public bool IsParamsPresent(LibElem type, int elem_ID, int mode_ID, int ch, int params_type, ref int[] ch_list, ref int num_ch)
        {
            LibraryElement element = GetElement(type, elem_ID); if (element == null) return false;

            num_ch = element.mode[mode_ID].channel.Count;
            ch_list = new int[num_ch];
            for (int i = 0; i < num_ch; i++) ch_list[i] = -1;


            return element.IsParamsPresent(mode_ID, ch, params_type, ch_list, num_ch);
        }

        /// <summary>
        /// Unlike IsParamsPresent, this matches modes by ID. Only the first element with elem_ID
        /// and its first mode with elem_mode are searched, so later duplicates are never reached.
        /// Returns null when the element, mode or channel is missing.
        /// </summary>
        public ElementChannelParams GetElementParams(LibElem type, int elem_ID, int elem_mode, int elem_ch)
        {
            var list = GetElementList(type);

            foreach (LibraryElement element in list)
            {
                if (element.ID == elem_ID)
                {
                    foreach (ElementModeParams tmp_mode in element.mode)
                    {
                        if (tmp_mode.ID == elem_mode)
                        {
                            foreach (ElementChannelParams tmp_ch in tmp_mode.channel)
                            {
                                if (tmp_ch.ch == elem_ch) return tmp_ch;
                            }
                            break;
                        }
                    }
                    break;
                }
            }
            return null;
        }
    }
}
