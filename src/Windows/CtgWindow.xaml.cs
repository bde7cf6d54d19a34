/*
 * Sizes and places the window from the command-line config, shows either the setup view or the
 * manage-presets view, and binds the matching view model from Helper.
 */
using CtgEditor.Misc;
using CtgGUI.Ctg;
using Lleap.EventHub.Handler.Interfaces;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Bases.Windows;
using System.Windows;


namespace CtgEditor.Windows
{
    public partial class CtgWindow : LleapBaseWindow
    {
        public CtgWindow(LleapEventHubHandlerService lleapEventHubHandlerService, CtgEditorConfig ctgEditorConfig) : base(lleapEventHubHandlerService) 
        {
            InitializeComponent();
            // SetupWindow runs before the view model is created, so size and view visibility are
            // set first.
            SetupWindow(ctgEditorConfig);

            DataContext = ctgEditorConfig.ShowManagePresetsDirect ? Helper.GenerateCtgManagePresetsVm(ctgEditorConfig, this) : Helper.GenerateCtgSetupVm(ctgEditorConfig, this);
        }

        private void SetupWindow(CtgEditorConfig ctgEditorConfig)
        {
            // Only positive values override the XAML defaults; 0 or a negative value keeps them,
            // so -left0 cannot place the window at the left edge.
            Height = ctgEditorConfig.Height > 0 ? ctgEditorConfig.Height : Height;
            Width = ctgEditorConfig.Width > 0 ? ctgEditorConfig.Width : Width;
            Left = ctgEditorConfig.Left > 0 ? ctgEditorConfig.Left : Left;
            Top = ctgEditorConfig.Top > 0 ? ctgEditorConfig.Top : Top;
            WindowStyle = ctgEditorConfig.UseToolwindow ? WindowStyle.ToolWindow : WindowStyle;
            WindowState = ctgEditorConfig.IsSimdesigner ? WindowState : WindowState.Maximized;
            // These two lines mirror the constructor's choice of view model, so the visible view
            // always matches the DataContext.
            Setup_View.Visibility = ctgEditorConfig.ShowManagePresetsDirect ? Visibility.Collapsed : Visibility.Visible;
            ManagePresets_View.Visibility = ctgEditorConfig.ShowManagePresetsDirect ? Visibility.Visible : Visibility.Collapsed;
            Icon = Helper.GetApplicationIcon(ctgEditorConfig);
        }
    }
}
