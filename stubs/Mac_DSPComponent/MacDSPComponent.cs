// Stand-in for Mac_DSPComponent, XF_DSPComponent's binding of the native DSP library: the two conversions
// XF_DSPComponent calls, from the byte a device reports to the upmixer's angle (degrees) and speed (Hz).
namespace Mac_DSPComponent
{
	public static class MacDSPComponent
	{
		public static double ConvertUpmixerAngle (byte val) => val * 360.0 / 256.0;

		public static double ConvertUpmixerSpeed (byte val) => val / 10.0;
	}
}
