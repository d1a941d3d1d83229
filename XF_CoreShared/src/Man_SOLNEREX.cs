/*
 * Defines the SOLNEREX manufacturer entry. Its ID selects the unlock password through
 * GetManufacturerPswd, and the admin password is the same string.
 */
namespace XF_CoreShared
{
    /// <summary>
    /// Manufacturer SOLNEREX
    /// </summary>
    public class Man_SOLNEREX : Manufacturer
    {
        public Man_SOLNEREX()
        {
            id_man = XF_CoreCommon.WCommon.MANID.SOLNEREX;         //Manufacturer ID
            description = "SOLNEREX";
            pswd_unlockdev = XF_CoreCommon.WCommon.MANID.GetManufacturerPswd(id_man);
            pswd_adminlvl = pswd_unlockdev;
        }
    }
}
