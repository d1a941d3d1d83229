/*
 * Sets up the AutoInit manufacturer entry. It gets its unlock password by looking up its ID,
 * reuses that password for admin level, and supplies its own language folder name.
 */
namespace XF_CoreShared
{
    /// <summary>
    /// Manufacturer AutoInit
    /// </summary>
    public class Man_AutoInit : Manufacturer
    {
        public Man_AutoInit()
        {
            id_man = XF_CoreCommon.WCommon.MANID.AUTOINIT;         //Manufacturer ID
            description = "AutoInit";
            pswd_unlockdev = XF_CoreCommon.WCommon.MANID.GetManufacturerPswd(id_man);
            pswd_adminlvl = pswd_unlockdev;
        }

        public string GetFolderName_Language()
        {
            return "Language_AutoInit";
        }
    }
}
