// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the hypershift assignment (the button holds the second layer).
using System;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The button switches to the hypershift layer while held. It carries no values.
    /// </summary>
    [Serializable]
    public class HypershiftModel : IBaseModel
    {
        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is HypershiftModel;
        }

        /// <summary>
        /// Nothing to translate.
        /// </summary>
        public void UpdateTranslations()
        {
        }
    }
}
