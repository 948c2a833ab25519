// Stand-in for the configurator host's framework (Ixtelin.Synapse3.CommonViews.GameMode): the view model of the game mode box.
using System.ComponentModel;

namespace Ixtelin.Synapse3.CommonViews.GameMode
{
    /// <summary>
    /// Handles a change of the game mode settings.
    /// </summary>
    public delegate void UpdateDisableKeysHandler(int state, bool windowsKey, bool appsKey, bool isAltTabKey, bool isAltF4Key, bool isGameRunning);

    /// <summary>
    /// View model of the game mode box: holds the settings and, while loaded, reports each change through UpdateDisableKeys.
    /// </summary>
    public class GameModeViewModel
    {
        private bool _isLoaded;

        /// <summary>
        /// Raised when the user changes a game mode setting while the box is loaded.
        /// </summary>
        public event UpdateDisableKeysHandler UpdateDisableKeys;

        /// <summary>
        /// The game mode settings.
        /// </summary>
        public GamingModeModel GamingModeModel { get; } = new GamingModeModel();

        /// <summary>
        /// Starts reporting setting changes and refreshes the view.
        /// </summary>
        public void OnLoad()
        {
            if (!_isLoaded)
            {
                GamingModeModel.PropertyChanged += GamingModeModel_PropertyChanged;
                _isLoaded = true;
            }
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
            if (_isLoaded)
            {
                GamingModeModel.PropertyChanged -= GamingModeModel_PropertyChanged;
                _isLoaded = false;
            }
        }

        private void GamingModeModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A refresh (empty name) is not a user change.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                return;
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
