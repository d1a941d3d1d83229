namespace XF_CoreShared
{
    public enum Audio3DType
    {
        //The first enumerating is to preserve legacy behaviour of old Patch files to support both SPAT, RACE, as well VB (itēs allocated this way for history reasons)
        Unknown = -1,
        /// <summary>
        /// The numbers are fixed because stored patch files depend on them; do not renumber.
        /// </summary>
        Spat = 0,
        Race = 1,
        VBLeft = 2,
        VBright = 3,

        Upmixer = 4,//Unique Legacy format for old IIRVB has no O1C page nor VBPAGE, we need to support that

        /// <summary>
        /// Counts the non-negative members; Unknown is excluded.
        /// </summary>
        NUMITEMS = 5
    }
}//namespace
