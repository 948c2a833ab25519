/*
 * Adapts a MainControl panel to the plugin host by overriding PluginBase members. Both
 * constructors create the panel, one passing its forMacro string through. GetUiContent gives the
 * panel the plugin model before returning it. OnPluginStart runs the base start and then
 * initializes the panel, and OnPluginStop drops the panel before the base stop. The panel field is
 * the only state, and the view and dispatcher accessors read from it.
 */
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Configurator.Plugins;
using System.Windows.Controls;
using Contract.Common;
using Contract.MappingsLib;
using Ixtelin.Synapse3.Model;

namespace Ixtelin.JamieChroma.UI
{
    public class JamieChroma : PluginBase
    {
        private MainControl _Panel;

        /// <summary>
        /// Constructor
        /// </summary>
        public JamieChroma()
        {
            _Panel = new MainControl();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public JamieChroma(string forMacro)
        {
            _Panel = new MainControl(forMacro);
        }

        public override ICustomizeView GetCustomizeView()
        {
            // After OnPluginStop has cleared the panel, this returns null instead of a customize
            // view.
            if (_Panel != null)
            {
                return _Panel.GetCustomizeView;
            }
            else
            { 
                return null;
            }
        }

        public override UserControl GetUiContent()
        {
            // The model is assigned on every request, so the returned panel carries the current
            // value of GetSetPluginModel.
            _Panel.PluginModelObject = this.GetSetPluginModel;         
            return _Panel;
        }

        public override void OnPluginStart()
        {
            base.OnPluginStart();
            _Panel.InitializePlugin();
        }

        public override void OnPluginStop()
        {        
            _Panel = null;
            base.OnPluginStop();
        }

        /// <summary>
        /// Returns the HID's Dispatcher
        /// </summary>
        /// <returns></returns>
        public System.Windows.Threading.Dispatcher GetDispatcher()
        {
            return _Panel.Dispatcher;
        }

        public override void OnPluginStateChanged(bool isMaximized, System.Windows.Controls.TabControl objtab)
        {
            base.OnPluginStateChanged(isMaximized, objtab);
        }
    }
}
