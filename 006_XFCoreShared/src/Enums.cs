namespace XF_CoreShared
{
    #region Talrotor Product ID Enumerators
    public enum CoreID
    {
        /// <summary>
        /// Values are the product IDs; SOLNEREX_v1_3 is 0x4F, which is 79.
        /// </summary>
        DMAT32_v1_2 = 0xC4,
        DMAT32_v1_3 = 0xC5,
        A68_v1_1 = 0x47,
        SOLNEREX_v1_3 = 0x04F,
    }

    public enum BoardFamily
    {
        /// <summary>
        /// The values leave gaps, so they cannot be used as array indexes.
        /// </summary>
        DMAT32 = 0x03,
        SOLNEREX = 0x04,
        DMAT56 = 0x0B,
    }
    #endregion Talrotor Product ID Enumerators

    #region Admin & PCB Board Upload-Download Enumerators
    public enum AddExtraInfo
    {
        Nope,
        OneLine,
        MultiLine,
    }

    public enum FWSwitch
    {
        gotoTarget,
        gotoBootloader,
        Restart, 
        gotoFirstFW,
        gotoSecondFW,
        SetBoot,
        RestartCurrent
    }

    public enum ErrorUpdateFW
    {
        /// <summary>
        /// Order-based from SUCCESS at 0 up to FIXHWREVISION at 41; BOARDSN is pinned to 48,
        /// leaving 42 to 47 unused.
        /// </summary>
        SUCCESS, PCBCORE, PCBBOARD, DSPMODEL, MCUMODEL, FLASH, CLOCK, MANID, NUMIN, NUMOUT, RS232, RS485, RSUSB, ETHERNET,
        ADCTYPE, ADCIDX, ADCCH, DACTYPE, DACIDX, DACCH, AMPLITYPE, AMPLIIDX, AMPLICH, SN, BLUETOOTH, LICENCE, NUMAUXAD,
        NUMAUXIN, NUMAUXOUT, AUXADTYPE, AUXADCH, AUXINTYPE, AUXINCH, AUXOUTTYPE, AUXOUTCH, PREMICTYPE, PREMICIDX,
        PREMICCH, BTMODEL, GPIOTYPE, BOARDFAMILY, FIXHWREVISION, BOARDSN = 48
    }
    #endregion Admin & PCB Board Upload-Download Enumerators
}//namespace
