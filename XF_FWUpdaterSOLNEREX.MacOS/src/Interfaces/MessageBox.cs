/*
 * Shows Forms-level message boxes on macOS as modal NSAlerts. The caption comes from the app's
 * language labels, chosen by message type, unless one is passed in, and the alert style also
 * follows the type. Buttons are added in a fixed order for each button set. NSAlert numbers its
 * responses by button position, so ResponseToMBResult maps the modal response back to a result
 * using that same order, and the two methods must stay in step.
 */
using System;
using XF_FWUpdaterSOLNEREX.Interfaces;
using AppKit;
using Xamarin.Forms;
using XF_CoreShared;

[assembly: Xamarin.Forms.Dependency(typeof(XF_FWUpdaterSOLNEREX.MacOS.Interfaces.MessageBox))]
namespace XF_FWUpdaterSOLNEREX.MacOS.Interfaces
{
    public class MessageBox : IMessageBox
    {
        public MessageBoxResult ShowMessageBox(Page hWnd, MessageBoxType type, MessageBoxButton button, string text, string caption = null, bool bDontShowAgain = false,  MessageBoxResult? defres = null)
        {
            NSAlert alert = new NSAlert();
            alert.InformativeText = text;
            alert.MessageText = GetCaption(type, caption);
            alert.ShowsSuppressionButton = bDontShowAgain;
            UpdateType(ref alert, type);
            UpdateButtons(ref alert, button);
            // RunModal blocks until the user presses a button.
            return ResponseToMBResult(alert.RunModal(), button);
        }

        string GetCaption(MessageBoxType type, string caption = null)
        {
            // Assumes the running Application is App; otherwise app is null and this throws.
            App app = Application.Current as App;
            string converted_caption = string.Empty;
            switch (type)
            {
                case MessageBoxType.Information:
                case MessageBoxType.Question:
                    // Information and Question share the info label.
                    converted_caption = app.renmerel.lang.GetLabel(LabelID.info);
                    break;
                case MessageBoxType.Warning:
                    converted_caption = app.renmerel.lang.GetLabel(LabelID.warning);
                    break;
                case MessageBoxType.Error:
                    converted_caption = app.renmerel.lang.GetLabel(LabelID.error);
                    break;
            }
            // An explicit caption always replaces the localized one.
            if (caption != null)
            {
                converted_caption = caption;
            }
            return converted_caption;
        }
        void UpdateType(ref NSAlert alert, MessageBoxType type)
        {
            // Information, Question and any other type use the informational style.
            alert.AlertStyle = NSAlertStyle.Informational;
            if (type == MessageBoxType.Warning)
            {
                alert.AlertStyle = NSAlertStyle.Warning;
            }
            else if (type == MessageBoxType.Error)
            {
                alert.AlertStyle = NSAlertStyle.Critical;
            }
        }

        void UpdateButtons(ref NSAlert alert, MessageBoxButton btn)
        {
            //1. Ok
            //2. Cancel
            //3. OkCancel
            //4. YesNo
            //5. YesNoCancel
            //6. CloseCancel
            if (btn == MessageBoxButton.Ok)
            {
                // Order matters: the first button added answers 1000, the second 1001 and the
                // third 1002, which is how ResponseToMBResult decodes them.
                alert.AddButton("Ok");
            }
            else if (btn == MessageBoxButton.Cancel)
            {
                alert.AddButton("Cancel");
            }
            else if (btn == MessageBoxButton.OkCancel)
            {
                alert.AddButton("Ok");
                alert.AddButton("Cancel");
            }
            else if (btn == MessageBoxButton.YesNo)
            {
                alert.AddButton("Yes");
                alert.AddButton("No");
            }
            else if (btn == MessageBoxButton.YesNoCancel)
            {
                alert.AddButton("Yes");
                alert.AddButton("No");
                alert.AddButton("Cancel");
            }
            else if (btn == MessageBoxButton.CloseCancel)
            {
                // The Close result is shown with a "Quit" label.
                alert.AddButton("Quit");
                alert.AddButton("Cancel");
            }
        }

        /// <summary>
        /// Single-button sets return a fixed result whatever the response. For two-button sets,
        /// 1000 is the first button and any other response is the second. For YesNoCancel, pressing
        /// Cancel gives 1002, which matches neither test and so yields Cancel.
        /// </summary>
        public static MessageBoxResult ResponseToMBResult(nint response, MessageBoxButton btn)
        {
            if (btn == MessageBoxButton.Cancel)
            {
                return MessageBoxResult.Cancel;
            }
            else if (btn == MessageBoxButton.Ok)
            {
                return MessageBoxResult.Ok;
            }
            else if (btn == MessageBoxButton.OkCancel)
            {
                if (response == (nint)1000)
                {
                    return MessageBoxResult.Ok;
                }

                return MessageBoxResult.Cancel;
            }
            else if (btn == MessageBoxButton.YesNo)
            {
                if (response == (nint)1000)
                {
                    return MessageBoxResult.Yes;
                }

                return MessageBoxResult.No;
            }
            else if (btn == MessageBoxButton.YesNoCancel)
            {
                if (response == (nint)1000)
                {
                    return MessageBoxResult.Yes;
                }
                
                else if (response == (nint)1001)
                {
                    return MessageBoxResult.No;
                }

                return MessageBoxResult.Cancel;
            }
            else if (btn == MessageBoxButton.CloseCancel)
            {
                if (response == (nint)1000)
                {
                    return MessageBoxResult.Close;
                }

                return MessageBoxResult.Cancel;
            }
            // Any button set not handled above maps to Cancel.
            return MessageBoxResult.Cancel;
        }
    }
}
