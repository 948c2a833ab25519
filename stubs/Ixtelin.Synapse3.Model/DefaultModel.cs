// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the "default" assignment (the button does what it does out of the box).
using System;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The button keeps its factory function; <see cref="DefaultKey"/> is the text of that function.
    /// </summary>
    [Serializable]
    public class DefaultModel : IBaseModel
    {
        private string lastButtonActionMsg;

        /// <summary>
        /// The text of the button's default function.
        /// </summary>
        public string DefaultKey { get; set; }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is DefaultModel model && model.DefaultKey == DefaultKey;
        }

        /// <summary>
        /// The default key is a key name and is not translated.
        /// </summary>
        public void UpdateTranslations()
        {
        }

        /// <summary>
        /// Takes the button's action text in the new language as the default text, unless the
        /// model holds a saved default key of its own.
        /// </summary>
        public void UpdateTranslations(string buttonActionMsg)
        {
            if (string.IsNullOrEmpty(DefaultKey) || DefaultKey == lastButtonActionMsg)
            {
                DefaultKey = buttonActionMsg;
            }
            lastButtonActionMsg = buttonActionMsg;
        }
    }
}
