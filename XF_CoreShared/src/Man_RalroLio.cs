/*
 * Defines the RalroLio manufacturer entry, which is shown under the description Wizard Percept.
 * Its ID selects the unlock password, reused for admin level, and other settings keep base
 * defaults.
 */
namespace XF_CoreShared
{
    /// <summary>
    /// Manufacturer RalroLio
    /// </summary>
    public class Man_RalroLio : Manufacturer
    {
        public Man_RalroLio()
        {
            id_man = XF_CoreCommon.WCommon.MANID.RALROLIO;         //Manufacturer ID
            description = "Wizard Percept";
            pswd_unlockdev = XF_CoreCommon.WCommon.MANID.GetManufacturerPswd(id_man);
            pswd_adminlvl = pswd_unlockdev;
        }
    }
}
