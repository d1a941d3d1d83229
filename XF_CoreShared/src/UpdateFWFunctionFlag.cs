/*
 * Groups option flags and values, each given a default in the constructor. bShowWaitBar,
 * bRestorOnTarget, bReconnect, bShowWarning and bRemoveDevice start true. The other Boolean flags
 * start false, autoExportImport starts at 0, both enums at Nope, and man_info and hWaitBar at
 * null.
 */
using System;

namespace XF_CoreShared
{
    public class UpdateFWFunctionFlag
    {
        public UpdateFWFunctionFlag()
        {
            bShowWaitBar = true;
            bManualReset = false;
            bRestorOnTarget = true;
            bReconnect = true;
            bShowWarning = true;
            bFromAutoInit = false;
            bRemoveDevice = true;
            bExit_ifReset = false;
            bExit_ifChangeFWType = false;
            man_info = null;
            bOnlyExtractAdminDev = false;
            autoExportImport = 0;
            bOnlyUpgrade = UpdateFW_UpgradeRuleEnum.Nope;
            CheckHWFix = UpdateFW_CheckHWFixEnum.Nope;
            hWaitBar = null;
        }
        public Boolean bShowWaitBar;
        public Boolean bManualReset;
        public Boolean bRestorOnTarget;
        public Boolean bReconnect;
        public Boolean bShowWarning;
        public Boolean bFromAutoInit;
        public Boolean bRemoveDevice;
        public Boolean bOnlyExtractAdminDev;
        public Boolean bExit_ifReset;
        public Boolean bExit_ifChangeFWType;
        public int autoExportImport;
        public UpdateFW_UpgradeRuleEnum bOnlyUpgrade;
        public UpdateFW_CheckHWFixEnum CheckHWFix;
        public DeviceManElemInfo man_info;

        public WaitingParams hWaitBar;
    }
}
