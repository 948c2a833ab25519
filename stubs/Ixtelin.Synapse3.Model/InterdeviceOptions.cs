// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): one option of an inter-device assignment.
using System;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// What an inter-device assignment does on the target device (sensitivity, switch keymap, switch profile).
    /// Two options are equal when their text is.
    /// </summary>
    [Serializable]
    public class InterdeviceOptions
    {
        /// <summary>
        /// The shown (localized) text of the option.
        /// </summary>
        public string Option { get; set; }

        /// <summary>
        /// Options are equal by their text.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is InterdeviceOptions other && other.Option == Option;
        }

        /// <summary>
        /// Hash of the text.
        /// </summary>
        public override int GetHashCode()
        {
            return Option?.GetHashCode() ?? 0;
        }
    }
}
