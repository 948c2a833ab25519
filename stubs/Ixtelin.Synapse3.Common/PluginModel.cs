// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): a plug-in as the host lists it.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// A plug-in as the host's menu lists it.
    /// </summary>
    public class PluginModel
    {
        /// <summary>
        /// The shown name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The plug-in's code.
        /// </summary>
        public string PluginCode { get; set; }

        /// <summary>
        /// The plug-in's type: its key in UtilityFunctions.pluginListDictionary.
        /// </summary>
        public string Type { get; set; }
    }
}
