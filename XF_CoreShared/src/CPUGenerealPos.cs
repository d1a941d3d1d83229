/*
 * Explicit positions 0 to 2 for the communication, anc and noisemasking processing entries.
 */
namespace XF_CoreShared
{
    public enum CPUGenerealPos
    {
        communication = 0,
        anc = 1,
        noisemasking = 2,
    };
}//namespace
