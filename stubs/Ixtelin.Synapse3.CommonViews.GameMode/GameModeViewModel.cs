// Stand-in for the configurator host's framework (Ixtelin.Synapse3.CommonViews.GameMode): the view model of the game mode box.
using System.ComponentModel;
using Contract.Common;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.CommonViews.GameMode
{
    /// <summary>
    /// Handles a change of the game mode settings.
    /// </summary>
    public delegate void UpdateDisableKeysHandler(int state, bool windowsKey, bool appsKey, bool isAltTabKey, bool isAltF4Key, bool isGameRunning);

    /// <summary>
    /// View model of the game mode box: holds the settings and, from its creation until Unload, reports each change
    /// through UpdateDisableKeys and switches the current device's game mode in the device service.
    /// </summary>
    public class GameModeViewModel
    {
        private bool _isReporting;

        /// <summary>
        /// Starts reporting setting changes.
        /// </summary>
        public GameModeViewModel()
        {
            StartReporting();
        }

        /// <summary>
        /// Raised when the user changes a game mode setting while changes are reported.
        /// </summary>
        public event UpdateDisableKeysHandler UpdateDisableKeys;

        /// <summary>
        /// The game mode settings.
        /// </summary>
        public GamingModeModel GamingModeModel { get; } = new GamingModeModel();

        /// <summary>
        /// Reports setting changes again (after Unload) and refreshes the view.
        /// </summary>
        public void OnLoad()
        {
            StartReporting();
            UpdateUi();
        }

        /// <summary>
        /// Refreshes the view from the settings (after they were set from outside).
        /// </summary>
        public void UpdateUi()
        {
            GamingModeModel.Refresh();
        }

        /// <summary>
        /// Stops reporting setting changes.
        /// </summary>
        public void Unload()
        {
            if (_isReporting)
            {
                GamingModeModel.PropertyChanged -= GamingModeModel_PropertyChanged;
                _isReporting = false;
            }
        }

        private void StartReporting()
        {
            if (!_isReporting)
            {
                GamingModeModel.PropertyChanged += GamingModeModel_PropertyChanged;
                _isReporting = true;
            }
        }

        private void GamingModeModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A refresh (empty name) is not a user change.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                return;
            }

            // The game mode switch goes to the device service, which keeps it for the device and sends
            // OnGameModeStateChanged when it changed.
            if (e.PropertyName == nameof(GamingModeModel.GamingModeState))
            {
                using (var client = new GameModeClient())
                {
                    client.SetGameModeState(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Handle, GamingModeModel.GamingModeState == 1);
                }
            }

            // This box offers no Apps-key option and does not watch for running games, so both are reported as false.
            UpdateDisableKeys?.Invoke(
                GamingModeModel.GamingModeState,
                GamingModeModel.IsDisableWindowsKey,
                false,
                GamingModeModel.IsDisableAltTab,
                GamingModeModel.IsDisableAltF4,
                false);
        }
    }
}
