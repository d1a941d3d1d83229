using System;

using System.ComponentModel;
using XF_CoreCommon;

namespace XF_CoreShared
{
    /// <summary>
    /// Classe di base per gestire idati/funzioni dei manifacturer
    /// </summary>
    public class Manufacturer
    {
		/// <summary>
		/// Shared default instance with the base settings and no brand-specific values.
		/// </summary>
		private static Manufacturer instance;
        private static readonly object padlock = new object();

        public int id_man;                          //Id del manufactures
        /// <summary>
        /// Values of zero or below mean "not set", and AutoInitID then falls back to id_man.
        /// </summary>
        public int id_man_autoinit;                 //Id manufacturer autoinit (0 = non impostato)
        public bool bOldBroadcastGroup;             //Vecchio gruppo di broadcast

        //Lock Funzioni
        public LockStruct man_lock;                 //Lock menu principale
        /// <summary>
        /// There is one lock set per firmware family, chosen by GetAdvLevelLockFuncts.
        /// </summary>
        public LockStruct advmode_fwNOS_lock;       //Lock base advanced mode fw NOS
        public LockStruct advmode_fwNMA_lock;       //Lock base advanced mode fw NMA
        public LockStruct advmode_fwANC_lock;       //Lock base advanced mode fw ANC
        public LockStruct advmode_fwAudio3D_lock;   //Lock base advanced mode fw Audio3D

        public string pswd_unlockdev;               //PSWD unlock device
        public string pswd_adminlvl;                //PSWD admin level
        public string description;                  //Descrizione manufacturer
        public ManResourcesInfo resources_data;     //Resources aggiuntive

        /// <summary>
        /// Only a brand that sets this to true reads the advanced-level lock sets.
        /// </summary>
        public bool bUseAdvMode;                    //Manufacturer usa advanced mode (protocollo V3 da v2.1)
        public bool bUsePswdAdmin;                   //Manufacturer usa password anche per admin
        public bool bMapsAvaliable;                 //Mappe abilitate
        public bool bRalroLioAvaliable;        //Wizard percept abilitato

        public static Manufacturer Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new Manufacturer();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Brand subclasses run this first and then overwrite id_man, description and the
        /// passwords. Any field they do not set keeps the default given here.
        /// </summary>
        public Manufacturer()
        {
            id_man = WCommon.MANID.UNDEFINED;         //Manufacturer ID
            // A value of -1 counts as "not set", because AutoInitID treats anything at zero or
            // below as missing.
            id_man_autoinit = -1;                     //Manufacturer id_man_autoinit ID
            description = "";
            // The password is looked up from the identifier, so it has to be read again whenever a
            // subclass changes id_man.
            pswd_unlockdev = WCommon.MANID.GetManufacturerPswd(id_man);
            // By default the admin password is the same as the unlock password.
            pswd_adminlvl = pswd_unlockdev;
            bUseAdvMode = false;
            bOldBroadcastGroup = false;
            bUsePswdAdmin = false;

            // Every lock set starts as a fresh LockStruct, so a brand only has to change the
            // entries it restricts.
            man_lock = new LockStruct();
            advmode_fwNOS_lock = new LockStruct();
            advmode_fwNMA_lock = new LockStruct();
            advmode_fwANC_lock = new LockStruct();
            advmode_fwAudio3D_lock = new LockStruct();

            resources_data = new ManResourcesInfo();
            // Maps and Wizard Percept are on by default, and a brand has to turn them off itself.
            bMapsAvaliable = true;
            bRalroLioAvaliable = true;
        }

        /// <summary>
        /// ID Manifacturer
        /// </summary>
        public int ID
        {
            get
            {
                return id_man;
            }
            set
            {
                id_man = id_man = value;
            }
        }

        /// <summary>
        /// ID manifacturer solo word alta
        /// </summary>
        public int ID_HiWord
        {
            get
            {
                // Keeps bits 8 to 15 and clears the low byte. For example, 0x1234 gives 0x1200.
                return id_man & 0xFF00;
            }
        }

