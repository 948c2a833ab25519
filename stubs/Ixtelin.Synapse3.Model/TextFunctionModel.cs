// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the text-function assignment (the button types a text).
using System;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The button types <see cref="TextValue"/>.
    /// </summary>
    [Serializable]
    public class TextFunctionModel : ObservableObjectModel, IBaseModel
    {
        private string textValue;

        /// <summary>
        /// The text the button types.
        /// </summary>
        public string TextValue
        {
            get { return textValue; }
            set { SetProperty(ref textValue, value); }
        }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is TextFunctionModel model && model.TextValue == TextValue;
        }

        /// <summary>
        /// The typed text is the user's own and is not translated.
        /// </summary>
        public void UpdateTranslations()
        {
        }
    }
}
