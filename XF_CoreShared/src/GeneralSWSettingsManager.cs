/*
 * Holds the application's settings in one process-wide object and keeps each value in step with a
 * settings.xml file. Create builds the single instance under a lock, and Instance returns it. The
 * constructor first sets built-in defaults and derives three folder paths from the given base path
 * and SW_APPDATA. It then overlays values from the file through ReadXML. If the file is missing,
 * ReadXML creates an empty one and SetDefault pushes every value through its property setter. Each
 * setter writes its one value back by reloading and saving the file, and CustomizeDefault can then
 * adjust first-run values and create the folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xamarin.Forms;
using XF_CoreCommon;
using XF_CoreShared;
using System.Xml;

namespace XF_CoreShared
{
    /// <summary>
    /// Sealed, with a private static instance handed out by Instance. The constructor is public,
    /// though, so code that calls it directly gets a second object that reads and writes the same
    /// settings.xml.
    /// </summary>
    public sealed class GeneralSWSettingsManager
    {
        /// <summary>
        /// Stays null until Create runs, so Instance returns null before that call.
        /// </summary>
        static GeneralSWSettingsManager instance = null;
        /// <summary>
        /// Guards only reading and creating the instance. Property setters and file writes run
        /// without this lock.
        /// </summary>
        static readonly object padlock = new object();
        /// <summary>
        /// Static, so one value is shared by every instance and read by the constructor when it
        /// builds the folder paths.
        /// </summary>
        static string sw_appdata = null;
        bool bAutoDiscovery_atLoad;
        bool bAutoSaveFinalize;
        bool bAutoSaveRecovery;
        bool bAutoSync;
        bool bHelp;
        bool bLockIP;
        bool bAutomaticScan;
        /// <summary>
        /// Kept as plain ints and written as decimal text. Neither the setters nor ReadXML check
        /// their range.
        /// </summary>
        int multisel;
        int lang;
        int um_temp;
        int um_dist;
        int rta_size;
        double rta_show;
        double rta_hide;
        bool rta_enable;
        int zone_remove_type;
        /// <summary>
        /// Each of these is expected to hold four bytes. WriteSettings reads indexes 0 to 3 when it
        /// formats a byte array, and ReadXML fills them in place by index.
        /// </summary>
        byte[] ipadapter;
        byte[] iprange_start;
        byte[] iprange_stop;
        string netAdapter;
        string speakerPresetPath;
        string autoSavePath;
        string testworkinPath;

        string operatorName;
        string testLocation;
        string modelUnderTest;
        bool createLocalReport;
        bool setReadytoshipState;
        string rma_teamswNote;
        int rma_teamswState;
        string rma_teamhwNote;
        int rma_teamhwState;
        bool rma_teamhwRelease;
        bool rma_teamhwSwitchtoTarget;

        int perpcet_predelay;
        double percept_gainmax;
        double percept_freqmin;
        double percept_freqmax;
        bool percept_autocalc;
        bool percept_autostart;
        bool solnerex_alldhcp;
        bool solnerex_seqstandby;
        int solnerex_firststandbywait;
        int solnerex_nextstandbywaits;
        string asio_name;
        int asio_iolat;
        bool asio_scheduleinthread;

        /// <summary>
        /// Full path of settings.xml, fixed in the constructor. Every read and write in this class
        /// goes through this one file.
        /// </summary>
        string settings_file;
        /// <summary>
        /// These three flags turn true only in SetDefault, which runs only when settings.xml did
        /// not exist and could be created. CustomizeDefault changes its per-manufacturer default
        /// only while its flag is true.
        /// </summary>
        bool bLockIP_IsInitializedNow;
        bool bAutoDiscovery_IsInitializedNow;
        bool bRTAEnable_IsInitializedNow;
        /// <summary>
        /// When true, WriteSettings and WriterPinColor return without touching the file.
        /// WriterXoSettings does not check it, so the crossover setters still write.
        /// </summary>
        public bool bSuppressXMLWrite;
        /// <summary>
        /// In this code it is only read by CreateLogVal, as bit 7.
        /// </summary>
        public bool bAutosaveIsNecessary;
        /// <summary>
        /// Three states: null, false and true. CreateLogVal sets bit 8 only for true, so null and
        /// false both give 0.
        /// </summary>
        public bool? bAutosaveIsNecessary_inpause;

        /// <summary>
        /// Current crossover settings per band. Their setters persist them under elements named
        /// DefaultFullRange, DefaultWoofer and so on.
        /// </summary>
        XOVERBandParams zonexo_fullrange;
        XOVERBandParams zonexo_woofer;
        XOVERBandParams zonexo_midrange;
        XOVERBandParams zonexo_tweeter;
        XOVERBandParams zonexo_subwoofer;
        XOVERBandParams zonexo_shaker;
        /// <summary>
        /// Fixed defaults built in the constructor. They have no setters and are never written to
        /// the file, so they always hold the constructor values.
        /// </summary>
        XOVERBandParams zonexo_default_fullrange;
        XOVERBandParams zonexo_default_woofer;
        XOVERBandParams zonexo_default_midrange;
        XOVERBandParams zonexo_default_tweeter;
        XOVERBandParams zonexo_default_subwoofer;
        XOVERBandParams zonexo_default_shaker;

        /// <summary>
        /// Takes the lock on every read. It returns null until Create has been called.
        /// </summary>
        public static GeneralSWSettingsManager Instance
        {
            get
            {
                lock (padlock)
                {
                    return instance;
                }
            }
        }
        /// <summary>
        /// Only the first call builds the object. Later calls do nothing, even with a different
        /// path. The constructor, including its file reads and writes, runs while the lock is held.
        /// </summary>
        public static void Create(string path)
        {
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new GeneralSWSettingsManager(path);
                }
            }
        }
        /// <summary>
        /// Subfolder under the base path. Set it before Create, because the constructor reads it
        /// once to build the folder paths. A null or empty value is replaced with SOLNEREX/Updater.
        /// </summary>
        public static string SW_APPDATA
        {
            get
            {
                return sw_appdata;
            }
            set
            {
                sw_appdata = value;
            }
        }
        /// <summary>
        /// Order matters here. Every field gets its default before ReadXML runs, because ReadXML
        /// passes the current field value as the fallback for each lookup. If a default is moved
        /// after ReadXML, it overwrites the stored value.
        /// </summary>
        public GeneralSWSettingsManager(string path)
        {
            // The settings file sits in LogManager's AppDataFolder, not under the path argument.
            // LogManager.Instance must therefore be usable before Create is called.
            settings_file = System.IO.Path.Combine( LogManager.Instance.AppDataFolder, "settings.xml");
            // Replacing the value writes the static property, so later readers of SW_APPDATA also
            // see the default subfolder.
            if(SW_APPDATA == null || SW_APPDATA == string.Empty)
            {
                SW_APPDATA = "SOLNEREX/Updater";
            }
            bHelp = true;
            bAutoDiscovery_atLoad = true;
            bAutomaticScan = false;
            bAutoSync = true;
            bLockIP = false;
            bAutoSaveFinalize = false;
            bAutoSaveRecovery = true;

            // With path "C:/Data" and the default subfolder, this gives
            // "C:/Data/SOLNEREX/Updater/AutoSaves".
            autoSavePath = path + "/" + SW_APPDATA +"/AutoSaves";
            speakerPresetPath = path + "/" + SW_APPDATA + "/SpeakerPresetLib";

            // The test report folder is built the same way, for example
            // "C:/Data/SOLNEREX/Updater/TestReport".
            testworkinPath = path + "/" + SW_APPDATA + "/TestReport";

            modelUnderTest = String.Empty;
            // These placeholders are replaced by ReadXML only when GetXMLStr reports a positive
            // result for the stored text.
            operatorName = "Insert Name";
            testLocation = "Insert Location";

            rma_teamswNote = "";
            // The RMA states are kept and persisted as plain ints. Nothing here maps them to
            // names.
            rma_teamswState = 14;
            rma_teamhwNote  = "";
            rma_teamhwState = 15;
            rma_teamhwRelease = true;
            rma_teamhwSwitchtoTarget = false;

            createLocalReport = true;
            setReadytoshipState = false;
            // Stored as the int value of the enum and written as that number. The UMTemp and
            // UMDist properties expose the int, not the enum.
            um_temp = (int)UMTEMP.C;
            um_dist = (int)UMDIST.M;
            rta_size = 1;
            rta_show = 2.0;
            rta_hide = 1.0;
            rta_enable = true;
            zone_remove_type = (int)ZoneRemoveTypeEnum.DontDoAnything;
            lang = 0;
            iprange_start = new byte[4] { 192, 168, 1, 150 };
            iprange_stop = new byte[4];
            ipadapter = new byte[4];
            netAdapter = String.Empty;
            multisel = 0;

            // Each band's defaults set a shape, two frequencies and two slopes. Subwoofer uses 80
            // and 150, and shaker uses 50 and 80 with 48 dB/oct slopes instead of 24.
            zonexo_default_fullrange = new XOVERBandParams();
            zonexo_default_fullrange.shape = WCommon.FilterShape.AP;
            zonexo_default_fullrange.freq1 = 500.0;
            zonexo_default_fullrange.freq2 = 5000.0;
            zonexo_default_fullrange.slope1 = FilterSlope._24dBoct;
            zonexo_default_fullrange.slope2 = FilterSlope._24dBoct;

            zonexo_default_woofer = new XOVERBandParams();
            zonexo_default_woofer.shape = WCommon.FilterShape.LP;
            zonexo_default_woofer.freq1 = 500.0;
            zonexo_default_woofer.freq2 = 5000.0;
            zonexo_default_woofer.slope1 = FilterSlope._24dBoct;
            zonexo_default_woofer.slope2 = FilterSlope._24dBoct;

            zonexo_default_midrange = new XOVERBandParams();
            zonexo_default_midrange.shape = WCommon.FilterShape.BP;
            zonexo_default_midrange.freq1 = 500.0;
            zonexo_default_midrange.freq2 = 5000.0;
            zonexo_default_midrange.slope1 = FilterSlope._24dBoct;
            zonexo_default_midrange.slope2 = FilterSlope._24dBoct;

            zonexo_default_tweeter = new XOVERBandParams();
            zonexo_default_tweeter.shape = WCommon.FilterShape.HP;
            zonexo_default_tweeter.freq1 = 5000.0;
            zonexo_default_tweeter.freq2 = 20000.0;
            zonexo_default_tweeter.slope1 = FilterSlope._24dBoct;
            zonexo_default_tweeter.slope2 = FilterSlope._24dBoct;

            zonexo_default_subwoofer = new XOVERBandParams();
            zonexo_default_subwoofer.shape = WCommon.FilterShape.LP;
            zonexo_default_subwoofer.freq1 = 80.0;
            zonexo_default_subwoofer.freq2 = 150.0;
            zonexo_default_subwoofer.slope1 = FilterSlope._24dBoct;
            zonexo_default_subwoofer.slope2 = FilterSlope._24dBoct;

            zonexo_default_shaker = new XOVERBandParams();
            zonexo_default_shaker.shape = WCommon.FilterShape.HP;
            zonexo_default_shaker.freq1 = 50.0;
            zonexo_default_shaker.freq2 = 80.0;
            zonexo_default_shaker.slope1 = FilterSlope._48dBoct;
            zonexo_default_shaker.slope2 = FilterSlope._48dBoct;

            // Each working band starts as a copy of its default through CopyFromDefaultXo. ReadXML
            // then overlays stored values, or writes the band out when its element is missing.
            zonexo_fullrange = new XOVERBandParams();
            zonexo_fullrange.CopyFromDefaultXo(zonexo_default_fullrange);

            zonexo_woofer = new XOVERBandParams();
            zonexo_woofer.CopyFromDefaultXo(zonexo_default_woofer);

            zonexo_midrange = new XOVERBandParams();
            zonexo_midrange.CopyFromDefaultXo(zonexo_default_midrange);

            zonexo_tweeter = new XOVERBandParams();
            zonexo_tweeter.CopyFromDefaultXo(zonexo_default_tweeter);

            zonexo_subwoofer = new XOVERBandParams();
            zonexo_subwoofer.CopyFromDefaultXo(zonexo_default_subwoofer);

            zonexo_shaker = new XOVERBandParams();
            zonexo_shaker.CopyFromDefaultXo(zonexo_default_shaker);


            // Six entries, one per PinObjStatus value used here, each with two colors.
            // GetPinColors and UpdatePinColor look entries up by ID. ReadXML overrides them from
            // PinColorsN elements or calls RestoreDefault.
            PinColorList = new List<PinColorInfo>();
            PinColorInfo pin = new PinColorInfo(PinObjStatus.Normal, "Default", Color.FromRgb(255, 240, 0), Color.FromRgb(213, 151, 0));
            PinColorList.Add(pin);
            pin = new PinColorInfo(PinObjStatus.Disabled, "Disabled", Color.FromRgb(112, 112, 112), Color.FromRgb(96, 96, 96));
            PinColorList.Add(pin);
            pin = new PinColorInfo(PinObjStatus.Mute, "Mute", Color.FromRgb(232, 110, 110), Color.FromRgb(189, 99, 99));
            PinColorList.Add(pin);
            pin = new PinColorInfo(PinObjStatus.Digital, "Digital", Color.FromRgb(0, 163, 5), Color.FromRgb(0, 107, 0));
            PinColorList.Add(pin);
            pin = new PinColorInfo(PinObjStatus.Dante, "Dante", Color.FromRgb(255, 255, 255), Color.FromRgb(186, 186, 186));
            PinColorList.Add(pin);
            pin = new PinColorInfo(PinObjStatus.Bluetooth, "Bluetooth", Color.FromRgb(0, 227, 229), Color.FromRgb(0, 163, 229));
            PinColorList.Add(pin);

            // Start false. Only SetDefault, reached on first run, sets them to true.
            bLockIP_IsInitializedNow = false;
            bAutoDiscovery_IsInitializedNow = false;
            bRTAEnable_IsInitializedNow = false;
            bAutosaveIsNecessary = false;
            bAutosaveIsNecessary_inpause = null;

            // Percept defaults: pre-delay 5, gain max 20, and a frequency range of 30 to 18000.
            // The ASIO latency starts at -1, and ReadXML keeps it when no value is stored.
            perpcet_predelay = 5;
            percept_gainmax = 20;
            percept_freqmin = 30;
            percept_freqmax = 18000;
            percept_autocalc = false;
            percept_autostart = false;
            asio_name = string.Empty;
            asio_iolat = -1;
            asio_scheduleinthread = false;

            solnerex_alldhcp = true;
            solnerex_seqstandby = true;
            solnerex_firststandbywait = 10;
            solnerex_nextstandbywaits = 3;

            // Must stay last so that every fallback it uses is a default set above. Its return
            // value is not used, so a file without the renleRelSettings root silently leaves all
            // defaults in place.
            ReadXML(settings_file);

        }
        /// <summary>
        /// Call after Create. Each branch changes a value only when its flag shows this is the
        /// first run. LockIP goes through its property and is written to the file. The
        /// auto-discovery and RTA values are assigned to their fields, so they are not written to
        /// settings.xml.
        /// </summary>
        public void CustomizeDefault(int manID)
        {
            if (manID == WCommon.MANID.NORBERIA)
            {
                if (bLockIP_IsInitializedNow == true)
                {
                    LockIP = true;
                }
            }
            else if (manID == WCommon.MANID.DEMO)
            {
                if (bAutoDiscovery_IsInitializedNow == true)
                {
                    bAutoDiscovery_atLoad = false;
                }
            }
            else if (manID == WCommon.MANID.SOLNEREX)
            {
                if (bRTAEnable_IsInitializedNow == true)
                {
                    rta_enable = false;
                }
            }
            // The three folder creations ignore every failure. A path that could not be created
            // stays missing, and code using SpeakerPresetPath, AutoSavePath or TestWorkingDir must
            // cope with that.
            if (!System.IO.Directory.Exists(SpeakerPresetPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(SpeakerPresetPath);
                }
                catch
                {
                }
            }
            if (!System.IO.Directory.Exists(AutoSavePath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(AutoSavePath);
                }
                catch
                {
                }
            }
            if (!System.IO.Directory.Exists(TestWorkingDir))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(TestWorkingDir);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Every writable property below follows this pattern: store the field, then call
        /// WriteSettings with a section element and an attribute name. The file therefore changes
        /// on each set. Bools are written as "T" or "F".
        /// </summary>
        public bool AutoDiscovery_atLoad { 
            get { return bAutoDiscovery_atLoad; }
            set { 
                bAutoDiscovery_atLoad = value;
                WriteSettings("LoadSave", "AutoDiscovery", bAutoDiscovery_atLoad);
            }
        }
        public bool AutoSaveFinalize
        {
            get { return bAutoSaveFinalize; }
            set {
                bAutoSaveFinalize = value;
                WriteSettings("LoadSave", "AutoSaveFinalize", bAutoSaveFinalize);
            }
        }
        public bool AutoSaveRecovery
        {
            get { return bAutoSaveRecovery; }
            set
            {
                bAutoSaveRecovery = value;
                WriteSettings("LoadSave", "AutoSaveRecovery", bAutoSaveRecovery);
            }
        }
        /// <summary>
        /// The setter stores and writes any string. ReadXML only accepts a stored AutoSavePath that
        /// passes Utility.IsValidPath, so an invalid saved path falls back to the constructor value
        /// on the next load.
        /// </summary>
        public string AutoSavePath
        {
            get { return autoSavePath; }
            set
            {
                autoSavePath = value;
                WriteSettings("LoadSave", "AutoSavePath", autoSavePath);
            }
        }
        /// <summary>
        /// Persisted as the WorkingDir attribute of the Test element. On load it is accepted only
        /// if Utility.IsValidPath approves it.
        /// </summary>
        public string TestWorkingDir
        {
            get { return testworkinPath; }
            set
            {
                testworkinPath = value;
                WriteSettings("Test", "WorkingDir", testworkinPath);
            }
        }
        /// <summary>
        /// ReadXML reads Model straight into the field by ref. Whatever GetXMLStr does with that
        /// ref decides the value after a load.
        /// </summary>
        public string ModelUnderTest
        {
            get { return modelUnderTest; }
            set
            {
                modelUnderTest = value;
                WriteSettings("Test", "Model", modelUnderTest);
            }
        }
        /// <summary>
        /// On load, a stored OperatorName replaces the placeholder only when GetXMLStr returns a
        /// positive count.
        /// </summary>
        public string OperatorName
        {
            get { return operatorName; }
            set
            {
                operatorName = value;
                WriteSettings("Test", "OperatorName", operatorName);
            }
        }
        public string TestLocation
        {
            get { return testLocation; }
            set
            {
                testLocation = value;
                WriteSettings("Test", "TestLocation", testLocation);
            }
        }
        public bool CreateLocalTestReport
        {
            get { return createLocalReport; }
            set
            {
                createLocalReport = value;
                WriteSettings("Test", "CreateLocalTestReport", createLocalReport);
            }
        }
        public bool SetReadyToShipState
        {
            get { return setReadytoshipState; }
            set
            {
                setReadytoshipState = value;
                WriteSettings("Test", "SetReadyToShipState", setReadytoshipState);
            }
        }

        /// <summary>
        /// Read back only when GetXMLStr returns a positive count. Otherwise the note keeps its
        /// empty default.
        /// </summary>
        public string RMA_TeamSW_Note
        {
            get { return rma_teamswNote; }
            set
            {
                rma_teamswNote = value;
                WriteSettings("RMA", "TeamSW_Note", rma_teamswNote);
            }
        }
        /// <summary>
        /// Written as decimal text under RMA/TeamSW_State and read back with GetXMLInt, keeping the
        /// current value as fallback.
        /// </summary>
        public int RMA_TeamSW_State
        {
            get { return rma_teamswState; }
            set
            {
                rma_teamswState = value;
                WriteSettings("RMA", "TeamSW_State", rma_teamswState);
            }
        }
        public string RMA_TeamHW_Note
        {
            get { return rma_teamhwNote; }
            set
            {
                rma_teamhwNote = value;
                WriteSettings("RMA", "TeamHW_Note", rma_teamhwNote);
            }
        }
        public int RMA_TeamHW_State
        {
            get { return rma_teamhwState; }
            set
            {
                rma_teamhwState = value;
                WriteSettings("RMA", "TeamHW_State", rma_teamhwState);
            }
        }
        public bool RMA_TeamHW_Release
        {
            get { return rma_teamhwRelease; }
            set
            {
                rma_teamhwRelease = value;
                WriteSettings("RMA", "TeamHW_Release", rma_teamhwRelease);
            }
        }
        public bool RMA_TeamHW_SwitchToTarget
        {
            get { return rma_teamhwSwitchtoTarget; }
            set
            {
                rma_teamhwSwitchtoTarget = value;
                WriteSettings("RMA", "TeamHW_SwitchToTarget", rma_teamhwSwitchtoTarget);
            }
        }
        public bool AutomaticScan
        {
            get { return bAutomaticScan; }
            set
            { 
                bAutomaticScan = value;
                WriteSettings("Discovery", "AutoScan", bAutomaticScan);
            }
        }
        public bool AutoSync {
            get { return bAutoSync; }
            set { 
                bAutoSync = value;
                WriteSettings("Discovery", "AutoSync", bAutoSync);
            }
        }

        public bool HelpEnabled
        {
            get { return bHelp; }
            set { 
                bHelp = value;
                WriteSettings("General", "Help", bHelp);
            }
        }

        /// <summary>
        /// Written under Discovery/LockIP. CustomizeDefault also sets it through this property on
        /// first run for one manufacturer ID.
        /// </summary>
        public bool LockIP
        {
            get { return bLockIP; }
            set { 
                bLockIP = value;
                WriteSettings("Discovery", "LockIP", bLockIP);
            }
        }
        public int MultiSel
        {
            get { return multisel; }
            set { 
                multisel = value;
                WriteSettings("General", "MultiSel", multisel);
            }
        }
        /// <summary>
        /// No range check. Whatever int is set is written under General/Lang.
        /// </summary>
        public int Lang
        {
            get { return lang; }
            set { 
                lang = value;
                WriteSettings("General", "Lang", lang);
            }
        }
        /// <summary>
        /// Holds the int value of a UMTEMP member. Values outside the enum are stored and written
        /// unchanged.
        /// </summary>
        public int UMTemp
        {
            get { return um_temp; }
            set { 
                um_temp = value;
                WriteSettings("UM", "Temp", um_temp);
            }
        }
        public int UMDist
        {
            get { return um_dist; }
            set {
                um_dist = value;
                WriteSettings("UM", "Dist", um_dist);
            }
        }
        public int RTASize
        {
            get { return rta_size; }
            set { 
                rta_size = value;
                WriteSettings("RTA", "Size", rta_size);
            }
        }
        /// <summary>
        /// Doubles are written with double.ToString(), which uses the current culture. In a culture
        /// with a comma decimal separator, 2.5 becomes "2,5".
        /// </summary>
        public double RTAtoShow
        {
            get { return rta_show; }
            set { 
                rta_show = value;
                WriteSettings("RTA", "ShowTime", rta_show);
            }
        }
        public double RTAtoHide
        {
            get { return rta_hide; }
            set { 
                rta_hide = value;
                WriteSettings("RTA", "HideTime", rta_hide);
            }
        }
        public bool RTAenable
        {
            get { return rta_enable; }
            set { 
                rta_enable = value;
                WriteSettings("RTA", "IsEnable", rta_enable);
            }
        }
        public byte[] IPAdapter
        {
            get { return ipadapter; }
            set {
                ipadapter = value;
                WriteSettings("Network", "IPAdapter", ipadapter);
            }
        }
        /// <summary>
        /// The start and stop addresses live under the DiscoveryIP element, while the adapter
        /// address is under Network.
        /// </summary>
        public byte[] IPRange_Start
        {
            get { return iprange_start;  }
            set {
                iprange_start = value;
                WriteSettings("DiscoveryIP", "StartRange", iprange_start);
            }
        }
        public byte[] IPRange_Stop
        {
            get { return iprange_stop; }
            set {
                iprange_stop = value;
                WriteSettings("DiscoveryIP", "StopRange", iprange_stop);
            }
        }
        public string NetAdapter
        {
            get { return netAdapter; }
            set { 
                netAdapter = value;
                WriteSettings("Network", "Adapter", netAdapter);
            }
        }
        /// <summary>
        /// On load, a stored path is ignored if it fails Utility.IsValidPath or contains
        /// "CustomVoicingLib". In either case the path built in the constructor is kept.
        /// </summary>
        public string SpeakerPresetPath
        {
            get { return speakerPresetPath; }
            set { 
                speakerPresetPath = value;
                WriteSettings("SpeakerPreset", "Path", speakerPresetPath);
            }
        }

        /// <summary>
        /// Each band setter writes Shape, Freq1, Freq2, Slope1 and Slope2 through WriterXoSettings.
        /// Frequencies are truncated to int, so 80.7 is saved as "80". These writes ignore
        /// bSuppressXMLWrite.
        /// </summary>
        public XOVERBandParams ZoneXO_FullRange { 
            get { return zonexo_fullrange;  } 
            set { zonexo_fullrange = value;
                WriterXoSettings("DefaultFullRange", zonexo_fullrange);
            }
        }
        public XOVERBandParams ZoneXO_Woofer
        {
            get { return zonexo_woofer; }
            set { zonexo_woofer = value;
                WriterXoSettings("DefaultWoofer", zonexo_woofer);
            }
        }
        public XOVERBandParams ZoneXO_Midrange
        {
            get { return zonexo_midrange; }
            set { zonexo_midrange = value;
                WriterXoSettings("DefaultMidrange", zonexo_midrange);
            }
        }
        public XOVERBandParams ZoneXO_Tweeter
        {
            get { return zonexo_tweeter; }
            set { zonexo_tweeter = value;
                WriterXoSettings("DefaultTweeter", zonexo_tweeter);
            }
        }
        public XOVERBandParams ZoneXO_Subwoofer
        {
            get { return zonexo_subwoofer; }
            set { zonexo_subwoofer = value;
                WriterXoSettings("DefaultSubwoofer", zonexo_subwoofer);
            }
        }
        public XOVERBandParams ZoneXO_Shaker
        {
            get { return zonexo_shaker; }
            set { zonexo_shaker = value;
                WriterXoSettings("DefaultShaker", zonexo_shaker);
            }
        }
        /// <summary>
        /// The default bands expose only getters and are never persisted, so they always report the
        /// values set in the constructor.
        /// </summary>
        public XOVERBandParams ZoneXO_Default_FullRange
        {
            get { return zonexo_default_fullrange; }
        }
        public XOVERBandParams ZoneXO_Default_Woofer
        {
            get { return zonexo_default_woofer; }
        }
        public XOVERBandParams ZoneXO_Default_Midrange
        {
            get { return zonexo_default_midrange; }
        }
        public XOVERBandParams ZoneXO_Default_Tweeter
        {
            get { return zonexo_default_tweeter; }
        }
        public XOVERBandParams ZoneXO_Default_Subwoofer
        {
            get { return zonexo_default_subwoofer; }
        }
        public XOVERBandParams ZoneXO_Default_Shaker
        {
            get { return zonexo_default_shaker; }
        }

        /// <summary>
        /// Stored internally and in the file as the enum's int value under Zone/Remove. The getter
        /// casts back without checking that the number names a member.
        /// </summary>
        public ZoneRemoveTypeEnum ZoneRemoveType
        {
            get { return (ZoneRemoveTypeEnum)zone_remove_type; }
            set { 
                zone_remove_type = (int)value;
                WriteSettings("Zone", "Remove", zone_remove_type);
            }
        }
        /// <summary>
        /// Written as an int under Percept/PreDelay. Like the other Percept values, it is read back
        /// with the current field as fallback.
        /// </summary>
        public int Percept_PreDelay
        {
            get { return perpcet_predelay; }
            set { 
                perpcet_predelay = value;
                WriteSettings("Percept", "PreDelay", perpcet_predelay);
            }
        }
        public bool Percept_AutoCalc
        {
            get { return percept_autocalc; }
            set { 
                percept_autocalc = value;
                WriteSettings("Percept", "AutoCalc", percept_autocalc);
            }
        }
        public bool Percept_AutoStart
        {
            get { return percept_autostart; }
            set { 
                percept_autostart = value;
                WriteSettings("Percept", "AutoStart", percept_autostart);
            }
        }
        public double Percept_GainMax
        {
            get { return percept_gainmax; }
            set { 
                percept_gainmax = value;
                WriteSettings("Percept", "GainMax", percept_gainmax);
            }
        }
        public double Percept_FreqMin
        {
            get { return percept_freqmin; }
            set { 
                percept_freqmin = value;
                WriteSettings("Percept", "FreqMin", percept_freqmin);
            }
        }
        public double Percept_FreqMax
        {
            get { return percept_freqmax;  }
            set { 
                percept_freqmax = value;
                WriteSettings("Percept", "FreqMax", percept_freqmax);
            }
        }
        /// <summary>
        /// Empty by default. ReadXML reads DriverName by ref into the field.
        /// </summary>
        public string ASIO_DriverName
        {
            get { return asio_name; }
            set { 
                asio_name = value;
                WriteSettings("ASIO", "DriverName", asio_name);
            }
        }
        public int ASIO_IOLatency
        {
            get { return asio_iolat; }
            set { 
                asio_iolat = value;
                WriteSettings("ASIO", "IOLatency", asio_iolat);
            }
        }
        public bool ASIO_ScheduleInThread
        {
            get { return asio_scheduleinthread; }
            set {
                asio_scheduleinthread = value;
                WriteSettings("ASIO", "ScheduleInThread", asio_scheduleinthread);
            }
        }
        /// <summary>
        /// Values under the SOLNEREXProd element. The two wait counts are plain ints with defaults
        /// of 10 and 3, and no unit or range is enforced here.
        /// </summary>
        public bool SOLNEREX_AllDHCP
        {
            get { return solnerex_alldhcp; }
            set {
                solnerex_alldhcp = value;
                WriteSettings("SOLNEREXProd", "AllDHCP", solnerex_alldhcp);
            }
        }
        public bool SOLNEREX_SeqStandby
        {
            get { return solnerex_seqstandby; }
            set {
                solnerex_seqstandby = value;
                WriteSettings("SOLNEREXProd", "SeqStandby", solnerex_seqstandby);
            }
        }
        public int SOLNEREX_FirstStandbyWait
        {
            get { return solnerex_firststandbywait; }
            set {
                solnerex_firststandbywait = value;
                WriteSettings("SOLNEREXProd", "FirstStandbyWait", solnerex_firststandbywait);
            }
        }
        public int SOLNEREX_NextStandbyWaits
        {
            get { return solnerex_nextstandbywaits; }
            set {
                solnerex_nextstandbywaits = value;
                WriteSettings("SOLNEREXProd", "NextStandbyWaits", solnerex_nextstandbywaits);
            }
        }

        /// <summary>
        /// Packs ten flags into one int, one bit each, with bit 5 left unused. With the constructor
        /// defaults, bits 0, 1, 2 and 6 are set, giving 1+2+4+64 = 71.
        /// </summary>
        public int CreateLogVal()
        {
            int ret = 0;
            ret += ((bHelp ? 1 : 0) << 0);
            ret += ((bAutoDiscovery_atLoad ? 1 : 0) << 1);
            ret += ((bAutoSync ? 1 : 0) << 2);
            ret += ((bAutomaticScan ? 1 : 0) << 3);
            ret += ((bLockIP ? 1 : 0) << 4);
            //5 : bsynconfirm is no meaning
            ret += ((bAutoSaveRecovery ? 1 : 0) << 6);
            ret += ((bAutosaveIsNecessary ? 1 : 0) << 7);
            // Only an explicit true sets bit 8. Null and false both leave it clear.
            ret += ((bAutosaveIsNecessary_inpause == true ? 1 : 0) << 8);
            ret += ((bAutoSaveFinalize ? 1 : 0) << 9);
            return ret;
        }
        /// <summary>
        /// Public and mutable, so callers can change entries or the list itself. Only changes made
        /// through UpdatePinColor are written to the file.
        /// </summary>
        public List<PinColorInfo> PinColorList;
        /// <summary>
        /// Linear search that returns the first entry with a matching ID, or null when no entry has
        /// that ID.
        /// </summary>
        public PinColorInfo GetPinColors(PinObjStatus id)
        {

            foreach (PinColorInfo pin in PinColorList)
            {
                if (pin.ID == id)
                {
                    return pin;
                }
            }
            return null;
        }
        /// <summary>
        /// Copies the two colors into the stored entry rather than replacing it, persists them, and
        /// returns true. It returns false without writing when no entry has the ID. A null pinsrc
        /// throws when pinsrc.ID is read.
        /// </summary>
        public bool UpdatePinColor(PinColorInfo pinsrc)
        {

            foreach (PinColorInfo pin in PinColorList)
            {
                if (pin.ID == pinsrc.ID)
                {
                    pin.Color1 = pinsrc.Color1;
                    pin.Color2 = pinsrc.Color2;
                    WriterPinColor(pin.ID, pin.Color1, pin.Color2);
                    return true;

                }
            }
            return false;
        }
        /// <summary>
        /// Returns true only when the file existed and had the expected root. A missing file takes
        /// the first-run branch instead, and a file without the root changes nothing.
        /// </summary>
        private bool ReadXML(string settings_file)
        {
            bool ret = false;
            if(System.IO.File.Exists(settings_file))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities referenced by
                // the file.
                doc.XmlResolver = null;
                // Load is not wrapped in a try, so malformed XML throws out of ReadXML and through
                // the constructor and Create.
                doc.Load(settings_file);

                // All lookups use absolute paths from the renleRelSettings root. Each section is
                // optional, and each value is read with the current field as its fallback, so
                // anything missing keeps the constructor default.
                XmlNode node = doc.DocumentElement.SelectSingleNode("/renleRelSettings");
                // If the root element is absent, every section is skipped and the constructor
                // defaults stay as they are.
                if (node != null)
                {
                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/General");
                    if (node != null)
                    {
                        bHelp = XMLUtility.GetXMLBool(node, "Help", bHelp) == true;
                        lang = XMLUtility.GetXMLInt(node, "Lang", lang);
                        multisel = XMLUtility.GetXMLInt(node, "MultiSel", multisel);
                    }
                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/UM");
                    if (node != null)
                    {
                        um_temp = XMLUtility.GetXMLInt(node, "Temp", um_temp);
                        um_dist = XMLUtility.GetXMLInt(node, "Dist", um_dist);
                    }
                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/LoadSave");
                    if (node != null)
                    {
                        bAutoDiscovery_atLoad = XMLUtility.GetXMLBool(node, "AutoDiscovery", bAutoDiscovery_atLoad) == true;
                        bAutoSaveFinalize = XMLUtility.GetXMLBool(node, "AutoSaveFinalize", bAutoSaveFinalize) == true;
                        bAutoSaveRecovery = XMLUtility.GetXMLBool(node, "AutoSaveRecovery", bAutoSaveRecovery) == true;
                        // Starts empty so that a missing attribute gives a string that, unless
                        // IsValidPath accepts it, leaves the default path in place.
                        string str = string.Empty;
                        XMLUtility.GetXMLStr(node, "AutoSavePath", ref str);
                        if (Utility.IsValidPath(str) == true)
                        {
                            this.autoSavePath = str;
                        }
                    }
                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/Discovery");
                    if (node != null)
                    {
                        bAutoSync = XMLUtility.GetXMLBool(node, "AutoSync", bAutoSync) == true;
                        bLockIP = XMLUtility.GetXMLBool(node, "LockIP", bLockIP) == true;
                        bAutomaticScan = XMLUtility.GetXMLBool(node, "AutoScan", bAutomaticScan) == true;
                    }

                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/Test");
                    if (node != null)
                    {

                        string str = string.Empty;
                        XMLUtility.GetXMLStr(node, "WorkingDir", ref str);
                        if (Utility.IsValidPath(str))
                        {
                            testworkinPath = str;
                        }
                        str = string.Empty;
                        // The count returned by GetXMLStr decides whether the value is taken. Text
                        // for which it returns 0 or less keeps the placeholder.
                        if (XMLUtility.GetXMLStr(node, "OperatorName", ref str) > 0)
                        {
                            operatorName = str;
                        }

                        createLocalReport = XMLUtility.GetXMLBool(node, "CreateLocalTestReport", createLocalReport) == true;
                        setReadytoshipState = XMLUtility.GetXMLBool(node, "SetReadyToShipState", setReadytoshipState) == true;
                        XMLUtility.GetXMLStr(node, "Model", ref modelUnderTest);
                        str = string.Empty;
                        if (XMLUtility.GetXMLStr(node, "TestLocation", ref str) > 0)
                        {
                            testLocation = str;
                        }


                    }
                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/RMA");
                    if (node != null)
                    {
                        string str = string.Empty;
                        if (XMLUtility.GetXMLStr(node, "TeamSW_Note", ref str) > 0)
                        {
                            rma_teamswNote = str;
                        }
                        rma_teamswState = XMLUtility.GetXMLInt(node, "TeamSW_State", rma_teamswState);

                        str = string.Empty;
                        if (XMLUtility.GetXMLStr(node, "TeamHW_Note", ref str) > 0)
                        {
                            rma_teamhwNote = str;
                        }
                        rma_teamhwState = XMLUtility.GetXMLInt(node, "TeamHW_State", rma_teamhwState);
                        rma_teamhwRelease = XMLUtility.GetXMLBool(node, "TeamHW_Release", rma_teamhwRelease) == true;
                        rma_teamhwSwitchtoTarget = XMLUtility.GetXMLBool(node, "TeamHW_SwitchToTarget", rma_teamhwSwitchtoTarget) == true;
                    }

                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/Network");
                    if (node != null)
                    {
                        // The four parts returned by GetXMLVersion go into indexes 0 to 3 in
                        // order, matching the dotted text that WriteSettings produces for byte
                        // arrays.
                        VersType ipv = XMLUtility.GetXMLVersion(node, "IPAdapter");
                        this.ipadapter[0] = (byte)ipv.Major;
                        this.ipadapter[1] = (byte)ipv.Minor;
                        this.ipadapter[2] = (byte)ipv.Build;
                        this.ipadapter[3] = (byte)ipv.Revision;
                        XMLUtility.GetXMLStr(node, "Adapter", ref this.netAdapter);
                    }

                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/DiscoveryIP");
                    if (node != null)
                    {
                        VersType ipv = XMLUtility.GetXMLVersion(node, "StartRange");
                        this.iprange_start[0] = (byte)ipv.Major;
                        this.iprange_start[1] = (byte)ipv.Minor;
                        this.iprange_start[2] = (byte)ipv.Build;
                        this.iprange_start[3] = (byte)ipv.Revision;

                        ipv = XMLUtility.GetXMLVersion(node, "StopRange");
                        this.iprange_stop[0] = (byte)ipv.Major;
                        this.iprange_stop[1] = (byte)ipv.Minor;
                        this.iprange_stop[2] = (byte)ipv.Build;
                        this.iprange_stop[3] = (byte)ipv.Revision;
                    }
                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/SpeakerPreset");
                    if (node != null)
                    {
                        string str = string.Empty;
                        XMLUtility.GetXMLStr(node, "Path", ref str);
                        if (Utility.IsValidPath(str))
                        {
                            // Any valid stored path that contains "CustomVoicingLib" is rejected,
                            // and the constructor path is kept.
                            if (!(str.Contains("CustomVoicingLib")))
                            {
                                speakerPresetPath = str;
                            }
                        }

                    }

                    // When the Zone element is missing, assigning through the property writes the
                    // current value, so the next load finds Zone/Remove in the file.
                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/Zone");
                    if (node == null)
                    {
                        ZoneRemoveType = (ZoneRemoveTypeEnum)zone_remove_type;
                    }else
                    {
                        this.zone_remove_type = XMLUtility.GetXMLInt(node, "Remove", this.zone_remove_type);
                    }

                    // Each band is looked up by its absolute path, and the node argument is not
                    // used for the lookup. When a band's element is missing, the setter writes the
                    // current band, so a first load after upgrade fills the file in.
                    if (ReadXoSettings(doc, node, "DefaultFullRange", zonexo_fullrange) == false)
                    {
                        ZoneXO_FullRange = zonexo_fullrange;
                    }
                    if (ReadXoSettings(doc, node, "DefaultWoofer", zonexo_woofer) == false)
                    {
                        ZoneXO_Woofer = zonexo_woofer;
                    }
                    if (ReadXoSettings(doc, node, "DefaultMidrange", zonexo_midrange) == false)
                    {
                        ZoneXO_Midrange = zonexo_midrange;
                    }
                    if (ReadXoSettings(doc, node, "DefaultTweeter", zonexo_tweeter) == false)
                    {
                        ZoneXO_Tweeter = zonexo_tweeter;
                    }
                    if(ReadXoSettings(doc, node, "DefaultSubwoofer", zonexo_subwoofer) == false)
                    {
                        ZoneXO_Subwoofer = zonexo_subwoofer;
                    }
                    if (ReadXoSettings(doc, node, "DefaultShaker", zonexo_shaker) == false)
                    {
                        ZoneXO_Shaker = zonexo_shaker;
                    }

                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/RTA");
                    if (node != null)
                    {
                        rta_size = XMLUtility.GetXMLInt(node, "Size", rta_size);
                        rta_show = XMLUtility.GetXMLDouble(node, "ShowTime", rta_show);
                        rta_hide = XMLUtility.GetXMLDouble(node, "HideTime", rta_hide);
                        rta_enable = XMLUtility.GetXMLBool(node, "IsEnable", rta_enable) == false ? false : true;
                    }
                    // For each pin entry, a stored PinColorsN element supplies both colors.
                    // Without one, RestoreDefault is called, and unlike the crossover bands,
                    // nothing is written back to the file.
                    foreach (PinColorInfo pin in PinColorList)
                    {
                        if (ReadPinColor(doc, node, pin) == false)
                        {
                            pin.RestoreDefault();
                        }
                    }

                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/Percept");
                    if (node != null)
                    {
                        perpcet_predelay = XMLUtility.GetXMLInt(node, "PreDelay", perpcet_predelay);
                        percept_autocalc = XMLUtility.GetXMLBool(node, "AutoCalc", percept_autocalc) == true;
                        percept_autostart = XMLUtility.GetXMLBool(node, "AutoStart", percept_autostart) == true;
                        percept_gainmax = XMLUtility.GetXMLDouble(node, "GainMax", percept_gainmax);
                        percept_freqmin = XMLUtility.GetXMLDouble(node, "FreqMin", percept_freqmin);
                        percept_freqmax = XMLUtility.GetXMLDouble(node, "FreqMax", percept_freqmax);
                    }
                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/ASIO");
                    if (node != null)
                    {
                        XMLUtility.GetXMLStr(node, "DriverName", ref asio_name);
                        asio_iolat = XMLUtility.GetXMLInt(node, "IOLatency", asio_iolat);
                        asio_scheduleinthread = XMLUtility.GetXMLBool(node, "ScheduleInThread", asio_scheduleinthread) == true;
                    }

                    node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/SOLNEREXProd");
                    if (node != null)
                    {
                        solnerex_alldhcp = XMLUtility.GetXMLBool(node, "AllDHCP", solnerex_alldhcp) == true;
                        solnerex_seqstandby = XMLUtility.GetXMLBool(node, "SeqStandby", solnerex_seqstandby) == true;
                        solnerex_firststandbywait = XMLUtility.GetXMLInt(node, "FirstStandbyWait", solnerex_firststandbywait);
                        solnerex_nextstandbywaits = XMLUtility.GetXMLInt(node, "NextStandbyWaits", solnerex_nextstandbywaits);
                    }
                    // True only when the file existed and had the renleRelSettings root. The
                    // first-run path always returns false.
                    ret = true;
                }
            }// exist file
            else
            {
                // First run: builds a document with an XML declaration and an empty
                // renleRelSettings root and saves it. SetDefault then writes every value into it.
                // If anything here throws, the error is swallowed, SetDefault is skipped, and the
                // first-run flags stay false.
                XmlDocument doc = new XmlDocument();
                try
                {
                    XmlNode node = doc.CreateXmlDeclaration("1.0", null, null);
                    doc.AppendChild(node);
                    node = doc.CreateElement("renleRelSettings");
                    doc.AppendChild(node);
                    // The file must exist before SetDefault runs, because WriteSettings returns
                    // early when settings.xml is missing.
                    doc.Save(settings_file);
                    SetDefault();
                }
                catch
                {

                }

            }
            return ret;
        }

        /// <summary>
        /// Pulls older values through Utility.ReadRegKey, passing the current field as each
        /// fallback. For the bools, only a stored 1 counts as true, so 2 gives false.
        /// </summary>
        private void ReadOldRegKey()
        {
            Utility.ReadRegKey("NetAdapter", ref this.netAdapter);
            UInt32 ipadap = Utility.ReadRegKey("IPAdapter", (UInt32)0);
            // Replaces the array with a new one. BitConverter.GetBytes gives four bytes in the
            // platform's byte order, least significant first on little-endian machines.
            this.ipadapter = BitConverter.GetBytes(ipadap);

            this.bHelp = Utility.ReadRegKey("help", bHelp == true ? 1 : (UInt32)0) == 1 ? true : false;
            this.bAutoDiscovery_atLoad = Utility.ReadRegKey("autodiscovery", bAutoDiscovery_atLoad == true ? 1 : (UInt32)0) == 1 ? true : false;
            this.bAutoSync = Utility.ReadRegKey("autosync", bAutoSync == true ? 1 : (UInt32)0) == 1 ? true : false;
            this.bLockIP = Utility.ReadRegKey("lockIP", bLockIP == true ? 1 : (UInt32)0) == 1 ? true : false;
        }
        /// <summary>
        /// Runs only on first run. The older values are read first, so they are what gets written.
        /// Each property assignment then persists its field, costing one load and save of
        /// settings.xml per line. Pin colors are not written here.
        /// </summary>
        private void SetDefault()
        {
            ReadOldRegKey();
            this.AutoDiscovery_atLoad = bAutoDiscovery_atLoad;
            this.AutoSaveFinalize = bAutoSaveFinalize;
            this.AutoSaveRecovery = bAutoSaveRecovery;
            this.AutoSavePath = autoSavePath;
            this.AutoSync = bAutoSync;
            this.AutomaticScan = bAutomaticScan;
            this.HelpEnabled = bHelp;
            this.LockIP = bLockIP;
                this.MultiSel = multisel;
            this.UMDist = um_dist;
                this.UMTemp = um_temp;
            this.RTASize = rta_size;
                this.RTAtoShow = rta_show;
                this.RTAtoHide = rta_hide;
                this.RTAenable = rta_enable;
            this.ZoneRemoveType = (ZoneRemoveTypeEnum)zone_remove_type;
                this.Lang = lang;
                this.IPAdapter = ipadapter;
                this.IPRange_Start = iprange_start;
                this.IPRange_Stop = iprange_stop;
                this.NetAdapter = netAdapter;
                this.SpeakerPresetPath = speakerPresetPath;
            this.ZoneXO_FullRange = zonexo_fullrange;
            this.ZoneXO_Woofer = zonexo_woofer;
            this.ZoneXO_Midrange = zonexo_midrange;
            this.ZoneXO_Tweeter = zonexo_tweeter;
            this.ZoneXO_Subwoofer = zonexo_subwoofer;
            this.ZoneXO_Shaker = zonexo_shaker;
            this.Percept_PreDelay = perpcet_predelay;
            this.Percept_AutoCalc = percept_autocalc;
            this.Percept_AutoStart = percept_autostart;
            this.Percept_GainMax = percept_gainmax;
            this.Percept_FreqMin = percept_freqmin;
            this.Percept_FreqMax = percept_freqmax;
            this.ASIO_DriverName = asio_name;
            this.ASIO_IOLatency = asio_iolat;
            this.ASIO_ScheduleInThread = asio_scheduleinthread;
            this.SOLNEREX_AllDHCP = solnerex_alldhcp;
            this.SOLNEREX_SeqStandby = solnerex_seqstandby;
            this.SOLNEREX_FirstStandbyWait = solnerex_firststandbywait;
            this.SOLNEREX_NextStandbyWaits = solnerex_nextstandbywaits;

            // Set last, after every value has been written. CustomizeDefault uses these flags to
            // apply its first-run changes.
            bLockIP_IsInitializedNow = true;
            bAutoDiscovery_IsInitializedNow = true;
            bRTAEnable_IsInitializedNow = true;
        }
        /// <summary>
        /// Turns one value into one attribute on the element named by nodestr, creating the element
        /// when it is absent. It does nothing while bSuppressXMLWrite is set or while settings.xml
        /// is missing.
        /// </summary>
        private void WriteSettings(string nodestr, string attrstr, object val)
        {
            if (bSuppressXMLWrite == true)
            {
                return;
            }

            if (!System.IO.File.Exists(this.settings_file))
            {
                return;
            }
            // Each call reloads the whole file and saves it again, so every property set costs one
            // full read and write. Setting bSuppressXMLWrite skips this while many values change.
            // Only elements under the renleRelSettings root are touched; without that root nothing
            // is written.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(settings_file);
            XmlNode node = doc.DocumentElement.SelectSingleNode("/renleRelSettings");
            if (node != null)
            {
                XmlNode tnode = doc.DocumentElement.SelectSingleNode("/renleRelSettings/" + nodestr);
                if (tnode == null)
                {
                    tnode = doc.CreateElement(nodestr);
                    node.AppendChild(tnode);
                }
                // XmlAttributeCollection.Append removes any existing attribute with the same name
                // first, so this replaces the old value instead of duplicating it.
                XmlAttribute attr = doc.CreateAttribute(attrstr);
                // Values are converted by runtime type: bool to "T"/"F", int and double with
                // ToString, and a byte array to dotted text from its first four bytes. Anything
                // else goes through "as string", so a non-string value of another type yields
                // null.
                if (val is bool)
                {
                    attr.Value = ((bool)val) == true ? "T" : "F";
                }
                else if (val is int)
                {
                    attr.Value = ((int)val).ToString();
                }
                else if (val is double)
                {
                    attr.Value = ((double)val).ToString();
                }
                else if (val is byte[])
                {
                    byte[] bytes = val as byte[];
                    string iptxt = bytes[0].ToString() + "." + bytes[1].ToString() + "." + bytes[2].ToString() + "." + bytes[3].ToString();
                    attr.Value = iptxt;
                }
                else
                {
                    attr.Value = val as string;
                }
                tnode.Attributes.Append(attr);

                doc.Save(settings_file);
            }
        }

        private void WriterPinColor(PinObjStatus ID, Color Color1, Color Color2)
        {
            if (bSuppressXMLWrite == true)
            {
                return;
            }
            if (!System.IO.File.Exists(this.settings_file))
            {
                return;
            }
            // The element name is "PinColors" followed by the ID's int value, so an ID whose value
            // is 3 is stored as PinColors3, the same name ReadPinColor looks for.
            string nodestr = "PinColors" + ((int)ID).ToString();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(settings_file);
            XmlNode node = doc.DocumentElement.SelectSingleNode("/renleRelSettings");
            if (node != null)
            {
                XmlNode tnode = doc.DocumentElement.SelectSingleNode("/renleRelSettings/" + nodestr);
                if (tnode == null)
                {
                    tnode = doc.CreateElement(nodestr);
                    node.AppendChild(tnode);
                }

                // Both colors are written as #AARRGGBB text through ColorToHexText. ReadPinColor
                // parses them back with Color.FromHex.
                XmlAttribute attr = doc.CreateAttribute("color1");
                string cstr = ColorToHexText(Color1);
                attr.Value = cstr;
                tnode.Attributes.Append(attr);

                attr = doc.CreateAttribute("color2");
                cstr = ColorToHexText(Color2);
                attr.Value = cstr;
                tnode.Attributes.Append(attr);
                doc.Save(settings_file);
            }
        }

        /// <summary>
        /// Xamarin.Forms color components are doubles from 0 to 1. Each is scaled to 0..255,
        /// rounded and written as two hex digits in alpha, red, green, blue order. An opaque
        /// FromRgb(255, 240, 0) gives "#FFFFF000".
        /// </summary>
        private static string ColorToHexText(Color c)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}",
                (int)Math.Round(c.A * 255), (int)Math.Round(c.R * 255),
                (int)Math.Round(c.G * 255), (int)Math.Round(c.B * 255));
        }

        /// <summary>
        /// The node argument is replaced by a fresh lookup of PinColorsN. It returns true as soon
        /// as that element exists, whatever its attributes hold, so an element with odd color text
        /// still counts as read.
        /// </summary>
        private bool ReadPinColor(XmlDocument doc, XmlNode node, PinColorInfo pin)
        {
            string nodestr = "PinColors" + ((int)pin.ID).ToString();
            node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/" + nodestr);
            if (node == null)
            {
                return false;
            }
            string cstr = string.Empty;
            XMLUtility.GetXMLStr(node, "color1", ref cstr);

            pin.Color1 = Xamarin.Forms.Color.FromHex(cstr);

            XMLUtility.GetXMLStr(node, "color2", ref cstr);

            pin.Color2 = Xamarin.Forms.Color.FromHex(cstr);
            return true;
        }

        /// <summary>
        /// Fills the given band in place from its element and returns false when the element is
        /// absent. An unrecognised Shape leaves the shape unchanged. Frequencies are read as ints
        /// with the truncated current value as fallback, so a missing Freq1 of 80.0 stays 80.
        /// </summary>
        private bool ReadXoSettings(XmlDocument doc, XmlNode node, string nodestr, XOVERBandParams xo)
        {
            node = doc.DocumentElement.SelectSingleNode("/renleRelSettings/" + nodestr);
            if (node == null)
            {
                return false;
            }
            string shape = string.Empty;
            XMLUtility.GetXMLStr(node, "Shape", ref shape);
            switch (shape)
            {
                case "HP":
                    xo.shape = WCommon.FilterShape.HP;
                    break;
                case "LP":
                    xo.shape = WCommon.FilterShape.LP;
                    break;
                case "BP":
                    xo.shape = WCommon.FilterShape.BP;
                    break;
                case "AP":
                    xo.shape = WCommon.FilterShape.AP;
                    break;
            }
            xo.freq1 = XMLUtility.GetXMLInt(node, "Freq1", (int)xo.freq1);
            xo.freq2 = XMLUtility.GetXMLInt(node, "Freq2", (int)xo.freq2);
            // Slopes are stored as the FilterSlope int value and cast back without checking that
            // the number names a member.
            xo.slope1 = (FilterSlope)XMLUtility.GetXMLInt(node, "Slope1", (int)xo.slope1);
            xo.slope2 = (FilterSlope)XMLUtility.GetXMLInt(node, "Slope2", (int)xo.slope2);

            return true;

        }
        /// <summary>
        /// Writes or replaces the five attributes of one band element. It returns without writing
        /// when settings.xml is missing, and it writes even while bSuppressXMLWrite is set.
        /// </summary>
        private void WriterXoSettings(string nodestr, XOVERBandParams xo)
        {
            if (!System.IO.File.Exists(this.settings_file))
            {
                return;
            }

            /*
            << Settings >>
            XO Default
            - Full Range
                shape
                Freq1
                Freq2
                Slope1
                Slope2
            - Woofer
                shape
                ...
             */
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(settings_file);
            XmlNode node = doc.DocumentElement.SelectSingleNode("/renleRelSettings");
            if (node != null)
            {
                XmlNode tnode = doc.DocumentElement.SelectSingleNode("/renleRelSettings/" + nodestr);
                if (tnode == null)
                {
                    tnode = doc.CreateElement(nodestr);
                    node.AppendChild(tnode);
                }

                XmlAttribute attr;
                // Only HP, LP, BP and AP get text. A band with any other shape still gets a Shape
                // attribute, but no value is assigned to it.
                attr = doc.CreateAttribute("Shape");
                if (xo.shape == WCommon.FilterShape.HP)
                {
                    attr.Value = "HP";
                }
                else if (xo.shape == WCommon.FilterShape.LP)
                {
                    attr.Value = "LP";
                }
                else if (xo.shape == WCommon.FilterShape.BP)
                {
                    attr.Value = "BP";
                }
                else if (xo.shape == WCommon.FilterShape.AP)
                {
                    attr.Value = "AP";
                }
                tnode.Attributes.Append(attr);
                attr = doc.CreateAttribute("Freq1");
                // Frequencies are cast to int, dropping any fraction. ReadXoSettings reads them
                // back as ints, so a value like 82.5 comes back as 82.
                attr.Value = ((int)xo.freq1).ToString();
                tnode.Attributes.Append(attr);
                attr = doc.CreateAttribute("Freq2");
                attr.Value = ((int)xo.freq2).ToString();
                tnode.Attributes.Append(attr);
                attr = doc.CreateAttribute("Slope1");
                attr.Value = ((int)xo.slope1).ToString();
                tnode.Attributes.Append(attr);
                attr = doc.CreateAttribute("Slope2");
                attr.Value = ((int)xo.slope2).ToString();
                tnode.Attributes.Append(attr);

                doc.Save(settings_file);
            }
        }

    }
}
