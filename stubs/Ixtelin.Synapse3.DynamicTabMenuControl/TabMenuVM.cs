// Stand-in for the configurator host's framework (Ixtelin.Synapse3.DynamicTabMenuControl): the view model of the host's main tab menu.
using System.ComponentModel;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.DynamicTabMenuControl
{
    /// <summary>
    /// View model of the main tab menu: the plug-in (module) now shown; setting it switches the menu to it.
    /// </summary>
    public class TabMenuVM : INotifyPropertyChanged
    {
        private PluginModel _curentPlugin;

        /// <summary>
        /// Raised when the shown plug-in changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The plug-in (module) the menu shows.
        /// </summary>
        public PluginModel CurentPlugin
        {
            get { return _curentPlugin; }
            set
            {
                _curentPlugin = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurentPlugin)));
            }
        }
    }
}
