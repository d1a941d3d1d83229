/*
 * Holds attack, release and threshold values, defaulting to 0.5, 5 and -80. CopyFrom overwrites
 * all three.
 */
namespace XF_CoreShared
{
    public class SourceGeneralSettings
    {
        public SourceGeneralSettings() 
        {
            attack = 0.5;
            release = 5;
            threshold = -80;
        }

        public double attack;
        public double release;
        public double threshold;

        public void CopyFrom(SourceGeneralSettings src)
        {
            attack = src.attack;
            release = src.release;
            threshold = src.threshold;
        }

    }
}
