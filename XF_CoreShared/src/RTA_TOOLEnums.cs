/*
 * LossLessCombo members e3 to e16 each carry the number in their name, 3 to 16, and MenuKeynote
 * codes are None 0, FileOpen 1 and FileSave 2.
 */
namespace XF_CoreShared
{
    #region RTA TOOL ENUMS   
    public enum LossLessCombo
    {
        e3 = 3,
        e4 = 4,
        e5 = 5,
        e6 = 6,
        e7 = 7,
        e8 = 8,
        e9 = 9,
        e10 = 10,
        e11 = 11,
        e12 = 12,
        e13 = 13,
        e14 = 14,
        e15 = 15,
        e16 = 16
        //form 3 to 16
    }

    public enum MenuKeynote
    {
        None,
        FileOpen,
        FileSave
    }
    #endregion RTA TOOL ENUMS
}//namespace
