/*
 * Splash page that makes its own view model its BindingContext; Show and Hide toggle IsVisible,
 * and Close just hides.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XF_FWUpdaterSOLNEREX
{
    [XamlCompilation(XamlCompilationOptions.Compile)]


    public partial class SplashScreenPage : ContentPage
    {
        #region Public Properties

        public RenmeRel.SplashScreenViewModel ViewModel
        {
            get
            {
                // Yields null if BindingContext was replaced by a non-SplashScreenViewModel,
                // because the cast uses as.
                return BindingContext as RenmeRel.SplashScreenViewModel;
            }
            private set
            {
                BindingContext = value;
            }
        }

        /// <summary>
        /// Show, Hide and Close leave it unchanged; only this class or subclasses can set it.
        /// </summary>
        public bool Dismissed
        {
            get;
            protected set;
        }

        #endregion

        #region Constructors

        public SplashScreenPage()
        {
            this.InitializeComponent();
            // Set after InitializeComponent so the XAML bindings resolve against this view model.
            ViewModel = new RenmeRel.SplashScreenViewModel();
        }

        #endregion

        #region Public Methods

        public void Show()
        {
            IsVisible = true;
        }

        public void Hide()
        {
            IsVisible = false;
        }

        public void Close()
        {
            Hide();
        }

        #endregion
    }
}
