/*
 * Builds the main page and drives the board-swap wizard that runs before the settings screen. The
 * constructor loads the page, runs app initialization, and then sets up a File menu. The wizard's
 * Next handler stores one radio-button answer per step. On the last step it uses those stored
 * answers to decide the board's Wizard_Performed flag, binds the device list, prepares the device
 * and shows settings.
 */
using PrisaRa;
using RenmeRel.CustomControls;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using Newtonsoft.Json;
using CalroNix.Components;
using RenmeRelLogging;
using System.IO.Compression;
using System.IO;
using RenmeRel.Communication.Components;
using XF_FWUpdaterSOLNEREX.CustomControls;
using XF_FWUpdaterSOLNEREX.ChildUI;
using System.Timers;

namespace XF_FWUpdaterSOLNEREX
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
       
        public MainPage()
        {
    
            try
            {
                InitializeComponent();
                App_Initialization();
               
               
                // The File menu holds a single "None" entry, and FirstOrDefault hands the "File"
                // item to the menu control.
                FileMenuItem = new List<MenuItem>();
                FileMenuItem.Add(new MenuItem("File"));
                FileMenuItem[0].MenuItems.Add(new MenuItem("None"));
                Menu_File.Item = this.FileMenuItem.FirstOrDefault();

            }
            catch (Exception exc)
            {
                var ex = exc.ToString();
            }

            }

          
        #region Discovery
        private void DiscoveryButton_Clicked(object sender, EventArgs e)
        {

        }

        #endregion

        #region boardswap_logic

        private void NULL_Handler(object sender, EventArgs E)
        {
            //do nothing
        }

        private void BoardSwapWizardNext_Clicked(object sender, EventArgs e)
        {
            
            // Each step stores its answer in a field, and step 2 reads the answers saved by steps
            // 0 and 1.
            switch (BoardSwapWizardUI.WizardStep)
            {
                case 0:
                    ParentBoardChosen = BoardSwapWizardUI.CheckedRadioButtonIndex;
                    break;

                case 1:
                    WasBoard = BoardSwapWizardUI.CheckedRadioButtonIndex;
                    break;

                case 2:
                    BoardSwapWizardUI.IsOpen = false;
                    if (solnerex_board.IsBoardSwap)
                    {
                        // Wizard_Performed is true only when WasBoard is 1 and the chosen parent
                        // differs from the reported one. For example, chosen 2 with reported 0
                        // gives true, and chosen 0 with reported 0 gives false. Outside a board
                        // swap, the flag is left unchanged.
                        if (WasBoard == 1)
                        {
                            if (ParentBoardChosen!=solnerex_board.device_info.parent_board)
                                solnerex_board.Wizard_Performed = true;
                            else solnerex_board.Wizard_Performed = false;
                        }
                    }
                    
                    Device_View.ItemsSource = solnerex_board.DevList;
                    solnerex_board.Prep_device(false);
                    // No_Brd_SN is true exactly when which_board is 1.
                    FW_Updater.No_Brd_SN = which_board == 1;
                    FW_Updater.Code_Region_default = "1";
                    Status = device_states.standby;
                    ShowSettings();
                    
                    break;
            }
        }
        private void BoardSwapWizardBack_Clicked(object sender, EventArgs e)
        {
            // Back acts only on step 1. Other steps leave the wizard as it is.
            switch (BoardSwapWizardUI.WizardStep)
            {
                case 0:
                    break;

                case 1:
                    BoardSwapWizardUI.IsOpen = false;
     
                    // Board preparation reruns for the current board before the wizard steps back.
                    Prep_brd_logic(which_board);
                    BoardSwapWizardUI.WizardBack();
                    break;


            }
        }
        #endregion

    }
}
