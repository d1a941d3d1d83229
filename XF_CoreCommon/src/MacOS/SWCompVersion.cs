/*
 * Forwards GetSWRevChange to the native Mac_CoreCommon.SWCompVersion, casting the shared
 * CompVersion by number and returning the native int unchanged.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.SWCompVersion))]

namespace XF_CoreCommon.MacOS
{
    public class SWCompVersion : ISWCompVersion
    {
        #region ISWCompVersion Members

        public int GetSWRevChange(XF_CoreCommon.CompVersion comp, int manid)
        {
            return Mac_CoreCommon.SWCompVersion.GetSWRevChange((Mac_CoreCommon.CompVersion)comp, manid);
        }

        #endregion
    }
}
