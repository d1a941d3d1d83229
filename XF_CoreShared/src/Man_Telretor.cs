/*
 * Defines the Telretor manufacturer entry. Its ID selects the unlock password, the admin password
 * copies it, and every other field keeps the base defaults.
 */
namespace XF_CoreShared
{
    /// <summary>
    /// Manufacturer Telretor
    /// </summary>
    public class Man_Telretor : Manufacturer
    {
        public Man_Telretor()
        {
            id_man = XF_CoreCommon.WCommon.MANID.TELRETOR;         //Manufacturer ID
            description = "Telretor";
            pswd_unlockdev = XF_CoreCommon.WCommon.MANID.GetManufacturerPswd(id_man);
            pswd_adminlvl = pswd_unlockdev;
        }
    }
}
