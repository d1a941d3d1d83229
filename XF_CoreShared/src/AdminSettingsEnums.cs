/*
 * Codes 0 to 16 for the admin hardware combo lists, from PCBCore 0 to BoardFamily 16, and codes 0
 * to 2 for the three kinds of admin XML load.
 */
namespace XF_CoreShared
{
    public enum AdminCombo
    {
        PCBCore,
        PCBBoard,
        DSPModel,
        MCUModel,
        FLASHModel,
        Clock,
        Amplifier,
        Manufacturer,
        ADC,
        DAC,
        AUXAD,
        AUXIN,
        AUXOUT,
        PREMIC,
        BTModel,
        GPIO,
        BoardFamily,
    };

    public enum AdminXMLLoadEnum
    {
        CreateFW_AllSettings,
        CreateFW_BrdSettings,
        Bootloader_BrdSettings,
    };
}//namespace