        /// <summary>
        /// Determina se ID Manifacturer è admin
        /// </summary>
        public bool IsIDAdmin
        {
            get
            {
                // The low byte carries the role code, so the high byte has no effect here. For
                // example, 0x12AB and 0x34AB give the same result.
                if ((id_man & 0xFF) != WCommon.MANID.IsADMIN)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Determina se ID Manifacturer è autoinit
        /// </summary>
        public bool IsAutoInit
        {
            get
            {
                if ((id_man & 0xFF) != WCommon.MANID.IsAUTOINIT)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Determina se ID Manifacturer è wizard percept
        /// </summary>
        public bool IsRalroLio
        {
            get
            {
                if ((id_man & 0xFF) != WCommon.MANID.IsRALROLIO)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// ID ManufacturerAutoInit
        /// </summary>
        public int AutoInitID
        {
            get
            {
                // Zero and negative values count as unset, so the brand's own id_man is returned
                // in that case.
                if (id_man_autoinit <= 0)
                {
                    return id_man;
                }
                return id_man_autoinit; 
            }
            set
            {
                id_man_autoinit = value;
            }
        }

        /// <summary>
        /// Determina se ottenere il vecchio Gruoppo I2C
        /// </summary>
        public bool UseOldMultiCastGroup
        {
            get
            {
                return this.bOldBroadcastGroup;
            }
        }

        /// <summary>
        /// Passwd Unlock Device
        /// </summary>
        public char[] PSWDUnlockDev
        {
            get
            {
                // Each read returns a new array, so changing the result does not change the stored
                // password. This throws if pswd_unlockdev is null.
                return this.pswd_unlockdev.ToCharArray();
            }
        }

        /// <summary>
        /// Passwd Admin Level
        /// </summary>
        public char[] PSWDLvlAdmin
        {
            get
            {
                // Each read returns a new array. This throws if pswd_adminlvl is null.
                return this.pswd_adminlvl.ToCharArray();
            }
        }
        
        /// <summary>
        /// Determina se Adv Mode usato
        /// </summary>
        public bool IsUsedAdvMode
        {
            get
            {
                return this.bUseAdvMode;
            }
        }

        /// <summary>
        /// Determina se le mappe sono abilitate
        /// </summary>
        public bool MapsAvailable
        {
            get
            {
                return this.bMapsAvaliable;
            }
        }

        /// <summary>
        /// Ritorna Wizard Percept Abilitato
        /// </summary>
        public bool RalroLioAvailable
        {
            get
            {
                // Loaded admin settings turn the feature on no matter what the brand flag says.
                if (AdminSettingsManager.Instance != null && AdminSettingsManager.Instance.IsLoaded)
                {
                    return true;
                }
                return this.bRalroLioAvaliable;
            }
        }

        /// <summary>
        /// Descrizione Manufacturer
        /// </summary>
        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Ottiene ID dello splash screen impostato dal manufacturer
        /// </summary>
        public UInt32 GetSplashScreenID(bool bBigSize)
        {
            // Both values come from resources_data.splash, so that object must be set before this
            // is called.
            if (!bBigSize)
            {
                return this.resources_data.splash.ID_SPLASH;
            }
            else
            {
                return this.resources_data.splash.ID_SPLASH_BIG;
            }
        }

        /// <summary>
        /// Lock funzioni per modo standard
        /// </summary>
        public virtual LockStruct GetLockFuncts()
        {
            // With admin settings loaded, a new empty LockStruct is returned, so nothing is
            // locked. This does not change man_lock.
            if (AdminSettingsManager.Instance != null && AdminSettingsManager.Instance.IsLoaded)
            {
                //Nessun lock
                return new LockStruct();
            }
            // The stored instance is returned as is, so a caller that changes it changes the
            // brand's lock for everyone.
            return this.man_lock;
        }

        /// <summary>
        /// Lock funzioni per modo advanced level
        /// </summary>
        public virtual LockStruct GetAdvLevelLockFuncts(FWType fw)
        {
            // NoProc firmware uses the same locks as NOS.
            if (fw == WCommon.FWType.NOS || fw == WCommon.FWType.NoProc)
            {
                return this.advmode_fwNOS_lock;
            }
            else if (fw == WCommon.FWType.NMA)
            {
                return this.advmode_fwNMA_lock;
            }
            else if (fw == WCommon.FWType.ANC)
            {
                return this.advmode_fwANC_lock;
            }
            else if (fw == WCommon.FWType.Audio3D)
            {
                return this.advmode_fwAudio3D_lock;
            }
            // Any firmware type not listed above also falls back to the NOS locks.
            return this.advmode_fwNOS_lock;
        }

        /// <summary>
        /// Folder contente le immagini
        /// </summary>
        public virtual string GetFolderName_Image()
        {
            // The leading slash marks this as a path to be added after a base folder.
            return "/Image"; //Immagini aggiuntive degli elementi
        }

        /// <summary>
        /// Folder contente linguaggi
        /// </summary>
        public virtual string GetFolderName_Language()
        {
            return "/Language"; //Linguaggi
        }

        /// <summary>
        /// Folder contente delle librerie
        /// </summary>
        public virtual string GetFolderName_Library()
        {
            return "/Lib"; //Librerie di setup
        }
    }
}
