// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the switch-lighting assignment (the button activates a lightpac).
using System;
using System.Collections.Generic;
using Contract.LightingEffectsLib;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The button activates a lightpac.
    /// </summary>
    [Serializable]
    public class SwitchLightingModel : ObservableObjectModel, IBaseModel
    {
        private List<LightingEffects> allLightpacs = new List<LightingEffects>();
        private LightingEffects selectedLightpac;

        /// <summary>
        /// The lightpacs that can be activated.
        /// </summary>
        public List<LightingEffects> AllLightpacs
        {
            get { return allLightpacs; }
            set { SetProperty(ref allLightpacs, value); }
        }

        /// <summary>
        /// The lightpac activated.
        /// </summary>
        public LightingEffects SelectedLightpac
        {
            get { return selectedLightpac; }
            set { SetProperty(ref selectedLightpac, value); }
        }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is SwitchLightingModel model && model.SelectedLightpac?.Guid == SelectedLightpac?.Guid;
        }

        /// <summary>
        /// Lightpac names are the user's own and are not translated.
        /// </summary>
        public void UpdateTranslations()
        {
        }
    }
}
