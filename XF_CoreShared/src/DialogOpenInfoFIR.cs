/*
 * Holds the choices for opening an FIR filter file: load type, decimation and its factor,
 * anti-aliasing and a don't-show-again flag; the constructor sets defaults and CopyFrom overwrites
 * all five fields.
 */
namespace XF_CoreShared
{
    public class DialogOpenInfoFIR
    {
        public bool bDec;
        public int dec_factor;
        public bool bEnableAAFilter;
        public FIRLoadType openfile_filterindex;
        public bool bDontShowMeAgain;
        public DialogOpenInfoFIR()
        {
            openfile_filterindex = FIRLoadType.txt;
            bDec = false;
            dec_factor = 1;
            bEnableAAFilter = false;
            bDontShowMeAgain = false;
        }
        /// <summary>
        /// A null src throws NullReferenceException at its first read.
        /// </summary>
        public void CopyFrom(DialogOpenInfoFIR src)
        {
            openfile_filterindex = src.openfile_filterindex;
            bDec = src.bDec;
            dec_factor = src.dec_factor;
            bEnableAAFilter = src.bEnableAAFilter;
            bDontShowMeAgain = src.bDontShowMeAgain;
        }
    }
}
