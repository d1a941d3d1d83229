using System;

namespace XF_CoreShared
{
    /// <summary>
    /// Flags for a licence file operation; man_ID 0 means not tied to a manufacturer.
    /// </summary>
    public class LicenceFileFlag
    {
        public int man_ID; //se == 0, valori che non dipendono da manID
        public Boolean bAddLicence;
        public Boolean bRemoveAll;
        public Boolean bAllDevices;
    }
    public class LicenceInfo
    {
        public LicenceInfo(LicenceEnum _ID, String _caption)
        {
            ID = _ID;
            caption = _caption;
        }

        public LicenceEnum ID;
        /// <summary>
        /// Each bit enables one feature group; several can be combined.
        /// </summary>
        public ulong mask; //bit pattern attiva tutte le regole di una funzione es 1=MIMO, 2=Multisource, 4=Custom XO, 8=Automixer
        public int block; //numero di blocchi richiesti  es db 12x6 = 1block
        public int pos_bytearray;

        public Boolean hasConfWizard;
        public string caption; //visualizzato a video
    }
}
