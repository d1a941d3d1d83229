/*
 * Declares three read-only uint address properties for implementing classes to supply.
 */
namespace XF_CoreCommon {
    public interface IAddressesDef {
        uint PC_ADDRESS { get; }
        uint BROADCAST_ADDRESS { get; }
        uint NO_ADDRESS { get; }
    }
}
