/*
 * Registers BroadcasterDef with the Xamarin.Forms DependencyService, so shared code that resolves
 * IBroadcasterDef reads the Mac_CoreCommon.BroadcasterDef length, timeout and opcode values
 * through instance getters. The getters store nothing and read the static member on each access.
 */
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.BroadcasterDef))]
namespace XF_CoreCommon.MacOS
{
    public class BroadcasterDef : IBroadcasterDef
    {
        public uint MAXDATALEN
        {
            get { return Mac_CoreCommon.BroadcasterDef.MAXDATALEN; }
        }
        public int TIMEOUT_WAIT_RECEIVER
        {
            get { return Mac_CoreCommon.BroadcasterDef.TIMEOUT_WAIT_RECEIVER; }
        }
        public byte OPCODE_SEND_THEREISANOTHERONE
        {
            get { return Mac_CoreCommon.BroadcasterDef.OPCODE_SEND_THEREISANOTHERONE; }
        }
        public byte OPCODE_SEND_THEREISANOTHERONE_OLD
        {
            get { return Mac_CoreCommon.BroadcasterDef.OPCODE_SEND_THEREISANOTHERONE_OLD; }
        }
    }
}
