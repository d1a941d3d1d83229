/*
 * Registers AddressesDef with the Xamarin.Forms DependencyService, so shared code that resolves
 * IAddressesDef reads the three Mac_CoreCommon.AddressesDef address values through instance
 * getters.
 */
using Mac_CoreCommon;
[assembly: Xamarin.Forms.Dependency(typeof(XF_CoreCommon.MacOS.AddressesDef))]

namespace XF_CoreCommon.MacOS
{
    public class AddressesDef : IAddressesDef
    {
        public uint PC_ADDRESS
        {
            // Fully qualified because, inside this class, the bare name AddressesDef binds to this
            // type and not to the one brought in by the using directive.
            get {return Mac_CoreCommon.AddressesDef.PC_ADDRESS; }
        }
        public uint BROADCAST_ADDRESS
        {
            get { return Mac_CoreCommon.AddressesDef.BROADCAST_ADDRESS; }
        }
        public uint NO_ADDRESS
        {
            get { return Mac_CoreCommon.AddressesDef.NO_ADDRESS; }
        }
    }
}
