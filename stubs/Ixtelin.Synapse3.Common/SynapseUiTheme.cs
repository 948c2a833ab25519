// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the host's UI theme.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The host's UI theme, passed with UtilityFunctions.ThemeChange. The panel names no theme.
    /// </summary>
    public enum SynapseUiTheme
    {
    }
}
