// Stand-in for the configurator host's framework (Ixtelin.Synapse3.CommonViews.GameMode): the game mode settings.
using System.ComponentModel;

namespace Ixtelin.Synapse3.CommonViews.GameMode
{
    /// <summary>
    /// Game mode state (1 on, 0 off) and the keys it disables; raises PropertyChanged on each change.
    /// </summary>
    public class GamingModeModel : INotifyPropertyChanged
    {
        #region Fields

        private int _gamingModeState;
        private bool _isDisableWindowsKey;
        private bool _isDisableAltTab;
        private bool _isDisableAltF4;

        #endregion

        /// <summary>
        /// Raised when a setting changes (empty name: all of them).
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 1 while game mode is on, 0 while it is off.
        /// </summary>
        public int GamingModeState
        {
            get { return _gamingModeState; }
            set
            {
                if (_gamingModeState != value)
                {
                    _gamingModeState = value;
                    OnPropertyChanged(nameof(GamingModeState));
                }
            }
        }

        /// <summary>
        /// True when game mode disables the Windows key.
        /// </summary>
        public bool IsDisableWindowsKey
        {
            get { return _isDisableWindowsKey; }
            set
            {
                if (_isDisableWindowsKey != value)
                {
                    _isDisableWindowsKey = value;
                    OnPropertyChanged(nameof(IsDisableWindowsKey));
                }
            }
        }

        /// <summary>
        /// True when game mode disables Alt+Tab.
        /// </summary>
        public bool IsDisableAltTab
        {
            get { return _isDisableAltTab; }
            set
            {
                if (_isDisableAltTab != value)
                {
                    _isDisableAltTab = value;
                    OnPropertyChanged(nameof(IsDisableAltTab));
                }
            }
        }

        /// <summary>
        /// True when game mode disables Alt+F4.
        /// </summary>
        public bool IsDisableAltF4
        {
            get { return _isDisableAltF4; }
            set
            {
                if (_isDisableAltF4 != value)
                {
                    _isDisableAltF4 = value;
                    OnPropertyChanged(nameof(IsDisableAltF4));
                }
            }
        }

        /// <summary>
        /// Tells the bound views that every setting may have changed.
        /// </summary>
        internal void Refresh()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
