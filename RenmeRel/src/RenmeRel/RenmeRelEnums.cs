/*
 * Follow-up actions after connecting, and server opcodes with explicit numeric values.
 */
namespace RenmeRel
{
    public enum ConnectAndThenEnum
    {
        Nothing = 0,
        UpdateFW_Online = 1,
        UpdateFW_Offline = 2,
        SendParams = 3,
        /// <summary>
        /// Alias equal to SendParams (3), not a separate value.
        /// </summary>
        SendParams_UpdateFW = SendParams
    }

    public enum ServerOpcode
    {
        Test = 11,
        CheckNewSW = 122,
        CheckNewSW_forDistributor = 121,
        CheckNewFW = 13,
        GetLastSW = 512,
        GetLastSW_forDistributor = 511,
        GetLastFW = 52,
        SendZipLog = 61,
        SendXmlpLog = 62
    }
}
