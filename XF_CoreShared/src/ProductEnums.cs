namespace XF_CoreShared
{
    /// <summary>
    /// SOLNEREX speaker and amplifier models. Unknown (0) and its other names mean the model is not
    /// known yet. The speaker models of the serial numbers go by two names (SPH* as labelled,
    /// SOLNEREX_* by serial prefix); SOLNEREX_UNKNOWN (-1) is a speaker of no labelled model.
    /// </summary>
    public enum SOLNEREXModel
    {
        Unknown,
        ACTIVE_BIG_New,
        ACTIVE_SMALL,
        Base,
        EDDX1,
        EDDX2,
        H2K2,
        H2K4,
        H2K4S,
        HL4K,
        HLOS,
        HLOSS,
        HPSpeaker,
        HPSpeaker_30,
        Headphone,
        PASSIVE_C90,
        PASSIVE_SMALL,
        PIVOT,
        SOLNEREX1ch_Max,
        SOLNEREX1ch_Max_619,
        SOLNEREX2ch_Lorneren625,
        SOLNEREX2ch_Max,
        SOLNEREX4ch_Max,
        SOLNEREX4ch_Max_621,
        SOLNEREX700,
        SOLNEREX701,
        SOLNEREX702,
        SOLNEREX704,
        SOLNEREX706,
        SOLNEREX800,
        SOLNEREX_12,
        SOLNEREX_15W,
        SOLNEREX_17W,
        SOLNEREX_18S,
        SOLNEREX_20SW,
        SOLNEREX_20W,
        SOLNEREX_25W,
        SOLNEREX_6,
        SOLNEREX_Amp_24_Dante,
        SOLNEREX_Amp_4,
        SOLNEREX_Amp_Dante,
        SOLNEREX_Mic,
        SUB_2,
        SUB_4,
        Speaker,
        Speaker_07,
        TIE,
        TWIN1,
        TWIN2,
        UNKNOWN = Unknown,
        Undefined = Unknown,
        NotDef = Unknown,
        Model_Undefined = Unknown,
        SPH8131A = SOLNEREX_18S,
        SPH8131B = SOLNEREX_25W,
        SPH8132A = SOLNEREX_20SW,
        SPH8132B = SOLNEREX_20W,
        SPH8133 = SOLNEREX_15W,
        SPH5133 = SOLNEREX_17W,
        SOLNEREX_UNKNOWN = -1,
    }

    /// <summary>
    /// Production state of a serial number in the database (the tag number SELECT_TAG returns);
    /// 0 means none.
    /// </summary>
    public enum SOLNEREXStatus
    {
        SOLNEREXSts_ToTestProduction = 1,
        AIRTIGHT = 2,
    }

    /// <summary>
    /// Requests to the firmware and serial-number database server. Order matters: requests from
    /// ServerMsg_HWFix on go to the external database, among them those whose callers check the
    /// external server first (configuration, HW-fix, speaker serial and manufacturing test).
    /// </summary>
    public enum ServerMsgType
    {
        ServerMsg_CHECKMAC,
        ServerMsg_CHECKMAC2,
        ServerMsg_CHECKSERIAL,
        ServerMsg_CTS,
        ServerMsg_DELTHISRIG,
        ServerMsg_GETACTUALRIGSERIAL,
        ServerMsg_GETDATABASEBYSN,
        ServerMsg_GETDATABASEBYSN_ALLDATABASE,
        ServerMsg_GETHWFIX,
        ServerMsg_GETMAC,
        ServerMsg_GETMAC2,
        ServerMsg_GETSERIAL,
        ServerMsg_GETVERSIONTEXT,
        ServerMsg_GET_INFO7_DELTHISRIG,
        ServerMsg_MacAdd,
        ServerMsg_SEND_PNFW,
        ServerMsg_TestProd,
        ServerMsg_WRITEFWVERTOSERVER,
        ServerMsg_WRITEMAC2SERVER,
        ServerMsg_WRITEREHAB,
        ServerMsg_WRITESERIALLOCATION,
        ServerMsg_WRITESERIALSTATUS,
        ServerMsg_WRITESERIAL_W_RIF,
        ServerMsg_WRITE_MACADDRESS,
        ServerMsg_WRITE_W_RIF,
        ServerMsg_HWFix,
        ServerMsg_HWFix_CHECK,
        ServerMsg_HWFix_FWTYPE,
        ServerMsg_HWFix_FWVER,
        ServerMsg_HWFix_GETSERIAL,
        ServerMsg_HWFix_ID,
        ServerMsg_HWFix_MacAdd,
        ServerMsg_HWFix_STOCK,
        ServerMsg_HWFix_SetSolnerex,
        ServerMsg_HWFix_SetSpk,
        ServerMsg_HWFix_TYPE,
        ServerMsg_HWFix_UnSetSpk,
        GET_FIRFILEDATA,
        GET_FIRFILENAME,
        GET_SN_TAG,
        GetDeviceConf,
        GetHWFix,
        HasDeviceInfo,
        INSERT_TRANSFER_LOG,
        InsertDB_ManTest,
        Net_Device_Query_HWFix_Revision,
        ReqGetUploadConf,
        ReqUploadConf,
        SELECT_TAG,
    }

    /// <summary>
    /// What a board-info write changes.
    /// </summary>
    public enum SetBoardInfoEnum
    {
        AMPLIMON,
        AMPLMON,
        AmplitubeSensingStart,
        BoardInfoOnly,
        CLIPIN,
        CLIPIN_AL,
        Default,
        ENABLEOUT,
        ENABLEOUT_AL,
        GPIO_Change,
        OCURRIN,
        OCURRIN_AL,
        OTEMPIN,
        OTEMPIN_AL,
        OutputMuxModeChange,
        PMUTEOUT,
        PMUTEOUT_AL,
        PROTIN,
        PROTIN_AL,
        SLEEPOUT,
        SLEEPOUT_AL,
        SendBoardInfo,
        TEMPMON,
    }

    /// <summary>
    /// How device and program are brought in step.
    /// </summary>
    public enum SyncDevPCMode
    {
        ForceSendEEPROM,
        ForceSendStreaming,
        GHOST,
        INIT_ON_WAKEUP,
        Manual,
        OnlySyncConfig,
        OnlySyncGroup_v22,
        OnlySyncPreset_v23,
        SyncDevPC_Auto,
        UpdateFW,
        complete,
        fromPCtoDEV_Init_Template,
    }
}//namespace
