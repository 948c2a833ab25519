// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Configurator.Plugins): the base of a device plug-in.
using System.Windows.Controls;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Logging;

namespace Ixtelin.Synapse3.Configurator.Plugins
{
    /// <summary>
    /// A device plug-in as the host runs it: the host hands it its PluginModel, starts it, shows
    /// its content and customize view, tells it when its window state changes and stops it.
    /// </summary>
    public abstract class PluginBase
    {
        /// <summary>
        /// The plug-in model the host handed this plug-in.
        /// </summary>
        public PluginModel GetSetPluginModel { get; set; }

        /// <summary>
        /// The plug-in's customize view.
        /// </summary>
        public abstract ICustomizeView GetCustomizeView();

        /// <summary>
        /// The plug-in's content for the host window.
        /// </summary>
        public abstract UserControl GetUiContent();

        /// <summary>
        /// Called by the host when it starts the plug-in.
        /// </summary>
        public virtual void OnPluginStart()
        {
            RzLogger.WriteLine("Plug-in started: " + GetSetPluginModel?.Name);
        }

        /// <summary>
        /// Called by the host when it stops the plug-in.
        /// </summary>
        public virtual void OnPluginStop()
        {
            RzLogger.WriteLine("Plug-in stopped: " + GetSetPluginModel?.Name);
        }

        /// <summary>
        /// Called by the host when its window is maximized or restored; <paramref name="objtab"/>
        /// is the host's tab control.
        /// </summary>
        public virtual void OnPluginStateChanged(bool isMaximized, TabControl objtab)
        {
            RzLogger.WriteLine("Plug-in " + GetSetPluginModel?.Name + (isMaximized ? " maximized" : " restored"));
        }
    }
}
