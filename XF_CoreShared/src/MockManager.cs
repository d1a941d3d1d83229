/*
 * Loads a list of emulated DSP devices from Admin/MockDSP.info, an XML file next to the entry
 * assembly, and copies a chosen entry into a caller's DeviceInfo. The shared instance is created
 * lazily under a lock. Its constructor reads the file at once, and ReloadXML reads it again.
 * ReadXML clears the list, builds one DeviceInfo per DSP element with a fallback value for each
 * field, and reports Success only if at least one element was read; LoadXML turns that result into
 * IsLoaded. CopyInfo then fills a destination field by field, adds fixed capability flags and
 * codec reference values, and reallocates the destination's vectors once the counts are final.
 */
using ErrorLog = XF_CoreCommon.ErrorLog;
using FWType = XF_CoreCommon.FWType;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using XF_CoreCommon;
using static XF_CoreCommon.WCommon;

namespace XF_CoreShared
{
    /// <summary>
    /// Emulate Devices for Devices to be developped
    /// </summary>
    public class MockManager
    {
        /// <summary>
        /// Guards lazy creation of the shared instance; Instance takes this lock on every read, not
        /// only the first.
        /// </summary>
        private static readonly object padlock = new object();
        private static MockManager instance;

        /// <summary>
        /// The first read constructs the manager, which reads the XML file while the lock is held,
        /// so concurrent first callers wait until the load has finished.
        /// </summary>
        public static MockManager Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new MockManager();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Devices parsed from the XML in document order; the index passed to CopyInfo refers to
        /// this order.
        /// </summary>
        private List<DeviceInfo> device_list;
        /// <summary>
        /// True only when the last load found at least one DSP element.
        /// </summary>
        private bool isLoaded;
        public MockManager()
        {
            this.isLoaded = false;
            this.device_list = new List<DeviceInfo>();
            
            // A missing file leaves IsLoaded false and SizeList zero; malformed XML throws from
            // XmlDocument.Load out of this constructor.
            this.LoadXML();
        }
        /// <summary>
        /// Rereads the same file. The previous list is cleared first, so a failed reload leaves no
        /// devices and IsLoaded false.
        /// </summary>
        public void ReloadXML()
        {
            this.LoadXML();
        }
        void LoadXML()
        {
            // The path is resolved from the entry assembly's location, not the working directory,
            // so it follows wherever the executable is installed.
            String executablePath_path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            String xmlpath = Path.Combine(executablePath_path, "Admin", "MockDSP.info");
            ErrorLog ret;
            ret = this.ReadXML(xmlpath);
            if (ret == ErrorLog.Success)
            {
                this.isLoaded = true;
            }
            else
            {
                this.isLoaded = false;
            }
        }

        public Boolean IsLoaded
        {
            get { return this.isLoaded; }
        }
        public int SizeList
        {
            get { return this.device_list.Count; }
        }

