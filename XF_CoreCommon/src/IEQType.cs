/*
 * Exposes nine EQType values, EnumLast and Unknown among them, as read-only properties from the
 * implementing class.
 */
namespace XF_CoreCommon
{
	public interface IEQType
	{
		EQType GEQ30 { get; }
		EQType PEQ5p2 { get; }
		EQType PEQ10 { get; }
		EQType PhEQ { get; }
		EQType GroupPEQ5 { get; }
		EQType PEQ10_v15b { get; }
		EQType PhEQ_v15b { get; }
		EQType EnumLast { get; }
		EQType Unknown { get; }
	}
}
