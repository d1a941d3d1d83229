/*
 * Exposes five DiscoveryMode values as read-only properties set by the implementing class.
 */
namespace XF_CoreCommon
{
	public interface IDiscoveryMode
	{
		DiscoveryMode All { get; }
		DiscoveryMode byIP { get; }
		DiscoveryMode bySN { get; }
		DiscoveryMode FastUDP { get; }
		DiscoveryMode FastUDP_noList { get; }
	}

}
