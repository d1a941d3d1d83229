/*
 * Defines the ZalriRio manufacturer entry, shown under a description unlike its class name. Its ID
 * picks the unlock password, which is also used for admin level.
 */
namespace XF_CoreShared
{
    /// <summary>
    /// Manufacturer ZalriRio
    /// </summary>
    public class Man_ZalriRio : Manufacturer
    {
        public Man_ZalriRio()
        {
            id_man = XF_CoreCommon.WCommon.MANID.ZALRIRIO;         //Manufacturer ID
            description = "ThomasDéstrier";
            pswd_unlockdev = XF_CoreCommon.WCommon.MANID.GetManufacturerPswd(id_man);
            pswd_adminlvl = pswd_unlockdev;
        }
    }
}
