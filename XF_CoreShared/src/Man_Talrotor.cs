/*
 * Defines the Talrotor manufacturer entry with the usual ID, name and shared unlock and admin
 * password. It is the one listed brand that sets bUsePswdAdmin.
 */
namespace XF_CoreShared
{
    /// <summary>
    /// Manufacturer TALROTOR
    /// </summary>
    public class Man_Talrotor : Manufacturer
    {
        public Man_Talrotor()
        {
            id_man = XF_CoreCommon.WCommon.MANID.TALROTOR;         //Manufacturer ID
            description = "Talrotor";
            pswd_unlockdev = XF_CoreCommon.WCommon.MANID.GetManufacturerPswd(id_man);
            pswd_adminlvl = pswd_unlockdev;
            bUsePswdAdmin = true;
        }
    }
}
