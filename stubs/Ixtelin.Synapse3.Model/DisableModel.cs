// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the "disable" assignment (the button does nothing).
using System;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The button is turned off. It carries no values.
    /// </summary>
    [Serializable]
    public class DisableModel : IBaseModel
    {
        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is DisableModel;
        }

        /// <summary>
        /// Nothing to translate.
        /// </summary>
        public void UpdateTranslations()
        {
        }
    }
}
