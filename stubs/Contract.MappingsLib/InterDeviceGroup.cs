// Stand-in for the device service (Contract.MappingsLib): the inter-device assignment of a mapping (an action on another device).
using System;
using System.Collections.Generic;
using System.Linq;
using Contract.Common;
using Contract.LightingEffectsLib;

namespace Contract.MappingsLib
{
    /// <summary>
    /// An action a key performs on another device: sensitivity, keymap or profile switch.
    /// </summary>
    public class InterDeviceGroup
    {
        /// <summary>
        /// An empty inter-device group with an empty keymap and no lightpacks.
        /// </summary>
        public InterDeviceGroup()
        {
            KeymapGroup = new KeymapGroup();
            Lightpacks = new List<TLightpackGrouping>();
        }

        /// <summary>
        /// Product id of the other device.
        /// </summary>
        public uint PID { get; set; }

        /// <summary>
        /// Edition id of the other device.
        /// </summary>
        public uint EID { get; set; }

        /// <summary>
        /// Kind of action.
        /// </summary>
        public InterDeviceType InterDeviceType { get; set; }

        /// <summary>
        /// Sensitivity action.
        /// </summary>
        public SensitivityGroup SensitivityGroup { get; set; }

        /// <summary>
        /// Keymap action.
        /// </summary>
        public KeymapGroup KeymapGroup { get; set; }

        /// <summary>
        /// Id of the profile the action targets.
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Profile switched to.
        /// </summary>
        public Profile ProfileGroup { get; set; }

        /// <summary>
        /// Lightpack switched with the profile; Guid.Empty for none.
        /// </summary>
        public Guid LightpackGuid { get; set; }

        /// <summary>
        /// Profile navigation action.
        /// </summary>
        public ProfileNavigationGroup ProfileNavigationGroup { get; set; }

        /// <summary>
        /// Lightpacks of the other device's lighting.
        /// </summary>
        public List<TLightpackGrouping> Lightpacks { get; internal set; }

        internal InterDeviceGroup Copy()
        {
            var copy = (InterDeviceGroup)MemberwiseClone();
            copy.SensitivityGroup = SensitivityGroup?.Copy();
            copy.KeymapGroup = KeymapGroup?.Copy();
            copy.ProfileGroup = ProfileGroup?.Copy();
            copy.ProfileNavigationGroup = ProfileNavigationGroup?.Copy();
            copy.Lightpacks = Lightpacks?.ToList();
            return copy;
        }
    }
}
