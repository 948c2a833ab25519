// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the host's plug-in callback kinds.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// What a plug-in callback answers for the host.
    /// </summary>
    public enum CallBackType
    {
        /// <summary>The host asks to close; the callback returns true to stop it.</summary>
        RaichuCloseRequest
    }
}