        #region ReadXML
        /// <summary>
        /// Returns Invaliddata when the file is absent, has no MockDSP root or has no DSP children;
        /// ret becomes Success when the first device is added and stays that way.
        /// </summary>
        private ErrorLog ReadXML(String mock_file)
        {
            String swtmp = string.Empty;
            ErrorLog ret = ErrorLog.Invaliddata;

            // Cleared before the existence check so that every outcome, including failure, starts
            // from an empty list.
            this.device_list.Clear();

            if (System.IO.File.Exists(mock_file))
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver stops XmlDocument from fetching external DTDs or entities while
                // loading.
                doc.XmlResolver = null;
                doc.Load(mock_file);
                // The absolute path /MockDSP matches only when MockDSP is the root element.
                XmlNode node = doc.DocumentElement.SelectSingleNode("/MockDSP");
                if (node != null)
                {                    
                    // One DeviceInfo is built per DSP element under MockDSP. Other children are
                    // skipped.
                    foreach (XmlNode child_node in node.ChildNodes)
                    { 
                        if (child_node.NodeType != XmlNodeType.Element || child_node.Name != "DSP") continue;
                        node = doc.DocumentElement.SelectSingleNode("/MockDSP/DSP");
                        if (node == null) break;
                        DeviceInfo di = new DeviceInfo();
                        di.ID = -1;                        
                        
                        //Core Version (Device Type)
                        node = child_node.SelectSingleNode("Core");
                        // Each numeric field passes its fallback value as the third argument of
                        // GetXMLInt; the board identity fields are cast to Byte.
                        di.boardInfo.CoreVer = (Byte)XMLUtility.GetXMLInt(node, "val", 3);
                        //Daughter Version
                        node = child_node.SelectSingleNode("Daughter");
                        di.boardInfo.BoardVer = (Byte)XMLUtility.GetXMLInt(node, "val", 131);
                        //Board Family
                        node = child_node.SelectSingleNode("Family");
                        di.boardInfo.BoardFamily = (Byte)XMLUtility.GetXMLInt(node, "val", 255);
                        //MCU Model
                        node = child_node.SelectSingleNode("MCUModel");
                        di.boardInfo.MCUModel = (Byte)XMLUtility.GetXMLInt(node, "val", 0);
                        //BT Model
                        node = child_node.SelectSingleNode("BluetoothModel");
                        di.boardInfo.BTModel = (Byte)XMLUtility.GetXMLInt(node, "val", 0);
                        //Manufacturer ID
                        node = child_node.SelectSingleNode("ManufactuerID");
                        di.boardInfo.manufacturer_id = XMLUtility.GetXMLInt(node, "val", 56832);
                        //Model Name
                        node = child_node.SelectSingleNode("ModelName");
                        if (node != null)
                        {
                            // A missing val attribute leaves model_name null through the
                            // null-conditional access.
                            di.boardInfo.model_name = node.Attributes["val"]?.InnerText;
                        }
                        //FW Version
                        node = child_node.SelectSingleNode("FWVersion");
                        di.fwInfo.version = XMLUtility.GetXMLVersion(node, "val");
                        //FWType
                        node = child_node.SelectSingleNode("FWString");
                        // FWString takes precedence over FWID. FWID is read only when no FWString
                        // element exists, and its fallback id is 1.
                        if (node != null)
                        {
                            // swtmp is shared across the loop body and is reused below for
                            // Password and SN.
                            XMLUtility.GetXMLStr(node, "val", ref swtmp);
                            char[] c = swtmp.ToCharArray();
                            di.fwInfo.type = Utility.GetFirmwareType_fromCaption(c);
                        }
                        else
                        {
                            node = child_node.SelectSingleNode("FWID");
                            Byte id = (Byte)XMLUtility.GetXMLInt(node, "val", 1);
                            di.fwInfo.type = Utility.GetFirmwareType(id);
                        }
                        node = child_node.SelectSingleNode("Password");
                        // Only a present, non-empty val attribute replaces the password.
                        if (node != null)
                        {    
                            swtmp = node.Attributes["val"]?.InnerText;
                            if (swtmp != null)
                            {
                                char[] buff = swtmp.ToCharArray();
                                int szpwd = Math.Min(buff.Length, 6);
                                if (szpwd > 0)
                                {
                                    char[] pw = new char[6];
                                    Array.Copy(buff, pw, szpwd);
                                    di.security.Password = buff;
                                }
                            }
                        }
                        //DeviceName
                        node = child_node.SelectSingleNode("Name");
                        if (node != null)
                        {
                            di.Name = node.Attributes["val"]?.InnerText;
                        }
                        //ID
                        node = child_node.SelectSingleNode("ID");
                        di.ID = XMLUtility.GetXMLInt(node, "val", 0);
                        //SN
                        node = child_node.SelectSingleNode("SN");
                        if (node != null)
                        {
                            swtmp = node.Attributes["val"]?.InnerText;
                            // SN is parsed as hexadecimal, so val="1A2B" gives 6699. A missing val
                            // passes null, which Convert turns into 0, while non-hex text throws
                            // FormatException.
                            di.boardInfo.SN = Convert.ToUInt64(swtmp, 16);
                        }
                        //HW Input Qty
                        node = child_node.SelectSingleNode("NumIn");
                        di.boardInfo.num_HW_in = XMLUtility.GetXMLInt(node, "val", 4);
                        //HW Output Qty
                        node = child_node.SelectSingleNode("NumOut");
                        di.boardInfo.num_HW_out = XMLUtility.GetXMLInt(node, "val", 4);
                        //FixHW Revision
                        node = child_node.SelectSingleNode("FixHWRev");
                        di.boardInfo.HWFix_Revision = XMLUtility.GetXMLInt(node, "val", 4);
                        //Input Mod Qty
                        node = child_node.SelectSingleNode("NumInMod");
                        // The module and FW pin counts fall back to the hardware counts read just
                        // above, so NumIn and NumOut must be parsed before these lines.
                        di.fwInfo.num_inmod = XMLUtility.GetXMLInt(node, "val", di.boardInfo.num_HW_in);
                        //Output Mod Qty
                        node = child_node.SelectSingleNode("NumOutMod");
                        di.fwInfo.num_outmod = XMLUtility.GetXMLInt(node, "val", di.boardInfo.num_HW_out);
                        //Input Light Mod Qty
                        node = child_node.SelectSingleNode("NumInModLight");
                        di.fwInfo.num_inmod_light = XMLUtility.GetXMLInt(node, "val", 0);
                        //Output Light Mod Qty
                        node = child_node.SelectSingleNode("NumOutModLight");
                        di.fwInfo.num_outmod_light = XMLUtility.GetXMLInt(node, "val", 0);
                        //FW In Pin Qty
                        node = child_node.SelectSingleNode("NumFWIn");
                        di.fwInfo.num_pinin = XMLUtility.GetXMLInt(node, "val", di.boardInfo.num_HW_in);
                        //FW Out Pin Qty
                        node = child_node.SelectSingleNode("NumFWOut");
                        di.fwInfo.num_pinout = XMLUtility.GetXMLInt(node, "val", di.boardInfo.num_HW_out);
                        //Qty Preset
                        node = child_node.SelectSingleNode("NumPreset");
                        di.fwInfo.num_preset = XMLUtility.GetXMLInt(node, "val", 50);
                        //Qty Live Memory
                        node = child_node.SelectSingleNode("NumLiveMem");
                        di.fwInfo.num_livemem = XMLUtility.GetXMLInt(node, "val", 6);
                        //FIR Order
                        node = child_node.SelectSingleNode("FirOrderMax");
                        di.fwInfo.fir_ordermax = XMLUtility.GetXMLInt(node, "val", 2047);
                        // PerceptBlock
                        node = child_node.SelectSingleNode("HasPerceptBlock");
                        // Only a true HasPerceptBlock selects ReverbFDN; an absent or false value
                        // gives NoBlock.
                        di.fwInfo.available_perceptblock = (XMLUtility.GetXMLBool(node, "val", false) == true) ? AvailablePerceptBlock.ReverbFDN : AvailablePerceptBlock.NoBlock;


                        // Allocation must come before the GPIO and pin library reads below,
                        // because those reads write into the allocated arrays.
                        di.boardInfo.InitAllocVect();
                        di.fwInfo.InitAllocVect();
                        //Num AUX
                        {
                            node = child_node.SelectSingleNode("NumAUX");
                            Int32[] vect = null;
                            int size = 0;
                            size = XMLUtility.GetXMLIntArray(node, "val", ref vect);
                            // NumAUX needs at least three values, in AD, input, output order:
                            // values 2, 4, 4 give num_aux_ad 2, num_aux_in 4 and num_aux_out 4.
                            // With fewer values the AUX counts keep their previous values.
                            if (size >= 3)
                            {
                                di.boardInfo.num_aux_ad = vect[0];
                                di.boardInfo.num_aux_in = vect[1];
                                di.boardInfo.num_aux_out = vect[2];
                            }
                        }
                        //GPIOs
                        {
                            node = child_node.SelectSingleNode("GPIO");
                            Int32[] vect = null;
                            int size = 0;
                            size = XMLUtility.GetXMLIntArray(node, "val", ref vect);

                            // Each GPIO value is cast to GPIOType by position, so the list must
                            // not be longer than pin_gpio as allocated above.
                            for (int i = 0; i < size; i++)
                            {
                                di.boardInfo.pin_gpio[i] = (GPIOType)vect[i];
                            }
                        }
                        //StreamingState
                        {
                            node = child_node.SelectSingleNode("StreamingState");
                            // StreamingState defaults to true when GetXMLBool returns its
                            // fallback.
                            Boolean? bb = (XMLUtility.GetXMLBool(node, "val", true) == true) ? true : false;
                            di.state.bStreaming = bb.GetValueOrDefault();
                        }
                        //IP
                        {
                            node = child_node.SelectSingleNode("IP");
                            VersType ver = XMLUtility.GetXMLVersion(node, "val");
                            Byte[] ip = new byte[4];
                            ip[0] = (Byte)ver.Major; ip[1] = (Byte)ver.Minor; ip[2] = (Byte)ver.Build; ip[3] = (Byte)ver.Revision;
                            di.comm_info.Address = ip;
                        }                        
                        //Amplifier
                        {
                            // The four library vectors are filled in place through the arrays
                            // allocated by InitAllocVect.
                            XMLUtility.ReadLibraryElementVect(child_node, "Amplifier", di.boardInfo.pin_amplifier);
                        }
                        //Codec AD
                        {
                            XMLUtility.ReadLibraryElementVect(child_node, "CodecAD", di.boardInfo.pin_adc);
                        }
                        //Codec DA
                        {
                            XMLUtility.ReadLibraryElementVect(child_node, "CodecDA", di.boardInfo.pin_dac);
                        }
                        //PreMIC
                        {
                            XMLUtility.ReadLibraryElementVect(child_node, "PreMic", di.boardInfo.pin_premic);
                        }

                        this.device_list.Add(di);
                        ret = ErrorLog.Success;
                    }
                }
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// Firmware reset is not covered. it should be implemented client side
        /// </summary>
        /// <param name="dstinfo"></param>
        /// <param name="idx"></param>
        public Boolean CopyInfo(DeviceInfo dstinfo, int idx)
        {
            // Returns false for an index at or past the list end. On success the destination is
            // overwritten field by field, and SizeList gives the valid index range.
            if (idx >= this.device_list.Count) return false;
            DeviceInfo src = this.device_list[idx];

            dstinfo.Name = src.Name;
            dstinfo.ID = src.ID;
            dstinfo.comm_info.Address = src.comm_info.Address;
            dstinfo.boardInfo.CoreVer = src.boardInfo.CoreVer;
            // SetDeviceLogo runs once here, right after CoreVer is set, and again at the end once
            // BoardFamily and the other fields are in place.
            dstinfo.SetDeviceLogo();
            dstinfo.boardInfo.BoardFamily = src.boardInfo.BoardFamily;
            // IsDMAT32 is only ever set to true here, for core version 196 or family 3; otherwise
            // the destination keeps its earlier value.
            if (dstinfo.boardInfo.CoreVer == 196 || dstinfo.boardInfo.BoardFamily == 3)
            {
                dstinfo.fwInfo.IsDMAT32 = true;
            }
            dstinfo.boardInfo.BoardVer = src.boardInfo.BoardVer;
            dstinfo.boardInfo.MCUModel = src.boardInfo.MCUModel;
            dstinfo.boardInfo.BTModel = src.boardInfo.BTModel;
            dstinfo.boardInfo.manufacturer_id = src.boardInfo.manufacturer_id;
            dstinfo.boardInfo.model_name = src.boardInfo.model_name;
            dstinfo.fwInfo.version.Copy(src.fwInfo.version);
            dstinfo.fwInfo.type = src.fwInfo.type;
            dstinfo.security.Password = src.security.Password;
            dstinfo.security.lock_functions_pswdlvl.CopyFrom(src.security.lock_functions_pswdlvl);
            dstinfo.boardInfo.SN = src.boardInfo.SN;
            Array.Copy(src.boardInfo.pin_gpio, dstinfo.boardInfo.pin_gpio, dstinfo.boardInfo.pin_gpio.Length);
            dstinfo.boardInfo.num_HW_in = src.boardInfo.num_HW_in;
            dstinfo.boardInfo.num_HW_out = src.boardInfo.num_HW_out;
            dstinfo.boardInfo.HWFix_Revision = src.boardInfo.HWFix_Revision;
            dstinfo.fwInfo.num_inmod = src.fwInfo.num_inmod;
            dstinfo.fwInfo.num_outmod = src.fwInfo.num_outmod;
            dstinfo.fwInfo.num_inmod_light = src.fwInfo.num_inmod_light;
            dstinfo.fwInfo.num_outmod_light = src.fwInfo.num_outmod_light;
            dstinfo.fwInfo.num_preset = src.fwInfo.num_preset;

            // A zero or negative live-memory count falls back to 6; for example, a source value of
            // 0 yields 6.
            if (src.fwInfo.num_livemem > 0)
                dstinfo.fwInfo.num_livemem = src.fwInfo.num_livemem;
            else
                dstinfo.fwInfo.num_livemem = 6;


            //from FW Version information
            dstinfo.fwInfo.bLiveDataPreset = true;
            dstinfo.fwInfo.bFactoryDefaultPreset = true;
            dstinfo.fwInfo.bLinkBlockManPreset = true;
            dstinfo.fwInfo.bFirEditorPreset = true;
            dstinfo.fwInfo.bPinRTA = true;
            // Thermal monitoring starts true only for core versions 194, 195 and 196, but the
            // family check at the end can still turn it on.
            dstinfo.fwInfo.available_thermalMonitor = (dstinfo.boardInfo.CoreVer == 194) || (dstinfo.boardInfo.CoreVer == 195) || (dstinfo.boardInfo.CoreVer == 196);
            dstinfo.fwInfo.available_perceptblock = src.fwInfo.available_perceptblock;

            dstinfo.fwInfo.fir_ordermax = src.fwInfo.fir_ordermax;
            dstinfo.fwInfo.out_level_deprecated = 18d;

            for (int i = 0; i < dstinfo.fwInfo.num_pinin; i++)
            {
                dstinfo.fwInfo.incodec_ref[i].volt_ref = 2.805f;
            }

            for (int i = 0; i < dstinfo.fwInfo.num_pinout; i++)
            {
                dstinfo.fwInfo.outcodec_ref[i].volt_ref = 8.137f;
                dstinfo.fwInfo.outcodec_ref[i].maxvolt = 18d;
            }

            // Pin counts of zero or less fall back to the hardware counts; for example, num_pinin
            // 0 with num_HW_in 4 gives 4.
            if (src.fwInfo.num_pinin <= 0)
                dstinfo.fwInfo.num_pinin = dstinfo.boardInfo.num_HW_in;
            else dstinfo.fwInfo.num_pinin = src.fwInfo.num_pinin;
            if (src.fwInfo.num_pinout <= 0)
                dstinfo.fwInfo.num_pinout = dstinfo.boardInfo.num_HW_out;
            else dstinfo.fwInfo.num_pinout = src.fwInfo.num_pinout;

            // Reallocation comes after every count has been copied, so the vectors are set up from
            // the final values.
            dstinfo.fwInfo.InitAllocVect();
            dstinfo.boardInfo.InitAllocPINVect();
            // The four SOLNEREX firmware types fully lock connection editing and pin enable, and
            // allow automatic standby but not manual standby.
            switch (dstinfo.fwInfo.type)
            {
                case (FWType.SOLNEREX_Sub):
                case (FWType.SOLNEREX_Spk):
                case (FWType.SOLNEREX_Spk_Adv):
                case (FWType.SOLNEREX_Sub_Adv):
                    {
                        dstinfo.fwInfo.lock_features.xoInConnection = LockType.FullLocked;
                        dstinfo.fwInfo.lock_features.xoOutConnection = LockType.FullLocked;
                        dstinfo.fwInfo.lock_features.mixerConnection = LockType.FullLocked;
                        dstinfo.fwInfo.lock_features.splitOutConnection = LockType.FullLocked;
                        dstinfo.fwInfo.lock_features.pinEnable = LockType.FullLocked;
                        dstinfo.fwInfo.available_standBy_auto = true;
                        dstinfo.fwInfo.available_standBy_manual = false;
                        break;
                    }
                default: break;
            }

            // Eight availableSR and ten availableFS entries are all enabled, so those arrays need
            // at least that many slots.
            for (int i = 0; i < 8; i++)
                dstinfo.fwInfo.availableSR[i] = true;
            for (int i = 0; i < 10; i++)
                dstinfo.fwInfo.availableFS[i] = true;


            // These loops run over the source lengths, so each destination pin array must be at
            // least as long. Copy is called per element into the existing destination objects.
            for (int i = 0; i < src.boardInfo.pin_amplifier.Length; i++)
            {
                dstinfo.boardInfo.pin_amplifier[i].Copy(src.boardInfo.pin_amplifier[i]);

            }
            for (int i = 0; i < src.boardInfo.pin_adc.Length; i++)
            {
                dstinfo.boardInfo.pin_adc[i].Copy(src.boardInfo.pin_adc[i]);
            }
            for (int i = 0; i < src.boardInfo.pin_dac.Length; i++)
            {
                dstinfo.boardInfo.pin_dac[i].Copy(src.boardInfo.pin_dac[i]);
            }
            for (int i = 0; i < src.boardInfo.pin_premic.Length; i++)
            {
                dstinfo.boardInfo.pin_premic[i].Copy(src.boardInfo.pin_premic[i]);
            }
            // The AUX counts are copied before InitAllocAUXVect so that the allocation sees them.
            dstinfo.boardInfo.num_aux_ad = src.boardInfo.num_aux_ad;
            dstinfo.boardInfo.num_aux_in = src.boardInfo.num_aux_in;
            dstinfo.boardInfo.num_aux_out = src.boardInfo.num_aux_out;
            
            dstinfo.boardInfo.InitAllocAUXVect();

            dstinfo.state.bStreaming = src.state.bStreaming;

            dstinfo.SetDeviceLogo();
            // Families 3 and 11 turn on bSRDante, manual standby, amplifier auto standby and
            // thermal monitoring. Because this block runs last, it overrides the false manual
            // standby set by the SOLNEREX case.
            if (dstinfo.boardInfo.BoardFamily == 3 || dstinfo.boardInfo.BoardFamily == 11)
            {
                dstinfo.fwInfo.bSRDante = true;
                dstinfo.fwInfo.available_standBy_manual = true;
                dstinfo.fwInfo.available_amplistandBy_auto = true;
                dstinfo.fwInfo.available_thermalMonitor = true;
            }

            return true;
        }
    }
}
