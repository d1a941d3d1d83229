/*
 * Menu item IDs stored as shorts; each group shares a leading hex digit: 0x1..., 0x2... or 0x3....
 */
namespace RenmeRel.CustomControls
{
    public enum MenuItemID : short
    {
        File = 0x1000,
        Settings = 0x1100,
        Feedback = 0x1200,
        Languages = 0x1300,
        Credits = 0x1400,
        Exit = 0x1500,
        Options = 0x2000,
        DecryptLog = 0x2100,
        Admin = 0x3000,
        BoardSwap = 0x3100,
        LEDTest = 0x3200,
        /// <summary>
        /// These aliases reuse existing values, so they cannot share a switch with their originals.
        /// </summary>
        NetworkSettings = Settings,
        FeedbackEmail = Feedback,
        Close = Exit
    }
}
