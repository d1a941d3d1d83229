/*
 * Defines the DRASAVIK manufacturer entry. GetManufacturerPswd picks the unlock password from its
 * ID, and the admin password is set to the same string.
 */
namespace XF_CoreShared
{
    /// <summary>
    /// Manufacturer DRASAVIK
    /// </summary>
    public class Man_DRASAVIK : Manufacturer
    {
        public Man_DRASAVIK()
        {
            id_man = XF_CoreCommon.WCommon.MANID.DRASAVIK;         //Manufacturer ID
            description = "DRASAVIK";
            pswd_unlockdev = XF_CoreCommon.WCommon.MANID.GetManufacturerPswd(id_man);
            pswd_adminlvl = pswd_unlockdev;
        }
    }
}
