namespace Ixtelin.JamieChroma.UIModels
{
    /// <summary>
    /// The message shown by the switch-profile and switch-lighting editors; the panel stores it in
    /// the Tag of its CanSwitchProfiles element.
    /// </summary>
    public enum CanSwitchProfilesMessage
    {
        /// <summary>There is something to switch to.</summary>
        CanSwitchProfiles,

        /// <summary>The device has no other profile to switch to.</summary>
        NoProfilesFound,

        /// <summary>No light pack has been created yet.</summary>
        NoLightPacksCreated
    }
}
