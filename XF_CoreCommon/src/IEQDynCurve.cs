/*
 * Exposes three EQDynCurve values as read-only properties set by the implementing class.
 */
namespace XF_CoreCommon
{
	public interface IEQDynCurve
	{
		EQDynCurve peq { get; }
		EQDynCurve target { get; }
		EQDynCurve current { get; }
	}
}
