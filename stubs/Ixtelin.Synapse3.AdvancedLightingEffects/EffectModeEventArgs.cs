// Stand-in for the configurator host's framework (Ixtelin.Synapse3.AdvancedLightingEffects): tells listeners whether the lighting widget switched to advanced mode.
using System;

namespace Ixtelin.Synapse3.AdvancedLightingEffects
{
    /// <summary>
    /// Data of the advanced-effect widget's mode change.
    /// </summary>
    public class EffectModeEventArgs : EventArgs
    {
        /// <summary>
        /// A mode change to advanced (true) or basic (false) mode.
        /// </summary>
        public EffectModeEventArgs(bool isAdvanceMode)
        {
            IsAdvanceMode = isAdvanceMode;
        }

        /// <summary>
        /// Whether the widget is now in advanced mode.
        /// </summary>
        public bool IsAdvanceMode { get; }
    }
}
