/*
 * Exposes the EQFilterType values as read-only properties, one per name, whose values come from
 * the implementing class. The members pair shapes with slopes and response types, so a lowpass,
 * for example, comes as four separate members.
 */
namespace XF_CoreCommon
{
	public interface IEQFilterType
	{
		EQFilterType Bell_Buttw { get; }
		EQFilterType Bell_Cheb1 { get; }
		EQFilterType ShelvingLP_6dB { get; }
		EQFilterType ShelvingHP_6dB { get; }
		EQFilterType ShelvingLP_12dB { get; }
		EQFilterType ShelvingHP_12dB { get; }
		EQFilterType LowPass_Buttw_6dB { get; }
		EQFilterType LowPass_Cheb1_6dB { get; }
		EQFilterType HighPass_Buttw_6dB { get; }
		EQFilterType HighPass_Cheb1_6dB { get; }
		EQFilterType LowPass_Buttw_12dB { get; }
		EQFilterType LowPass_Cheb1_12dB { get; }
		EQFilterType HighPass_Buttw_12dB { get; }
		EQFilterType HighPass_Cheb1_12dB { get; }
		EQFilterType BandPass_Buttw { get; }
		EQFilterType BandPass_Cheb1 { get; }
		EQFilterType ResonantLP { get; }
		EQFilterType ResonantHP { get; }
		EQFilterType Notch { get; }
		EQFilterType AllPass_angle { get; }
		EQFilterType AllPass_180 { get; }
		EQFilterType BristowJohnson { get; }
		EQFilterType ShelvingLP_VariQ { get; }
		EQFilterType ShelvingHP_VariQ { get; }
		EQFilterType LinkwitzTransform { get; }
		/// <summary>
		/// Declared like the other members; nothing here makes it equal the number of entries
		/// above, so a loop bounded by it depends on how the implementing class sets it.
		/// </summary>
		EQFilterType EQFilterType_LastEnum { get; }
	}
}
