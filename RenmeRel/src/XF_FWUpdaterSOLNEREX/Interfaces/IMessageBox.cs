/*
 * Enums for message box types, buttons and results. The interface shows a box over a page and
 * returns the chosen result directly, not as a task.
 */
using Xamarin.Forms;

namespace XF_FWUpdaterSOLNEREX.Interfaces
{
    public enum MessageBoxType
    {
        Warning,
        Error,
        Information,
        Question,
        YesNo = Question
    }

    public enum MessageBoxButton
    {
        OK,
        Cancel,
        OKCancel,
        YesNo,
        YesNoCancel,
        QuitCancel,
        /// <summary>
        /// Alternate spellings share their originals' values and compare equal.
        /// </summary>
        Ok = OK,
        OkCancel = OKCancel,
        CloseCancel = QuitCancel
    }

    public enum MessageBoxResult
    {
        OK,
        Yes,
        No,
        Cancel,
        Quit,
        Ok = OK,
        Close = Quit
    }

    public interface IMessageBox
    {
        MessageBoxResult ShowMessageBox(Page hWnd, MessageBoxType type, MessageBoxButton button, string text, string caption = null, bool bDontShowAgain = false, MessageBoxResult? defres = null);
    }
}
