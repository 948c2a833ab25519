// Stand-in for the device service (Contract.MappingsLib): the mapping of one device key (what the key does, on which layer).
using Contract.Common;
using Contract.LightingEffectsLib;

namespace Contract.MappingsLib
{
    /// <summary>
    /// What one device key does. The key is named by KeyInput (HID id and page), DKMInput or
    /// MouseInput; MappingGroup tells which of the groups holds the assignment.
    /// </summary>
    public class Mapping
    {
        #region Constructors

        /// <summary>
        /// An empty mapping whose assignment groups are ready to be filled.
        /// </summary>
        public Mapping()
        {
            DKMInput = string.Empty;
            MouseInput = string.Empty;
            KeyInput = new KeyInput();
            MouseGroup = new MouseGroup();
            LightingGroup = new LightingGroup();
            MacroGroup = new MacroGroup();
            MultimediaGroup = new MultimediaGroup();
            Windows8CharmsGroup = new Windows8CharmsGroup();
            WindowsShortcutGroup = new WindowsShortcutGroup();
            InterDeviceGroup = new InterDeviceGroup();
            TextBlockGroup = new TextBlockGroup();
            ProfileGroup = new Profile();
            LightpacGroup = new LightingEffects();
            ProfileNavigationGroup = new ProfileNavigationGroup();
            LaunchGroup = new LaunchGroup();
        }

        /// <summary>
        /// A deep copy of source; with no source, the same as new Mapping().
        /// </summary>
        public Mapping(Mapping source) : this()
        {
            if (source == null)
            {
                return;
            }
            DKMInput = source.DKMInput;
            MouseInput = source.MouseInput;
            KeyInput = source.KeyInput?.Copy() ?? new KeyInput();
            ButtonKeyInput = source.ButtonKeyInput?.Copy();
            IsHyperShift = source.IsHyperShift;
            IsDefault = source.IsDefault;
            MappingGroup = source.MappingGroup;
            ProfileNavigationGroup = source.ProfileNavigationGroup?.Copy() ?? new ProfileNavigationGroup();
            ProfileGroup = source.ProfileGroup?.Copy() ?? new Profile();
            // A lightpack is named, not owned, by the mapping: the reference is kept.
            LightpacGroup = source.LightpacGroup ?? new LightingEffects();
            LightingGroup = source.LightingGroup?.Copy() ?? new LightingGroup();
            TextBlockGroup = source.TextBlockGroup?.Copy() ?? new TextBlockGroup();
            KeyGroup = source.KeyGroup?.Copy();
            MouseGroup = source.MouseGroup?.Copy() ?? new MouseGroup();
            SensitivityGroup = source.SensitivityGroup?.Copy();
            InterDeviceGroup = source.InterDeviceGroup?.Copy() ?? new InterDeviceGroup();
            MacroGroup = source.MacroGroup?.Copy() ?? new MacroGroup();
            LaunchGroup = source.LaunchGroup?.Copy() ?? new LaunchGroup();
            MultimediaGroup = source.MultimediaGroup?.Copy() ?? new MultimediaGroup();
            WindowsShortcutGroup = source.WindowsShortcutGroup?.Copy() ?? new WindowsShortcutGroup();
            Windows8CharmsGroup = source.Windows8CharmsGroup?.Copy() ?? new Windows8CharmsGroup();
        }

        #endregion

        #region Key

        /// <summary>
        /// Name of the dial/wheel/DKM input the mapping is for; empty for other keys.
        /// </summary>
        public string DKMInput { get; internal set; }

        /// <summary>
        /// Name of the mouse input the mapping is for; empty for other keys.
        /// </summary>
        public string MouseInput { get; internal set; }

        /// <summary>
        /// HID id and page of the key.
        /// </summary>
        public KeyInput KeyInput { get; internal set; }

        /// <summary>
        /// HID id and page of the hardware button, when the device reports one.
        /// </summary>
        public KeyInput ButtonKeyInput { get; internal set; }

        /// <summary>
        /// Whether the mapping is on the Hypershift (second) layer.
        /// </summary>
        public bool IsHyperShift { get; set; }

        /// <summary>
        /// Whether the key has its factory assignment.
        /// </summary>
        public bool IsDefault { get; set; }

        #endregion

        #region Assignment

        /// <summary>
        /// Which group holds the assignment.
        /// </summary>
        public MappingGroup MappingGroup { get; set; }

        /// <summary>
        /// Profile navigation assignment.
        /// </summary>
        public ProfileNavigationGroup ProfileNavigationGroup { get; set; }

        /// <summary>
        /// Profile switched to.
        /// </summary>
        public Profile ProfileGroup { get; set; }

        /// <summary>
        /// Lightpack switched to.
        /// </summary>
        public LightingEffects LightpacGroup { get; set; }

        /// <summary>
        /// Lighting (brightness) assignment.
        /// </summary>
        public LightingGroup LightingGroup { get; set; }

        /// <summary>
        /// Text typed by the key.
        /// </summary>
        public TextBlockGroup TextBlockGroup { get; internal set; }

        /// <summary>
        /// Keyboard key assignment; null when the key sends no keyboard key.
        /// </summary>
        public KeyGroup KeyGroup { get; set; }

        /// <summary>
        /// Mouse-button assignment.
        /// </summary>
        public MouseGroup MouseGroup { get; set; }

        /// <summary>
        /// Sensitivity assignment.
        /// </summary>
        public SensitivityGroup SensitivityGroup { get; set; }

        /// <summary>
        /// Inter-device assignment.
        /// </summary>
        public InterDeviceGroup InterDeviceGroup { get; internal set; }

        /// <summary>
        /// Macro assignment.
        /// </summary>
        public MacroGroup MacroGroup { get; set; }

        /// <summary>
        /// Launch assignment.
        /// </summary>
        public LaunchGroup LaunchGroup { get; set; }

        /// <summary>
        /// Multimedia assignment.
        /// </summary>
        public MultimediaGroup MultimediaGroup { get; set; }

        /// <summary>
        /// Windows shortcut assignment.
        /// </summary>
        public WindowsShortcutGroup WindowsShortcutGroup { get; set; }

        /// <summary>
        /// Windows 8 charms assignment.
        /// </summary>
        public Windows8CharmsGroup Windows8CharmsGroup { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Whether other is a mapping of the same device key (on either layer).
        /// </summary>
        public bool IsSameKey(Mapping other)
        {
            if (other == null)
            {
                return false;
            }
            return KeyInput.HID_Id == other.KeyInput.HID_Id
                && KeyInput.HID_Page == other.KeyInput.HID_Page
                && DKMInput == other.DKMInput
                && MouseInput == other.MouseInput;
        }

        #endregion
    }
}
