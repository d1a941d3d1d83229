/*
 * Configures the Norberia manufacturer entry. It sets the ID, name and passwords like the other
 * brands, and also turns on advanced mode and the old broadcast group and turns RalroLio off. Most
 * of the constructor fills lock tables: one for the main menu and one per firmware type for
 * advanced mode, which Manufacturer.GetLockFuncts and GetAdvLevelLockFuncts return later. The base
 * constructor has already run, so each line here overrides a default, and any lock field not named
 * keeps its LockStruct default.
 */
using XF_CoreCommon;

namespace XF_CoreShared
{
    /// <summary>
    /// Manufacturer NORBERIA
    /// </summary>
    public class Man_Norberia : Manufacturer
    {
        public Man_Norberia()
        {
            id_man = XF_CoreCommon.WCommon.MANID.NORBERIA;         //Manufacturer ID
            description = "Norberia";
            pswd_unlockdev = XF_CoreCommon.WCommon.MANID.GetManufacturerPswd(id_man);
            pswd_adminlvl = pswd_unlockdev;
            // Both flags are read back through IsUsedAdvMode and UseOldMultiCastGroup.
            bUseAdvMode = true;
            bOldBroadcastGroup = true;
            // RalroLioAvailable still reports true whenever AdminSettingsManager has loaded
            // settings, whatever this flag says.
            bRalroLioAvaliable = false;

            //Definizione dei lock device per NORBERIA

            //Lock funzioni principale
            this.man_lock.features.samplerateChange = LockType.FullLocked;
            // GetLockFuncts returns these main-menu locks. When admin settings are loaded it
            // returns a fresh LockStruct instead.
            this.man_lock.blocks.percept = LockType.FullLocked;

            //Lock funzioni advanced mode fw NOS
            this.advmode_fwNOS_lock = new LockStruct();
            // GetAdvLevelLockFuncts returns this table for NOS and NoProc firmware, and also for
            // any firmware type it does not match.
            this.advmode_fwNOS_lock.blocks.mixer = LockType.FullLocked;
            this.advmode_fwNOS_lock.blocks.gainin = LockType.FullLocked;
            this.advmode_fwNOS_lock.blocks.xover = LockType.FullLocked;
            this.advmode_fwNOS_lock.blocks.eqout2 = LockType.FullLocked;
            this.advmode_fwNOS_lock.blocks.compressor = LockType.FullLocked;
            // eqdyn takes whatever compressor holds at this moment, so compressor must be set
            // first. A later assignment to compressor does not carry over to eqdyn.
            this.advmode_fwNOS_lock.blocks.eqdyn = this.advmode_fwNOS_lock.blocks.compressor;
            this.advmode_fwNOS_lock.blocks.limiter = LockType.FullLocked;
            // multilim copies limiter in the same way, and this pairing is repeated in every
            // advanced table below.
            this.advmode_fwNOS_lock.blocks.multilim = this.advmode_fwNOS_lock.blocks.limiter;
            this.advmode_fwNOS_lock.blocks.firout = LockType.FullLocked;
            this.advmode_fwNOS_lock.features.pinEnable = LockType.FullLocked;
            this.advmode_fwNOS_lock.features.mixerConnection = LockType.FullLocked;
            this.advmode_fwNOS_lock.features.xoInConnection = LockType.FullLocked;
            this.advmode_fwNOS_lock.features.xoOutConnection = LockType.FullLocked;
            this.advmode_fwNOS_lock.features.saveFileSetup = LockType.FullLocked;
            this.advmode_fwNOS_lock.features.limiterHW = LockType.FullLocked;
            this.advmode_fwNOS_lock.features.ampliConfig = LockType.FullLocked;


            //Lock funzioni advanced mode fw Audio3D
            this.advmode_fwAudio3D_lock.blocks.mixer = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.blocks.gainin = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.blocks.xover = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.blocks.eqout2 = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.blocks.compressor = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.blocks.eqdyn = this.advmode_fwAudio3D_lock.blocks.compressor;
            // The audio3D block is locked only in this table.
            this.advmode_fwAudio3D_lock.blocks.audio3D = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.blocks.limiter = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.blocks.multilim = this.advmode_fwAudio3D_lock.blocks.limiter;
            this.advmode_fwAudio3D_lock.features.pinEnable = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.features.mixerConnection = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.features.xoInConnection = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.features.xoOutConnection = LockType.FullLocked;
            // splitOutConnection is locked here and in the ANC table, but not for NOS or NMA.
            this.advmode_fwAudio3D_lock.features.splitOutConnection = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.features.saveFileSetup = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.features.limiterHW = LockType.FullLocked;
            this.advmode_fwAudio3D_lock.features.ampliConfig = LockType.FullLocked;

            //Lock funzioni advanced mode fw NMA
            this.advmode_fwNMA_lock = new LockStruct();
            this.advmode_fwNMA_lock.blocks.mixer = LockType.FullLocked;
            this.advmode_fwNMA_lock.blocks.gainin = LockType.FullLocked;
            // NMA locks vbass and nmasking. Unlike NOS and Audio3D, it sets no compressor, eqdyn,
            // eqout2 or xoInConnection lock.
            this.advmode_fwNMA_lock.blocks.vbass = LockType.FullLocked;
            this.advmode_fwNMA_lock.blocks.nmasking = LockType.FullLocked;
            this.advmode_fwNMA_lock.blocks.xover = LockType.FullLocked;
            this.advmode_fwNMA_lock.blocks.limiter = LockType.FullLocked;
            this.advmode_fwNMA_lock.blocks.multilim = this.advmode_fwNMA_lock.blocks.limiter;
            this.advmode_fwNMA_lock.features.pinEnable = LockType.FullLocked;
            this.advmode_fwNMA_lock.features.mixerConnection = LockType.FullLocked;
            this.advmode_fwNMA_lock.features.xoOutConnection = LockType.FullLocked;
            this.advmode_fwNMA_lock.features.saveFileSetup = LockType.FullLocked;
            this.advmode_fwNMA_lock.features.limiterHW = LockType.FullLocked;
            this.advmode_fwNMA_lock.features.ampliConfig = LockType.FullLocked;

            //Lock funzioni advanced mode fw ANC
            this.advmode_fwANC_lock = new LockStruct();
            this.advmode_fwANC_lock.blocks.mixer = LockType.FullLocked;
            // delayin, eqin1, iir, gainout, eqout1 and delayout are locked only in this table.
            this.advmode_fwANC_lock.blocks.delayin = LockType.FullLocked;
            this.advmode_fwANC_lock.blocks.gainin = LockType.FullLocked;
            this.advmode_fwANC_lock.blocks.eqin1 = LockType.FullLocked;
            this.advmode_fwANC_lock.blocks.iir = LockType.FullLocked;
            // anc is set explicitly to Unlocked, the one block this table names without locking
            // it.
            this.advmode_fwANC_lock.blocks.anc = LockType.Unlocked;
            this.advmode_fwANC_lock.blocks.xover = LockType.FullLocked;
            this.advmode_fwANC_lock.blocks.gainout = LockType.FullLocked;
            this.advmode_fwANC_lock.blocks.eqout1 = LockType.FullLocked;
            this.advmode_fwANC_lock.blocks.delayout = LockType.FullLocked;
            this.advmode_fwANC_lock.blocks.limiter = LockType.FullLocked;
            this.advmode_fwANC_lock.blocks.multilim = this.advmode_fwANC_lock.blocks.limiter;
            this.advmode_fwANC_lock.features.pinEnable = LockType.FullLocked;
            this.advmode_fwANC_lock.features.mixerConnection = LockType.FullLocked;
            this.advmode_fwANC_lock.features.xoOutConnection = LockType.FullLocked;
            this.advmode_fwANC_lock.features.splitOutConnection = LockType.FullLocked;
            this.advmode_fwANC_lock.features.saveFileSetup = LockType.FullLocked;
            this.advmode_fwANC_lock.features.limiterHW = LockType.FullLocked;
            this.advmode_fwANC_lock.features.ampliConfig = LockType.FullLocked;
        }
    }
}
