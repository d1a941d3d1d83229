/*
 * Declares five read-only AmpMaxScaleMan properties that any implementing class must provide.
 */
namespace XF_CoreCommon
{
    public interface IAmpMaxScaleMan
	{
		AmpMaxScaleMan a10 { get; }
		AmpMaxScaleMan a20 { get; }
		AmpMaxScaleMan a50 { get; }
		AmpMaxScaleMan a100 { get; }
		AmpMaxScaleMan a200 { get; }
	}
}
