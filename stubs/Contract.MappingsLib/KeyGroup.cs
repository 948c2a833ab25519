// Stand-in for the device service (Contract.MappingsLib): the keyboard-key assignment of a mapping, also used as a lighting key group.
using Contract.Common;

namespace Contract.MappingsLib
{
    /// <summary>
    /// A keyboard key assigned to a device key, with its turbo setting; in lighting data, a group
    /// of keys sharing one lightpack.
    /// </summary>
    public class KeyGroup
    {
        /// <summary>
        /// A key group with no key and turbo off.
        /// </summary>
        public KeyGroup()
        {
            TurboMode = new TurboGroup();
        }

        /// <summary>
        /// The key that is sent.
        /// </summary>
        public KeyAssignment KeyAssignment { get; set; }

        /// <summary>
        /// Turbo setting of the key.
        /// </summary>
        public TurboGroup TurboMode { get; internal set; }

        /// <summary>
        /// Guid (text) of the lightpack the keys use.
        /// </summary>
        public string LightpackGuid { get; set; }

        /// <summary>
        /// Keys of the lighting group.
        /// </summary>
        public ObservableList<KeyMap> Keys { get; set; }

        internal KeyGroup Copy()
        {
            var copy = (KeyGroup)MemberwiseClone();
            copy.KeyAssignment = KeyAssignment?.Copy();
            copy.TurboMode = TurboMode?.Copy();
            copy.Keys = Keys == null ? null : new ObservableList<KeyMap>(Keys);
            return copy;
        }
    }

    /// <summary>
    /// A keyboard key as the device sends it.
    /// </summary>
    public class KeyAssignment
    {
        /// <summary>
        /// Scan code of the key.
        /// </summary>
        public ushort Scancode { get; set; }

        /// <summary>
        /// Windows virtual-key code of the key.
        /// </summary>
        public ushort VirtualKey { get; set; }

        /// <summary>
        /// Which of the left/right twins the key is.
        /// </summary>
        public ExtendedKey ExtendedKey { get; set; }

        /// <summary>
        /// Modifiers sent with the key.
        /// </summary>
        public Modifier Modifier { get; set; }

        internal KeyAssignment Copy()
        {
            return (KeyAssignment)MemberwiseClone();
        }
    }

    /// <summary>
    /// Turbo (auto-repeat) setting of a key or mouse button.
    /// </summary>
    public class TurboGroup
    {
        /// <summary>
        /// Whether turbo is on.
        /// </summary>
        public bool IsTurbo { get; set; }

        /// <summary>
        /// Repeats per second while turbo is on.
        /// </summary>
        public int KeysPerSecond { get; set; }

        internal TurboGroup Copy()
        {
            return (TurboGroup)MemberwiseClone();
        }
    }
}
