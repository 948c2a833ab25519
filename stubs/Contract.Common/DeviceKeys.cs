// Stand-in for the device itself: the keys a product reports to the device service, and what each
// key does by default. Only the product this panel serves (620) is known.
using System.Collections.Generic;
using Contract.MappingsLib;

namespace Contract.Common
{
    /// <summary>
    /// The keys of a device as the device reports them: the name the service gives its mappings
    /// (DKMInput), the HID id and page, and the key's factory function.
    /// </summary>
    internal static class DeviceKeys
    {
        #region Fields

        private const ushort KeyboardPage = 7;
        private const ushort ConsumerPage = 12;
        private const ushort VendorPage = 65280;

        #endregion

        #region Methods

        /// <summary>
        /// The factory mapping of each key of the device; empty for a product it does not know.
        /// </summary>
        internal static List<Mapping> DefaultMappings(Device device)
        {
            var mappings = new List<Mapping>();
            if (device.Product_ID != 620)
            {
                return mappings;
            }

            for (int i = 1; i <= 6; i++)
            {
                mappings.Add(Key("DK" + i, (ushort)i, VendorPage, 0, 0));
            }
            mappings.Add(Media("DIAL_CLICK", 7, VendorPage, MultimediaAssignment.Mute));
            mappings.Add(Media("DIAL_RIGHT_ROTATION", 8, VendorPage, MultimediaAssignment.MultimediaNext));
            mappings.Add(Media("DIAL_LEFT_ROTATION", 9, VendorPage, MultimediaAssignment.VolumeDown));
            mappings.Add(Media("MEDIA_PREV", 182, ConsumerPage, MultimediaAssignment.MediaPrevTrack));
            mappings.Add(Media("MEDIA_PAUSE_PLAY", 205, ConsumerPage, MultimediaAssignment.MediaPlayPause));
            mappings.Add(Media("MEDIA_NEXT", 181, ConsumerPage, MultimediaAssignment.MediaNextTrack));

            // F1-F10 are scan codes 0x3B-0x44, F11 and F12 are 0x57 and 0x58; virtual keys 0x70-0x7B.
            for (int i = 0; i < 12; i++)
            {
                ushort scanCode = (ushort)(i < 10 ? 0x3B + i : 0x57 + i - 10);
                mappings.Add(Key("F" + (i + 1), (ushort)(58 + i), KeyboardPage, scanCode, (ushort)(0x70 + i)));
            }
            // Print Screen, Windows and Menu are sent with the extended (E0) prefix.
            mappings.Add(Extended(Key("PRT_SC", 70, KeyboardPage, 0x37, 0x2C)));
            mappings.Add(Key("SCR_LK", 71, KeyboardPage, 0x46, 0x91));
            mappings.Add(Key("PAUSE", 72, KeyboardPage, 0x45, 0x13));
            mappings.Add(Extended(Key("Key_Window", 227, KeyboardPage, 0x5B, 0x5B)));
            mappings.Add(Extended(Key("Key_Menu", 101, KeyboardPage, 0x5D, 0x5D)));
            mappings.Add(Key("Key_Enter", 40, KeyboardPage, 0x1C, 0x0D));
            return mappings;
        }

        /// <summary>
        /// A key that sends a keyboard key by default (none when the scan code is 0).
        /// </summary>
        private static Mapping Key(string name, ushort hidId, ushort hidPage, ushort scanCode, ushort virtualKey)
        {
            Mapping mapping = Named(name, hidId, hidPage);
            mapping.MappingGroup = MappingGroup.KeyboardFunction;
            mapping.KeyGroup = new KeyGroup
            {
                KeyAssignment = new KeyAssignment { Scancode = scanCode, VirtualKey = virtualKey }
            };
            return mapping;
        }

        /// <summary>
        /// Marks the key of <paramref name="mapping"/> as sent with the extended (E0) prefix, as key recording does.
        /// </summary>
        private static Mapping Extended(Mapping mapping)
        {
            mapping.KeyGroup.KeyAssignment.Modifier = Modifier.NUMPAD;
            mapping.KeyGroup.KeyAssignment.ExtendedKey = ExtendedKey.RIGHT;
            return mapping;
        }

        /// <summary>
        /// A key that runs a multimedia action by default.
        /// </summary>
        private static Mapping Media(string name, ushort hidId, ushort hidPage, MultimediaAssignment assignment)
        {
            Mapping mapping = Named(name, hidId, hidPage);
            mapping.MappingGroup = MappingGroup.Multimedia;
            mapping.MultimediaGroup.MultimediaAssignment = assignment;
            return mapping;
        }

        private static Mapping Named(string name, ushort hidId, ushort hidPage)
        {
            var mapping = new Mapping { IsDefault = true, DKMInput = name };
            mapping.KeyInput.HID_Id = hidId;
            mapping.KeyInput.HID_Page = hidPage;
            return mapping;
        }

        #endregion
    }
}
