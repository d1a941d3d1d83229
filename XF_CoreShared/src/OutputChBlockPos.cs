/*
 * Explicit block positions 0 to 22 for an output channel. Names shared with CPUBlockPos can differ
 * in value: compressor is 6 here and 13 there.
 */
namespace XF_CoreShared
{
    public enum OutputChBlockPos
    {
        group=0,
        eqin1=1,
        gainin=2,
        delayin=3,
        iir=4,
        classB=5,
        compressor=6,
        eqdyn=7,
        firin=8,
        firout=9,
        delayout=10,
        gainout=11,
        input=12,
        output=13,
        flanger=14,
        harmonizer=15,
        cancellation=16,
        pinmixer= 17,
        chmixer = 18,
        mixermatrix=19,
        eqout=20,
        limiter=21,
        limiterhw=22,
    };
}
