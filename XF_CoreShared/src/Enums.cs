/*
 * Hardware identity and firmware-update codes: product and board family numbers, the level of
 * extra info, firmware switch targets, and the error codes of the board check. Most of the later
 * members are aliases that reuse a base value, so only the base members define distinct codes.
 */
namespace XF_CoreShared
{
    #region Talrotor Product ID Enumerators
    /// <summary>
    /// Values are set explicitly in hex and don't follow member order, so code must use the names
    /// or the exact values, never positions.
    /// </summary>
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

    /// <summary>
    /// Values are explicit, 3, 4 and 11, and no member is 0, so a default BoardFamily matches no
    /// member.
    /// </summary>
    public enum BoardFamily
    {
        DMAT32 = 0x03,
        SOLNEREX = 0x04,
        DMAT56 = 0x0B,
    }
    #endregion Talrotor Product ID Enumerators

    #region Admin & PCB Board Upload-Download Enumerators
    /// <summary>
    /// Nope 0, OneLine 1, MultiLine 2.
    /// </summary>
    public enum AddExtraInfo
    {
        Nope,
        OneLine,
        MultiLine,
    }

    /// <summary>
    /// The base members run from gotoTarget 0 to RestartCurrent 6. Most aliases collapse to
    /// gotoTarget, including both AMPLIADC_to_APP and AMPLIADC_to_DSP, so those two can't be told
    /// apart by value.
    /// </summary>
    public enum FWSwitch
    {
        gotoTarget,
        gotoBootloader,
        Restart, 
        gotoFirstFW,
        gotoSecondFW,
        SetBoot,
        RestartCurrent,
        // Device modes as the factory names them (FW_*), and the state machines' names.
        FW_OP = gotoTarget,
        FW_UPD = gotoBootloader,
        FW_DEF = Restart,
        FW_REC = gotoFirstFW,
        PrevStatus = SetBoot,
        Target = gotoTarget,
        kTarget = gotoTarget,
        display = gotoTarget,
        ContinueAPP = gotoTarget,
        ForceAPP = gotoTarget,
        AMPLIADC_to_APP = gotoTarget,
        AMPLIADC_to_DSP = gotoTarget,
        bootloader = gotoBootloader,
        kBootloader = gotoBootloader,
        SwitchToBootloader = gotoBootloader,
        AMPLIADC_to_BOOTL = gotoBootloader,
        restart = Restart,
        mem0rescue = gotoFirstFW,
        mem1rescue = gotoSecondFW,
        currentrescue = RestartCurrent
    }

    /// <summary>
    /// SUCCESS is 0, and the codes count up in order to FIXHWREVISION at 41. BOARDSN is set to 48,
    /// so 42 to 47 have no name.
    /// </summary>
    public enum ErrorUpdateFW
    {
        SUCCESS, PCBCORE, PCBBOARD, DSPMODEL, MCUMODEL, FLASH, CLOCK, MANID, NUMIN, NUMOUT, RS232, RS485, RSUSB, ETHERNET,
        ADCTYPE, ADCIDX, ADCCH, DACTYPE, DACIDX, DACCH, AMPLITYPE, AMPLIIDX, AMPLICH, SN, BLUETOOTH, LICENCE, NUMAUXAD,
        NUMAUXIN, NUMAUXOUT, AUXADTYPE, AUXADCH, AUXINTYPE, AUXINCH, AUXOUTTYPE, AUXOUTCH, PREMICTYPE, PREMICIDX,
        PREMICCH, BTMODEL, GPIOTYPE, BOARDFAMILY, FIXHWREVISION, BOARDSN = 48,
        // Names of the board-check step for the same codes.
        NoError = SUCCESS, no_errors = SUCCESS, core_ver = PCBCORE, board_ver = PCBBOARD, dsp_model = DSPMODEL,
        mcu_model = MCUMODEL, flash_model = FLASH, dsp_clock = CLOCK, manufacturer_id = MANID, num_HW_in = NUMIN,
        num_HW_out = NUMOUT, num_RS232 = RS232, num_RS485 = RS485, num_USB = RSUSB, num_Eth = ETHERNET,
        pin_adc_type = ADCTYPE, pin_adc_index = ADCIDX, pin_adc_ch = ADCCH, pin_dac_type = DACTYPE,
        pin_dac_index = DACIDX, pin_dac_ch = DACCH, pin_amp_type = AMPLITYPE, pin_amp_index = AMPLIIDX,
        pin_amp_ch = AMPLICH, sn = SN, num_Bluetooth = BLUETOOTH, num_aux_ad = NUMAUXAD, num_aux_in = NUMAUXIN,
        num_aux_out = NUMAUXOUT, pin_aux_ad_type = AUXADTYPE, pin_aux_ad_ch = AUXADCH, pin_aux_in_type = AUXINTYPE,
        pin_aux_in_ch = AUXINCH, pin_aux_out_type = AUXOUTTYPE, pin_aux_out_ch = AUXOUTCH, pin_premic_type = PREMICTYPE,
        pin_premic_index = PREMICIDX, pin_premic_ch = PREMICCH, bt_model = BTMODEL, gpio_config = GPIOTYPE,
        board_family = BOARDFAMILY, hwfix_revision = FIXHWREVISION, daughterSN = BOARDSN
    }
    #endregion Admin & PCB Board Upload-Download Enumerators
}//namespace
