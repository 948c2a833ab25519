// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the keyboard-function assignment (the button sends another key).
using System;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The button is rebound to a keyboard key, optionally with turbo.
    /// </summary>
    [Serializable]
    public class KeyboardFunctionModel : IBaseModel
    {
        /// <summary>
        /// Kinds of keyboard assignment; the panel names the type only.
        /// </summary>
        public enum KEYBOARDENUM
        {
        }

        /// <summary>
        /// The text of the key the button is rebound to.
        /// </summary>
        public string RebindKeyTo { get; set; }

        /// <summary>
        /// Turbo settings of the rebound key.
        /// </summary>
        public TurboModeModel TurboMode { get; set; }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is KeyboardFunctionModel model
                && model.RebindKeyTo == RebindKeyTo
                && TurboModeModel.SameSettings(model.TurboMode, TurboMode);
        }

        /// <summary>
        /// Key names are not translated.
        /// </summary>
        public void UpdateTranslations()
        {
        }
    }
}
