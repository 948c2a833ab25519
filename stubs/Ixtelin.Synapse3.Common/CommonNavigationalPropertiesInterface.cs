// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the navigation properties a plug-in panel offers the host.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The navigation state the host reads from and writes to a plug-in panel.
    /// </summary>
    public interface CommonNavigationalPropertiesInterface
    {
        /// <summary>
        /// The name of the panel's view control.
        /// </summary>
        string ViewControlName { get; }

        /// <summary>
        /// Whether the host shows its settings opaque over the panel.
        /// </summary>
        bool IsSettingsOpaque { get; }

        /// <summary>
        /// Whether profiles switch only by hand (not when a device is unplugged).
        /// </summary>
        bool IsManualProfileSwitchRequired { get; }

        /// <summary>
        /// The direction of the current history navigation (-1: none).
        /// </summary>
        int IsBackForward { get; set; }

        /// <summary>
        /// Whether a mouse button is down on the panel's menu.
        /// </summary>
        bool IsMouseDown { get; set; }

        /// <summary>
        /// Whether the mouse button was released on the panel's menu.
        /// </summary>
        bool IsMouseUp { get; set; }

        /// <summary>
        /// Whether the panel runs for the first time.
        /// </summary>
        bool IsFirstRun { get; set; }

        /// <summary>
        /// The tab the host selects on the panel.
        /// </summary>
        int SelectedTab { set; }

        /// <summary>
        /// The grid the host selects on the panel.
        /// </summary>
        string SelectedGrid { set; }

        /// <summary>
        /// The plug-in model the host handed the panel.
        /// </summary>
        PluginModel PluginModelObject { get; set; }
    }
}
