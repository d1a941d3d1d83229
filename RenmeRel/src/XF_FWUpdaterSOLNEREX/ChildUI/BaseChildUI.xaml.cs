using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RenmeRel;
using XF_CoreShared;
using XF_FWUpdaterSOLNEREX.Interfaces;

namespace XF_FWUpdaterSOLNEREX.ChildUI
{
    /// <summary>
    /// Base for child screens. Each one is bound to a device and to an owner page, and may be built
    /// without either.
    /// </summary>
    public class GenericChildUI : ContentView
    {
        #region PROPERTIES ======================================================
        public DeviceParams CurrDevice { get; set; }
        public bool DoNextOP { get; set; }    // for DevicesListUI, CatalogUI, WelcomePage
        public bool CloseWhenCurrentChange { get; set; }  // for DevicesListUI, CatalogUI
        #endregion



        #region VARIABLES =======================================================
        // Pages and Child UI have a different references to the main window.
        // Reason for this is because they have a different interfaces (Page / View)
        private Page hostWindow;
        private Page owner;

        private bool isLoaded;
        protected bool bInitialized;
        public bool isSilent;
        public int UI_ID;
        #endregion



        #region CONSTRUCTORS ====================================================
        public GenericChildUI()
        {
            // With no owner and no device, the device stays null and the owner falls back to the
            // app's main window.
            GenericChildUI_Init(null, null);
        }

        public GenericChildUI(Page _owner, DeviceParams dev, ChildUIID id)
        {
            // The screen identity is kept as a plain int, so it can be compared without
            // referencing ChildUIID.
            UI_ID = (int)id;
            GenericChildUI_Init(_owner, dev);
        }

        private void GenericChildUI_Init(Page _owner, DeviceParams dev)
        {
            // The current application must be an App; otherwise the owner fallback below fails
            // when no owner is passed.
            App app = Application.Current as App;
            
            isSilent = false;

            CurrDevice = dev;
            DoNextOP = false;

            // Every flag starts cleared, so a new screen neither runs a follow-up operation nor
            // closes on a device change until a caller sets it.
            bInitialized = false;
            CloseWhenCurrentChange = false;

            // i have to reference the "Main Window" to be able to hide it while
            // using this Child UI (like "main window is disabled while popup message is still displayed")
            owner = _owner == null ? app.renmerel.MainWin : _owner;
        }
        #endregion



        public void Close()
        {
            App app = Application.Current as App;
            app.renmerel.MainWin.RemoveFromChildList(this);
        }

       
        // After each UI operation, updates the child UI if it's the current page window.
        public virtual void UpdateUI()
        {
        }
    }


    //***************************************************************************************
    //***************************************************************************************
    //***************************************************************************************
    public enum PageStateEnum 
    {
        /// <summary>
        /// Starts at 0, so a default value means disconnected. Later members number in order, so
        /// inserting one shifts every value after it.
        /// </summary>
        dev_disconnected = 0,
        welcome,
        export,
        speakerSN,
        request_config,
        swap_board,
        new_connected,
        importdevice,
        manualimport,
        updatefw,
        congratulation
    }
}
