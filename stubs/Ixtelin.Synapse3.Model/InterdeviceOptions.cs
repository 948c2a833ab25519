// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): one option of an inter-device assignment.
using System;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// What an inter-device assignment does on the target device (sensitivity, switch keymap, switch profile).
    /// </summary>
    [Serializable]
    public class InterdeviceOptions
    {
        /// <summary>
        /// The shown (localized) text of the option.
        /// </summary>
        public string Option { get; set; }
    }
}
