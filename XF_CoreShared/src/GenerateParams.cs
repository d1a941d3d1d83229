/*
 * Holds a generator setting: type, gain and freq, plus a per-channel type array sized by the
 * constructor with every entry set to Codec. Copy transfers the three scalars and
 * CommonDef.NUMCHSW_MAX channel entries.
 */
using static XF_CoreCommon.WCommon;

namespace XF_CoreShared
{
    public class GenerateParams
    {
        public GenerateParams(int numch)
        {
            type = GenerateType.WhiteNoise;
            gain = -60;
            freq = 1000;

            typech = new GenerateChannelType[numch];
            for(int i= 0;i<typech.Length;++i)
                typech[i] = GenerateChannelType.Codec;
        }

        public void Copy(GenerateParams src)
        {
            type = src.type;
            gain = src.gain;
            freq = src.freq;
            for(int i=0;i<CommonDef.NUMCHSW_MAX;++i)
                typech[i] = src.typech[i];
        }
        public GenerateType type;
        public double gain;
        public double freq;
        public GenerateChannelType[] typech;

        /// <summary>
        /// Generator levels, in dB relative to the nominal level.
        /// </summary>
        public sealed class VoltType
        {
            public static readonly VoltType vtrms_m20dbu = new VoltType(-20.0);

            private readonly double db;

            private VoltType(double db)
            {
                this.db = db;
            }

            public double ToDouble()
            {
                return db;
            }
        }
    }
}
