// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the profile and keymap navigation actions.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// A profile or keymap navigation action (localized). The order is part of the contract:
    /// profile navigation lies in None &lt; x &lt;= NextProfile, keymap navigation in
    /// PrevKeymap &lt;= x &lt;= ModularKeymap, and the two "switch to one" actions lie outside both.
    /// A value of -1 means "not set". Names that stand for one action share its value.
    /// </summary>
    public enum InterDevice_ProfileNavigationAssignment
    {
        [StringValue("None")]
        None = 0,

        #region Profile navigation

        [StringValue("Previous Profile")]
        PrevProfile = 1,
        PREVIOUS = PrevProfile,
        Profile_Previous = PrevProfile,
        Previous = PrevProfile,
        ProfilePrevious = PrevProfile,
        PreviousProfile = PrevProfile,

        [StringValue("First Profile")]
        FirstProfile = 2,

        [StringValue("Last Profile")]
        LastProfile = 3,

        [StringValue("Profile 1")]
        Profile_1 = 4,

        [StringValue("Profile 2")]
        Profile_2 = 5,

        [StringValue("Default Profile")]
        DefaultProfile = 6,

        [StringValue("Cycle Up Profiles")]
        CYCLENEXT = 7,
        Up = CYCLENEXT,
        ProfileChecklist = CYCLENEXT,
        CycleProfile = CYCLENEXT,

        [StringValue("Cycle Down Profiles")]
        CYCLEPREVIOUS = 8,
        Down = CYCLEPREVIOUS,
        ProfileChecklistReverse = CYCLEPREVIOUS,

        [StringValue("Next Profile")]
        NextProfile = 9,
        NEXT = NextProfile,
        Profile_Next = NextProfile,
        Next = NextProfile,
        ProfileNext = NextProfile,

        #endregion

        #region Keymap navigation

        [StringValue("Previous Keymap")]
        PrevKeymap = 10,
        KEYMAPPREVIOUS = PrevKeymap,
        SwitchKeyMap_Previous = PrevKeymap,
        KeyMapPrevious = PrevKeymap,
        PreviousKeyMapWindows = PrevKeymap,
        MoveToPreviousKeyMapping = PrevKeymap,

        [StringValue("Next Keymap")]
        NextKeymap = 11,
        KEYMAPNEXT = NextKeymap,
        SwitchKeyMap_Next = NextKeymap,
        KeyMapNext = NextKeymap,
        NextKeyMapWindows = NextKeymap,
        MoveToNextKeyMapping = NextKeymap,

        [StringValue("First Keymap")]
        FirstKeymap = 12,

        [StringValue("Last Keymap")]
        LastKeymap = 13,

        [StringValue("Keymap 1")]
        SwitchKeyMap_Profile1 = 14,

        [StringValue("Keymap 2")]
        SwitchKeyMap_Profile2 = 15,

        [StringValue("Cycle Up Keymaps")]
        KEYMAPCYCLENEXT = 16,
        KeyMapUp = KEYMAPCYCLENEXT,
        KeyMapChecklist = KEYMAPCYCLENEXT,
        CycleUpKeyMapping = KEYMAPCYCLENEXT,

        [StringValue("Cycle Down Keymaps")]
        KEYMAPCYCLEPREVIOUS = 17,
        KeyMapDown = KEYMAPCYCLEPREVIOUS,
        KeyMapChecklistReverse = KEYMAPCYCLEPREVIOUS,
        CycleDownKeyMapping = KEYMAPCYCLEPREVIOUS,

        [StringValue("Modular Keymap")]
        ModularKeymap = 18,

        #endregion

        #region Switch to one keymap or profile

        [StringValue("Switch Keymap")]
        SwitchLightpacs = 19,
        KEYMAP = SwitchLightpacs,
        SwitchKeyMap_ExactKeyMap = SwitchLightpacs,
        SwitchKeyMapProfile = SwitchLightpacs,
        KeymappingNavigation = SwitchLightpacs,
        KeyMapWindows = SwitchLightpacs,
        SelectedKeyMapping = SwitchLightpacs,

        [StringValue("Switch Profile")]
        SwitchLightpacsProfile = 20,
        SWITCH = SwitchLightpacsProfile,
        Profile_Custom = SwitchLightpacsProfile,
        SwitchProfile = SwitchLightpacsProfile,
        LoadProfile = SwitchLightpacsProfile,
        SwitchGameProfile = SwitchLightpacsProfile,
        SelectedProfile = SwitchLightpacsProfile

        #endregion
    }
}
