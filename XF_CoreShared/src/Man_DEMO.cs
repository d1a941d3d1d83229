/*
 * Defines the Demo manufacturer entry. Its ID selects the unlock password, which also serves as
 * the admin password; every other setting keeps the base defaults.
 */
namespace XF_CoreShared
{
    /// <summary>
    /// Manufacturer DEMO
    /// </summary>
    public class Man_DEMO : Manufacturer
    {
        public Man_DEMO()
        {
            id_man = XF_CoreCommon.WCommon.MANID.DEMO;         //Manufacturer ID
            description = "Demo";
            pswd_unlockdev = XF_CoreCommon.WCommon.MANID.GetManufacturerPswd(id_man);
            pswd_adminlvl = pswd_unlockdev;
        }
    }
}
