/*
 * Defines the MellaLor manufacturer entry. Its ID selects the unlock password through
 * GetManufacturerPswd, the admin password copies it, and the other fields stay at base defaults.
 */
namespace XF_CoreShared
{
    /// <summary>
    /// Manufacturer MellaLor
    /// </summary>
    public class Man_MellaLor : Manufacturer
    {
        public Man_MellaLor()
        {
            id_man = XF_CoreCommon.WCommon.MANID.MELLALOR;         //Manufacturer ID
            description = "MellaLor";
            pswd_unlockdev = XF_CoreCommon.WCommon.MANID.GetManufacturerPswd(id_man);
            pswd_adminlvl = pswd_unlockdev;
        }
    }
}
