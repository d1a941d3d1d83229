/*
 * Finds and reads an admin settings XML file and exposes its flags, numbers and option lists
 * through one shared instance. Setup or ReloadXML calls LoadXML, which tries each drive recorded
 * in USBUnitMask, then an Admin folder under the resources path, then one beside it, and stops at
 * the first file ReadXML accepts. ReadXML copies values into the private fields and fills the
 * combo lists, which the getters, GetComboCount, GetComboItem and GetLibraryList then hand out.
 * OnDeviceChange keeps USBUnitMask in step with Windows volume arrival and removal messages and
 * runs LoadXML again when the drive set changes in a way that matters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

using XF_CoreCommon;


namespace XF_CoreShared
{
    public sealed class AdminSettingsManager
    {
        #region STRUCTURE
           #region WINDOWS CONSTANTS
           /// <summary>
           /// Windows device-change event codes passed in wParam, and the device type value that
           /// marks a logical volume in the broadcast header.
           /// </summary>
           private const Int32 DBT_DEVICEARRIVAL = 0x8000;
           private const Int32 DBT_DEVICEREMOVECOMPLETE = 0x8004;
           private const Int32 DBT_DEVTYP_VOLUME = 2;
           /// <summary>
           /// Sequential layout makes Marshal.PtrToStructure read these fields at the same offsets
           /// as the native header; the same three fields also open the volume structure, so the
           /// header can be read first to learn the type.
           /// </summary>
           [StructLayout(LayoutKind.Sequential)]
           private struct DEV_BROADCAST_HDR
           {
             internal UInt32 dbch_size;
             internal UInt32 dbch_devicetype;
             internal UInt32 dbch_reserved;
           }
           /// <summary>
           /// Volume form of the broadcast; in dbcv_unitmask bit 0 is drive A, bit 1 is B and so
           /// on, the same numbering the drive loop in LoadXML uses.
           /// </summary>
           [StructLayout(LayoutKind.Sequential)]
           private struct DEV_BROADCAST_VOLUME
           {
             internal UInt32 dbcv_size;
             internal UInt32 dbcv_devicetype;
             internal UInt32 dbcv_reserved;
             internal UInt32 dbcv_unitmask;
             internal UInt16 dbcv_flags;
           }
           #endregion WINDOWS CONSTANTS
        #endregion STRUCTURE


        private static AdminSettingsManager instance = null;
        private static readonly object padlock = new object();
        /// <summary>
        /// Created lazily under padlock so concurrent first calls build one instance; the
        /// constructor is public, so an object made directly does not share state with this one.
        /// </summary>
        public static AdminSettingsManager Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new AdminSettingsManager();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Sets the defaults that hold until a file is read: async disabled, multi-instance check,
        /// fingerprint sending and logging start true, the keep-alive interval starts at 20.
        /// USBUnitMask is left at 0, so no drive is searched until OnDeviceChange has recorded an
        /// arrival.
        /// </summary>
        public AdminSettingsManager()
        {
            isLoaded = false;
            bInfiniteSWTimeout = false;
            bInfiniteDeviceTimeout = false;
            devicelogpath = string.Empty;
            bDisableAsync = true;
            bShowDebugUI = false;
            manpswd_ok = false;
            bCheckMultiIstance = true;
            bSaveIdentIR = false;
            bCheckPercept = false;
            bModelessCodecUI = false;
            bModelessRalroLioUI = false;
            bWarningMock = false;
            bShowDeviceError = false;
            bSendFingerPrint = true;
            bMaxFreqwSR = false;
            bHighRes = false;

            bChangeOnlyID = false;
            bManAdmin_fromXML = false;
            bEnableLog = true;

            attempt_sleep_msg = 100;
            keepalive_interval = 20;
            man_id = 0;

            path = string.Empty;

            debug_dev = new DebugDevInfo();

            pcbcore_list = new List<ComboItem>();
            boardfamily_list= new List<ComboItem>();
            pcbboard_list = new List<ComboItem>();
            dsp_list = new List<ComboItem>();
            mcu_list = new List<ComboItem>();
            flash_list = new List<ComboItem>();
            clock_list = new List<ComboItem>();
            amplifier_list = new List<ComboItem>();
            dac_list = new List<ComboItem>();
            adc_list = new List<ComboItem>();
            premic_list = new List<ComboItem>();
            manufacturer_list = new List<ComboItem>();
            auxad_list = new List<ComboItem>();
            auxin_list = new List<ComboItem>();
            auxout_list = new List<ComboItem>();
            gpio_list = new List<ComboItem>();
            bt_list = new List<ComboItem>();
            selDriver = 0x00;
        }


        /// <summary>
        /// Until this runs the getters return the constructor defaults and IsLoaded is false.
        /// </summary>
        public void Setup(string resources_path)
        {
            LoadXML(resources_path);
        }



        /// <summary>
        /// Folder of the last file LoadXML tried, not only of one it loaded: after a failed search
        /// it holds the last candidate folder.
        /// </summary>
        public string FolderPath
        {
            get
            {
                return path;
            }
        }

        public bool InfiniteTimeout
        {
            get
            {
                return bInfiniteSWTimeout;
            }
        }

        public bool InfiniteDeviceTimeout
        {
            get
            {
                return bInfiniteDeviceTimeout;
            }
        }

        public string DeviceLogPath
        {
           get
           {
                return devicelogpath;
           }
        }

        public bool DisableAsync
        {
            get
            {
                return bDisableAsync;
            }
        }

        public bool ShowDebugUI
        {
            get
            {
                return bShowDebugUI;
            }
        }

        public bool IsLoaded
        {
            get
            {
                return isLoaded;
            }
        }

        public bool ShowDeviceError
        {
            get
            {
                return bShowDeviceError;
            }
        }

        /// <summary>
        /// True when an admin file is loaded or after LoadManAdmin, so clearing isLoaded through
        /// Unload does not turn it off while the password flag is set.
        /// </summary>
        public bool IsManAdminON
        {
            get
            {
                return (isLoaded || manpswd_ok);
            }
        }

        public bool IsLogEnable
        {
           get
           {
                return bEnableLog;
           }
        }

        public bool SendFingerPrint
        {
            get
            {
                return bSendFingerPrint;
            }
        }

        public bool MaxFreqwSR
        {
            get
            {
                return bMaxFreqwSR;
            }
        }

        public bool HighRes
        {
            get
            {
                return bHighRes;
            }
        }

        public int ManID
        {
            get
            {
                return man_id;
            }
        }

        public bool ChangeOnlyID
        {
            get
            {
                return bChangeOnlyID;
            }
        }

        public bool ManAdmin_fromXML
        {
            get
            {
                return bManAdmin_fromXML;
            }
        }


        public bool WarningMockVisible
        {
            get
            {
                return bWarningMock;
            }
        }




        public DebugDevInfo DebugInfo
        {
            get
            {
                return debug_dev;
            }
        }

        public bool SaveIdentIR
        {
            get
            {
                return bSaveIdentIR;
            }
        }

        public bool CheckPercept
        {
            get
            {
                return bCheckPercept;
            }
        }

        public bool ModelessCodecUI
        {
            get
            {
                return bModelessCodecUI;
            }
        }

        public bool ModelessRalroLioUI
        {
            get
            {
                return bModelessRalroLioUI;
            }
        }

        /// <summary>
        /// The stored int is cast to unsigned; in the default unchecked context a negative value
        /// from the file comes back as a large number, e.g. -1 gives 4294967295.
        /// </summary>
        public UInt32 KeepAliveInterval
        {
            get
            {
                return (UInt32)keepalive_interval;
            }
        }




        /// <summary>
        /// With bChangeID, rewrites the shared Manufacturer ID as its ID_HiWord value plus
        /// WCommon.MANID.IsADMIN; either way it sets the password flag that IsManAdminON reads,
        /// until UnloadManAdmin clears it.
        /// </summary>
        public void LoadManAdmin(bool bChangeID)
        {
            if (bChangeID)
            {
                Manufacturer man = Manufacturer.Instance;

                man.ID = man.ID_HiWord + WCommon.MANID.IsADMIN;
            }
            manpswd_ok = true;
        }


        
        /// <summary>
        /// Tries up to three places in order and stops at the first file ReadXML accepts; isLoaded
        /// is cleared first so it reflects only this search.
        /// </summary>
        private void LoadXML(string resources_path)
        {
            string driveName=string.Empty;
            isLoaded = false;

            // selDriver is reset so it stays 0 unless a drive supplies the file; OnDeviceChange
            // uses it to decide when to search again.
            selDriver = 0x00;
            if (USBUnitMask != 0)
            {
                // Bit i of the mask is drive letter 'A'+i, scanned from A upward, so the lowest
                // lettered drive with an accepted file wins. Example: mask 0x14 has bits 2 and 4,
                // giving C:/ then E:/; if only E:/ has the file, path becomes E:/ and selDriver
                // 0x10.
                for(int i=0; i < 32; i++)
                {
                    if (((USBUnitMask >> i) & 1) == 1)
                    {
                        driveName = string.Empty;
                        driveName = new String((char)('A' + i), 1) + ":/";

                        string file_admin = driveName + "RenmeRel_admin.info";
                        if (ReadXML(file_admin))
                        {
                            path = driveName;
                            selDriver = ((UInt32)1 << i);
                            isLoaded = true;
                            break;
                        }
                    }
                }
            }

            // Second choice: an Admin subfolder of resources_path; path is set before reading, so
            // it changes even when no file is found there.
            if (!isLoaded)
            {
                driveName = resources_path;
                driveName = Path.Combine(driveName,"Admin");

                path = driveName;

                string file_admin = Path.Combine(driveName, "RenmeRel_admin.info");
                isLoaded = ReadXML(file_admin);
            }

            // Last choice: an Admin folder next to resources_path, under its parent directory.
            if (!isLoaded)
            {
                driveName = resources_path;
                var parent = Directory.GetParent(driveName);

                if (parent.Exists)
                {
                    driveName = parent.FullName;
                    driveName = Path.Combine(driveName, "Admin");

                    path = driveName;

                    string file_admin = Path.Combine(driveName, "RenmeRel_admin.info");
                    isLoaded = ReadXML(file_admin);
                }
            }
        }

        /// <summary>
        /// Returns true only when the file exists, the expected root and key element are present,
        /// the key's val attribute equals WCommon.CommonDef.XMLADMIN_KEY, and every section down to
        /// Manufacturer is found. Sections are read in nesting order and fields are assigned as
        /// each is reached, so a file lacking a later section still changes the earlier fields
        /// while returning false.
        /// </summary>
        private bool ReadXML(string admin_file)
        {
            bool flag = false;


            if (File.Exists(admin_file))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver set, the loader does not fetch external DTDs or entities named
                // in the file.
                doc.XmlResolver = null;
                doc.Load(admin_file);

                // An XPath that starts with / is evaluated from the document root, so these
                // lookups do not depend on the context node; the root element must carry exactly
                // this name.
                XmlNode node = doc.DocumentElement.SelectSingleNode("/RenmeRelAdmin");
                if (node != null)
                {
                    node = doc.DocumentElement.SelectSingleNode("/RenmeRelAdmin/MyKey");
                    if (node != null)
                    {
                        string val = null;

                        if (node.Attributes["val"] != null)
                        {
                            val = node.Attributes["val"].InnerText;
                        }

                        if (val==WCommon.CommonDef.XMLADMIN_KEY)
                        {
                            node = doc.DocumentElement.SelectSingleNode("/RenmeRelAdmin/AdminFlag");
                            if (node != null)
                            {
                                // Each read passes the field's current value as the third
                                // argument, so the constructor default, or a value left by an
                                // earlier load, is what the helper receives as its fallback.
                                bCheckMultiIstance = XMLUtility.GetXMLBool(node, "CheckMultiIstance", bCheckMultiIstance) == true ? true : false;
                                bSaveIdentIR = XMLUtility.GetXMLBool(node, "SaveIdentIR", bSaveIdentIR) == true ? true : false;
                                bCheckPercept = XMLUtility.GetXMLBool(node, "CheckPercept", bCheckPercept) == true ? true : false;
                                bSendFingerPrint = XMLUtility.GetXMLBool(node, "SendFingerPrint", bSendFingerPrint) == true ? true : false;

                                bEnableLog = XMLUtility.GetXMLBool(node, "CreateLog", bEnableLog) == true ? true : false;

                                bModelessCodecUI = XMLUtility.GetXMLBool(node, "ModelessCodecUI", bModelessCodecUI) == true ? true : false;
                                bModelessRalroLioUI = XMLUtility.GetXMLBool(node, "ModelessPerceptUI", bModelessRalroLioUI) == true ? true : false;

                                // The two integer settings follow the same fallback pattern as the
                                // flags.
                                attempt_sleep_msg = XMLUtility.GetXMLInt(node, "AttemptSleepMsg", attempt_sleep_msg);
                                keepalive_interval = XMLUtility.GetXMLInt(node, "KeepAliveInterval", keepalive_interval);

                                bMaxFreqwSR = XMLUtility.GetXMLBool(node, "MaxFreqwSR", bMaxFreqwSR) == true ? true : false;
                                bHighRes = XMLUtility.GetXMLBool(node, "HighRes", bHighRes) == true ? true : false;

                                node = doc.DocumentElement.SelectSingleNode("/RenmeRelAdmin/DebugFlag");
                                if (node != null)
                                {
                                    bInfiniteSWTimeout = XMLUtility.GetXMLBool(node, "InfiniteTimeout", bInfiniteSWTimeout) == true ? true : false;
                                    bInfiniteDeviceTimeout = XMLUtility.GetXMLBool(node, "InfiniteDevTimeout", bInfiniteDeviceTimeout) == true ? true : false;
                                    bDisableAsync = XMLUtility.GetXMLBool(node, "DisableAsync", bDisableAsync) == true ? true : false;
                                    bShowDebugUI = XMLUtility.GetXMLBool(node, "ShowDebugUI", bShowDebugUI) == true ? true : false;

                                    XMLUtility.GetXMLStr(node, "DeviceLogPath", ref devicelogpath);

                                    node = doc.DocumentElement.SelectSingleNode("/RenmeRelAdmin/GraphFlag");
                                    if (node != null)
                                    {
                                        bWarningMock = XMLUtility.GetXMLBool(node, "ShowWarningMock", bWarningMock) == true ? true : false;
                                        bShowDeviceError = XMLUtility.GetXMLBool(node, "ShowWarningOnDeviceError", bShowDeviceError) == true ? true : false;

                                        node = doc.DocumentElement.SelectSingleNode("/RenmeRelAdmin/DeviceDebugVar");
                                        if (node != null)
                                        {
                                            debug_dev.bEnable = XMLUtility.GetXMLBool(node, "Enable", debug_dev.bEnable) == true ? true : false;
                                            debug_dev.type1 = XMLUtility.GetXMLDebugDevType(node, "Type1", debug_dev.type1);
                                            debug_dev.type2 = XMLUtility.GetXMLDebugDevType(node, "Type2", debug_dev.type2);

                                            node = doc.DocumentElement.SelectSingleNode("/RenmeRelAdmin/Manufacturer");
                                            if (node != null)
                                            {
                                                // Unlike the other reads, ID passes 0 rather than
                                                // the current man_id as its fallback.
                                                man_id = XMLUtility.GetXMLInt(node, "ID", 0);
                                                bChangeOnlyID = XMLUtility.GetXMLBool(node, "ChangeOnlyID", bChangeOnlyID) == true ? true : false;
                                                bManAdmin_fromXML = XMLUtility.GetXMLBool(node, "ManAdmin", bManAdmin_fromXML) == true ? true : false;

                                                // The option lists are filled only after every
                                                // section up to Manufacturer has been found.
                                                XMLUtility.ReadComboItemList(doc, "/RenmeRelAdmin/PCBCore", pcbcore_list);
                                                XMLUtility.ReadComboItemList(doc, "/RenmeRelAdmin/BoardFamily", boardfamily_list);
                                                XMLUtility.ReadComboItemList(doc, "/RenmeRelAdmin/PCBBoard", pcbboard_list);
                                                XMLUtility.ReadComboItemList(doc, "/RenmeRelAdmin/DSPModel", dsp_list);
                                                XMLUtility.ReadComboItemList(doc, "/RenmeRelAdmin/MCUModel", mcu_list);
                                                XMLUtility.ReadComboItemList(doc, "/RenmeRelAdmin/FlashModel", flash_list);
                                                XMLUtility.ReadComboItemList(doc, "/RenmeRelAdmin/ClockAudio", clock_list);
                                                XMLUtility.ReadComboItemList(doc, "/RenmeRelAdmin/BluetoothModel", bt_list);
                                                XMLUtility.ReadComboItemList(doc, "/RenmeRelAdmin/PinAuxAD", auxad_list);
                                                XMLUtility.ReadComboItemList(doc, "/RenmeRelAdmin/PinAuxIN", auxin_list);
                                                XMLUtility.ReadComboItemList(doc, "/RenmeRelAdmin/PinAuxOUT", auxout_list);
                                                XMLUtility.ReadComboItemList(doc, "/RenmeRelAdmin/PinGPIO", gpio_list);

                                                // The manufacturer list is built from
                                                // ManufacturerList.Instance, not from the file.
                                                LoadManufacturerList();

                                                flag = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            return flag;
        }

        /// <summary>
        /// Rebuilds the list from scratch: a '---' entry with tag 0, then one entry per known
        /// manufacturer (description as label, ID as tag), then 'NOT DEF' with tag 0xFFFF. With
        /// three manufacturers it holds five items, the real ones at indices 1 to 3; if the shared
        /// list is null only the first entry remains.
        /// </summary>
        private void LoadManufacturerList()
        {
           ComboItem ci;

           manufacturer_list.Clear();
           ci = new ComboItem();
           ci.label = "---";
           ci.tag = 0;

           manufacturer_list.Add(ci);

           ManufacturerList list = ManufacturerList.Instance;
           if (list == null) { return; }

            foreach (Manufacturer item in list.list)
            {
                ci = new ComboItem();

                ci.label = item.description;
                ci.tag = item.ID;

                manufacturer_list.Add(ci);
            }

            ci = new ComboItem();
            ci.label = "NOT DEF";
            ci.tag = 0xFFFF;
            manufacturer_list.Add(ci);
        }


        /// <summary>
        /// Maps a combo kind to its backing list and returns that list object itself, not a copy,
        /// so a caller that changes it changes the manager's data; a kind with no case returns
        /// null.
        /// </summary>
        private List<ComboItem> GetpComboList(AdminCombo combo)
        {
            List < ComboItem > combolist = null;

            switch(combo)
            {
                case AdminCombo.PCBCore:
                {
                    combolist = pcbcore_list;
                    break;
                }
                case AdminCombo.PCBBoard:
                {
                    combolist = pcbboard_list;
                    break;
                }
                case AdminCombo.DSPModel:
                {
                    combolist = dsp_list;
                    break;
                }
                case AdminCombo.MCUModel:
                {
                    combolist = mcu_list;
                    break;
                }
                case AdminCombo.FLASHModel:
                {
                    combolist = flash_list;
                    break;
                }
                case AdminCombo.Clock:
                {
                    combolist = clock_list;
                    break;
                }
                case AdminCombo.BTModel:
                {
                    combolist = bt_list;
                    break;
                }
                case AdminCombo.Amplifier:
                {
                    combolist = amplifier_list;
                    break;
                }
                case AdminCombo.ADC:
                {
                    combolist = adc_list;
                    break;
                }
                case AdminCombo.DAC:
                {
                    combolist = dac_list;
                    break;
                }
                case AdminCombo.PREMIC:
                {
                    combolist = premic_list;
                    break;
                }
                case AdminCombo.Manufacturer:
                {
                    combolist = manufacturer_list;
                    break;
                }
                case AdminCombo.AUXAD:
                {
                    combolist = auxad_list;
                    break;
                }
                case AdminCombo.AUXIN:
                {
                    combolist = auxin_list;
                    break;
                }
                case AdminCombo.AUXOUT:
                {
                    combolist = auxout_list;
                    break;
                }
                case AdminCombo.GPIO:
                {
                    combolist = gpio_list;
                    break;
                }
                case AdminCombo.BoardFamily:
                {
                    combolist = boardfamily_list;
                    break;
                }
            }

            return combolist;   
        }


        /// <summary>
        /// Returns 0 for a combo kind that has no list.
        /// </summary>
        public int GetComboCount(AdminCombo combo)
        {
            List<ComboItem> list = GetpComboList(combo);
            if (list == null) { return 0; }
            return list.Count;
        }


        /// <summary>
        /// With bUseDefault, marks settings as loaded without reading anything, so the current
        /// field values (constructor defaults or an earlier file) count as the loaded set.
        /// Otherwise it searches again, and if the file set ChangeOnlyID, IsLoaded is cleared right
        /// away while the values read stay in the fields.
        /// </summary>
        public void ReloadXML(string resources_path, bool bUseDefault = false)
        {
            if (bUseDefault == true)
            {
                isLoaded = true;
                return;
            }
            LoadXML(resources_path);
            if (bChangeOnlyID == true)
            {
                Unload();
            }
        }

        /// <summary>
        /// Clears only IsLoaded; fields and lists keep the values already read.
        /// </summary>
        public void Unload()
        {
            isLoaded = false;
        }

        public void UnloadManAdmin()
        {
            manpswd_ok = false;
        }

        /// <summary>
        /// Returns the live list for four library kinds and null for any other.
        /// </summary>
        public List<ComboItem> GetLibraryList(LibElem type)
        {
            switch (type)
            {
                case LibElem.Ampl: { return amplifier_list; }
                case LibElem.ADC: { return adc_list; }
                case LibElem.PREMIC: { return premic_list; }
                case LibElem.DAC: { return dac_list; }
            }
            return null;
        }


        /// <summary>
        /// Leaves label and tag untouched when the kind has no list, the list is empty or idx lies
        /// outside 0..Count-1, so callers should preset them; e.g. with five items, idx 5 changes
        /// nothing.
        /// </summary>
        public void GetComboItem(AdminCombo combo, int idx, ref string label, ref int tag)
        {
            List<ComboItem> list = GetpComboList(combo);
            if (list==null) { return; }
            if (list.Count == 0) { return; }
            if (idx < 0) { return; }
            if (idx >= list.Count) { return; }

            label = list[idx].label;
            tag = list[idx].tag;
        }


        /// <summary>
        /// Handles a Windows device-change message: volume arrivals set their drive bits in
        /// USBUnitMask, completed removals clear them, and the admin search runs again only when
        /// the mask changed.
        /// </summary>
        public void OnDeviceChange(IntPtr wParam, IntPtr lParam, string resources_path)
        {
            UInt32 old_s;          

            old_s = USBUnitMask;
            switch ((int)wParam)
            {
                case DBT_DEVICEARRIVAL:
                {
                    DEV_BROADCAST_HDR HDR;

                    // The header is read first because the layout behind lParam depends on
                    // dbch_devicetype; only a volume type is read again as the larger volume
                    // structure.
                    HDR = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(lParam, typeof(DEV_BROADCAST_HDR));

                    if (HDR.dbch_devicetype == DBT_DEVTYP_VOLUME)
                    {
                        DEV_BROADCAST_VOLUME extdev;

                        extdev = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(lParam, typeof(DEV_BROADCAST_VOLUME));

                        // Only flag values 0 and 1 update the mask; volumes with any other flags
                        // value are ignored.
                        if( (extdev.dbcv_flags==0) || (extdev.dbcv_flags==1) )
                        {
                            // Example: an arrival with unitmask 0x08 on mask 0x10 gives 0x18,
                            // drives D and E.
                            USBUnitMask |= extdev.dbcv_unitmask;
                        }
                    }
                                        
                    break;
                }

                case DBT_DEVICEREMOVECOMPLETE:
                {
                    DEV_BROADCAST_HDR HDR;

                    HDR = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(lParam, typeof(DEV_BROADCAST_HDR));

                    if (HDR.dbch_devicetype == DBT_DEVTYP_VOLUME)
                    {
                        DEV_BROADCAST_VOLUME extdev;

                        extdev = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(lParam, typeof(DEV_BROADCAST_VOLUME));

                        if( (extdev.dbcv_flags==0) || (extdev.dbcv_flags==1) )
                        {
                            // Clears only the removed drive bits, e.g. mask 0x18 with 0x08 removed
                            // leaves 0x10.
                            USBUnitMask &=~extdev.dbcv_unitmask;
                        }
                    }
                    break;
                }
            }

            // When the file came from a drive, a new search runs only if that drive's bit is gone:
            // with selDriver 0x10, adding D leaves selDriver & mask nonzero and nothing reloads,
            // while removing E gives 0 and calls LoadXML. With selDriver 0 any mask change
            // triggers a search, so a newly inserted drive with a file takes over from the local
            // folder.
            if (old_s != USBUnitMask)
            {
                if (selDriver != 0x00)
                {
                    if ((selDriver & USBUnitMask) == 0x00)
                    {
                        LoadXML(resources_path);
                    }
                }
                else
                {
                    LoadXML(resources_path);
                }
            }
        }



        #region MEMBERS ADMIN SETTINGS
        private bool bInfiniteSWTimeout;       
        private bool bInfiniteDeviceTimeout;
        private string devicelogpath;
        private bool bDisableAsync;
        private bool bShowDebugUI;

        /// <summary>
        /// isLoaded follows the last search, ReloadXML or Unload; manpswd_ok is set only by
        /// LoadManAdmin and cleared only by UnloadManAdmin.
        /// </summary>
        private bool isLoaded;
        private bool manpswd_ok;

        private bool bCheckMultiIstance;
        private bool bSaveIdentIR;
        private bool bCheckPercept;
        private bool bModelessCodecUI;
        private bool bModelessRalroLioUI;

        private bool bWarningMock;
        private bool bShowDeviceError;
        private bool bSendFingerPrint;
        private bool bMaxFreqwSR;
        private bool bHighRes;

        
        private bool bChangeOnlyID;
        private bool bManAdmin_fromXML;
        private bool bEnableLog;

        private int attempt_sleep_msg;
        private int keepalive_interval;
        private int man_id;

        private string path;

        private DebugDevInfo debug_dev;

        /// <summary>
        /// USBUnitMask holds drive bits (bit i is letter 'A'+i) kept by OnDeviceChange; selDriver
        /// holds the single bit of the drive the file came from, or 0 when it came from a folder or
        /// nothing loaded.
        /// </summary>
        private UInt32 USBUnitMask;
        private UInt32 selDriver;

        /// <summary>
        /// These lists are assigned only in the constructor and afterwards just refilled, so
        /// references handed out by the getters stay the same objects across reloads.
        /// </summary>
        private List<ComboItem> pcbcore_list;
        private List<ComboItem> boardfamily_list;
        private List<ComboItem> pcbboard_list;
        private List<ComboItem> dsp_list;
        private List<ComboItem> mcu_list;
        private List<ComboItem> flash_list;
        private List<ComboItem> clock_list;
        private List<ComboItem> amplifier_list;
        private List<ComboItem> dac_list;
        private List<ComboItem> adc_list;
        private List<ComboItem> premic_list;
        private List<ComboItem> manufacturer_list;
        private List<ComboItem> auxad_list;
        private List<ComboItem> auxin_list;
        private List<ComboItem> auxout_list;
        private List<ComboItem> gpio_list;
        private List<ComboItem> bt_list;
        #endregion MEMBERS ADMIN SETTINGS
    }
}
