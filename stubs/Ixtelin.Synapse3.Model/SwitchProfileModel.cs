// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the switch-profile assignment (the button changes the active profile).
using System;
using System.Collections.Generic;
using Contract.Common;
using Contract.LightingEffectsLib;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The button switches to a chosen profile, or moves through the profiles, optionally
    /// switching a lightpac along with it.
    /// </summary>
    [Serializable]
    public class SwitchProfileModel : ObservableObjectModel, IBaseModel
    {
        /// <summary>
        /// The action of an assignment not set yet.
        /// </summary>
        private const InterDevice_ProfileNavigationAssignment NotSet = (InterDevice_ProfileNavigationAssignment)(-1);

        private List<Profile> allProfiles = new List<Profile>();
        private Profile selectedProfile;
        private InterDevice_ProfileNavigationAssignment selectedProfileAction = NotSet;
        private bool switchLightpacsProfile;
        private LightingEffects selectedLightPac;
        private readonly List<LightingEffects> lightPacs;

        /// <summary>
        /// An assignment with no action set yet; the lightpacs that can go with a profile are read from the lighting service.
        /// </summary>
        public SwitchProfileModel()
        {
            using (LightingEffectsClient client = new LightingEffectsClient())
            {
                lightPacs = client.LoadLightPacsSync() ?? new List<LightingEffects>();
            }
        }

        /// <summary>
        /// The profiles that can be switched to.
        /// </summary>
        public List<Profile> AllProfiles
        {
            get { return allProfiles; }
            set { SetProperty(ref allProfiles, value); }
        }

        /// <summary>
        /// The profile switched to.
        /// </summary>
        public Profile SelectedProfile
        {
            get { return selectedProfile; }
            set { SetProperty(ref selectedProfile, value); }
        }

        /// <summary>
        /// Switch to <see cref="SelectedProfile"/>, or move through the profiles.
        /// </summary>
        public InterDevice_ProfileNavigationAssignment SelectedProfileAction
        {
            get { return selectedProfileAction; }
            set { SetProperty(ref selectedProfileAction, value); }
        }

        /// <summary>
        /// Whether a lightpac is switched on with the profile.
        /// </summary>
        public bool SwitchLightpacsProfile
        {
            get { return switchLightpacsProfile; }
            set { SetProperty(ref switchLightpacsProfile, value); }
        }

        /// <summary>
        /// The lightpac switched on with the profile.
        /// </summary>
        public LightingEffects SelectedLightPac
        {
            get { return selectedLightPac; }
            set { SetProperty(ref selectedLightPac, value); }
        }

        /// <summary>
        /// The lightpacs that can go with the profile.
        /// </summary>
        public IEnumerable<LightingEffects> LightPacs
        {
            get { return lightPacs; }
        }

        /// <summary>
        /// True while the editor fills the model from a saved assignment, so those changes are not user edits.
        /// </summary>
        public bool IsCallBackFromEdit { get; set; }

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            return other is SwitchProfileModel model
                && model.SelectedProfileAction == SelectedProfileAction
                && model.SelectedProfile?.ProfileId == SelectedProfile?.ProfileId
                && model.SwitchLightpacsProfile == SwitchLightpacsProfile
                && model.SelectedLightPac?.Guid == SelectedLightPac?.Guid;
        }

        /// <summary>
        /// Profile and lightpac names are the user's own and are not translated.
        /// </summary>
        public void UpdateTranslations()
        {
        }
    }
}
