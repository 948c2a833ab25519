// Stand-in for the device service (Contract.Common): the one in-process store every client reads and changes.
using System;
using System.Collections.Generic;
using System.Linq;
using Contract.DefaultMappingsLib;
using Contract.KeymappingsLib;
using Contract.LightingEffectsLib;
using Contract.MacroLib;
using Contract.MappingsLib;
using Contract.MappingStateLib;

namespace Contract.Common
{
    /// <summary>
    /// What the device service holds: devices, their profiles (one active per device), the
    /// mappings of each profile, the default mappings and keymaps of each device, macros, light
    /// packs and the mapping state. Every access takes one lock; callers get copies, so what they change stays
    /// theirs until they set it. Events are sent after the lock is released.
    /// </summary>
    internal static class DeviceStore
    {
        #region Types

        /// <summary>
        /// A device and what the store keeps for it.
        /// </summary>
        private class DeviceEntry
        {
            public Device Device;
            public readonly List<Profile> Profiles = new List<Profile>();
            public Guid ActiveProfileId;
            public readonly Dictionary<Guid, List<Mapping>> Mappings = new Dictionary<Guid, List<Mapping>>();
            public readonly List<Mapping> DefaultMappings = new List<Mapping>();
            public readonly List<Keymapping> Keymappings = new List<Keymapping>();
        }

        #endregion

        #region Fields

        private static readonly object _lock = new object();
        private static readonly List<DeviceEntry> _devices = new List<DeviceEntry>();
        private static long _nextHandle = 1;
        private static readonly List<Macro> _macros = new List<Macro>();
        private static readonly List<LightingEffects> _lightPacks = new List<LightingEffects>();
        private static LightingEffects _activeLightPack;
        private static uint _mappingState = 1;

        #endregion

        #region Devices and profiles

        /// <summary>
        /// The entry of the device with this handle, or null.
        /// </summary>
        private static DeviceEntry Find(long handle)
        {
            return handle == 0 ? null : _devices.FirstOrDefault(d => d.Device.Handle == handle);
        }

        /// <summary>
        /// Adds or updates the profile and makes it the active one of its device. A device the
        /// store does not know yet is added first and gets its handle. False when the profile
        /// names no device.
        /// </summary>
        internal static bool SetProfile(Profile profile)
        {
            if (profile?.Device == null)
            {
                return false;
            }
            Device device;
            int addedIndex = -1;
            bool renamed = false;
            bool activated = false;
            lock (_lock)
            {
                DeviceEntry entry = Find(profile.Device.Handle);
                if (entry == null)
                {
                    if (profile.Device.Handle == 0)
                    {
                        profile.Device.Handle = _nextHandle;
                    }
                    _nextHandle = Math.Max(_nextHandle, profile.Device.Handle) + 1;
                    entry = new DeviceEntry { Device = profile.Device };
                    entry.DefaultMappings.AddRange(DeviceKeys.DefaultMappings(profile.Device));
                    _devices.Add(entry);
                }
                device = entry.Device;

                int index = entry.Profiles.FindIndex(p => p.ProfileId == profile.ProfileId);
                if (index < 0)
                {
                    Profile stored = profile.Copy();
                    stored.Device = device;
                    entry.Profiles.Add(stored);
                    entry.Mappings[stored.ProfileId] = entry.DefaultMappings.Select(m => new Mapping(m)).ToList();
                    addedIndex = entry.Profiles.Count - 1;
                }
                else if (entry.Profiles[index].Name != profile.Name)
                {
                    entry.Profiles[index].Name = profile.Name;
                    renamed = true;
                }

                if (entry.ActiveProfileId != profile.ProfileId)
                {
                    entry.ActiveProfileId = profile.ProfileId;
                    activated = true;
                }
            }

            DeviceEventsClient events = DeviceEventsClient.getInstance();
            if (addedIndex >= 0)
            {
                events.RaiseAddProfileChanged(device, addedIndex, profile.ProfileId, true);
            }
            if (renamed)
            {
                events.RaiseRenameProfileChanged(device, profile.ProfileId, true);
            }
            if (activated)
            {
                events.RaiseProfileChanged(device, profile.ProfileId);
                events.RaiseSetProfileChanged(device, profile.ProfileId, true);
            }
            return true;
        }

        /// <summary>
        /// Copies of the profiles of the device, in the order they were added.
        /// </summary>
        internal static List<Profile> GetProfiles(long handle)
        {
            lock (_lock)
            {
                DeviceEntry entry = Find(handle);
                return entry == null ? new List<Profile>() : entry.Profiles.Select(p => p.Copy()).ToList();
            }
        }

        /// <summary>
        /// A copy of the active profile of the device, or null.
        /// </summary>
        internal static Profile GetActiveProfile(long handle)
        {
            lock (_lock)
            {
                DeviceEntry entry = Find(handle);
                return entry?.Profiles.FirstOrDefault(p => p.ProfileId == entry.ActiveProfileId)?.Copy();
            }
        }

        /// <summary>
        /// The keymaps of the device, in the order they were added (an empty list when it has none).
        /// </summary>
        internal static List<Keymapping> GetKeymappings(long handle)
        {
            lock (_lock)
            {
                DeviceEntry entry = Find(handle);
                return entry == null ? new List<Keymapping>() : entry.Keymappings.ToList();
            }
        }

        /// <summary>
        /// Adds a keymap with a new id to the device and returns it; null when the store does not
        /// know the device.
        /// </summary>
        internal static Keymapping AddKeymapping(long handle, string name)
        {
            lock (_lock)
            {
                DeviceEntry entry = Find(handle);
                if (entry == null)
                {
                    return null;
                }
                var keymapping = new Keymapping { Id = Guid.NewGuid(), Name = name };
                entry.Keymappings.Add(keymapping);
                return keymapping;
            }
        }

        #endregion

        #region Mappings

        /// <summary>
        /// Copies of the mappings of the device's active profile (an empty list when it has none).
        /// </summary>
        internal static Mappings GetMappings(long handle)
        {
            lock (_lock)
            {
                DeviceEntry entry = Find(handle);
                var result = new Mappings { Device = entry?.Device };
                Profile active = entry?.Profiles.FirstOrDefault(p => p.ProfileId == entry.ActiveProfileId);
                if (active != null)
                {
                    result.Profile = active.Copy();
                    result.MappingList = entry.Mappings[active.ProfileId].Select(m => new Mapping(m)).ToList();
                }
                return result;
            }
        }

        /// <summary>
        /// Stores the given mappings in the profile they name (the device's active profile when
        /// they name none): each replaces the stored mapping of the same key and layer, or is
        /// added. Sends the set-mappings and mappings-changed events.
        /// </summary>
        internal static void SetMappings(Mappings mappings)
        {
            if (mappings?.MappingList == null)
            {
                return;
            }
            Device device;
            int index;
            Mappings stored;
            lock (_lock)
            {
                DeviceEntry entry = null;
                Guid profileId = Guid.Empty;
                if (mappings.Profile != null)
                {
                    entry = _devices.FirstOrDefault(d => d.Profiles.Any(p => p.ProfileId == mappings.Profile.ProfileId));
                    profileId = mappings.Profile.ProfileId;
                }
                if (entry == null && mappings.Device != null)
                {
                    entry = Find(mappings.Device.Handle);
                    profileId = entry?.ActiveProfileId ?? Guid.Empty;
                }
                index = entry?.Profiles.FindIndex(p => p.ProfileId == profileId) ?? -1;
                if (index < 0)
                {
                    return;
                }

                List<Mapping> list = entry.Mappings[profileId];
                foreach (Mapping mapping in mappings.MappingList.Where(m => m != null))
                {
                    int at = list.FindIndex(m => m.IsSameKey(mapping) && m.IsHyperShift == mapping.IsHyperShift);
                    if (at >= 0)
                    {
                        list[at] = new Mapping(mapping);
                    }
                    else
                    {
                        list.Add(new Mapping(mapping));
                    }
                }

                device = entry.Device;
                stored = new Mappings
                {
                    Device = device,
                    Profile = entry.Profiles[index].Copy(),
                    MappingList = list.Select(m => new Mapping(m)).ToList()
                };
            }

            DeviceEventsClient events = DeviceEventsClient.getInstance();
            events.RaiseSetMappingsChanged(device, index, stored.Profile.ProfileId, stored, true);
            events.RaiseMappingsChanged(stored);
        }

        /// <summary>
        /// Copies of the default mappings of the device (an empty list when it has none).
        /// </summary>
        internal static DefaultMappings GetDefaultMappings(long handle)
        {
            lock (_lock)
            {
                var result = new DefaultMappings();
                DeviceEntry entry = Find(handle);
                if (entry != null)
                {
                    result.MappingList = entry.DefaultMappings.Select(m => new Mapping(m)).ToList();
                }
                return result;
            }
        }

        /// <summary>
        /// Records whether the mappings are applied (1) or not (0).
        /// </summary>
        internal static void SetMappingState(MappingState state)
        {
            if (state == null)
            {
                return;
            }
            lock (_lock)
            {
                _mappingState = state.State;
            }
        }

        #endregion

        #region Brightness

        /// <summary>
        /// The lighting brightness (0 to 100 percent) of each profile, by profile id.
        /// </summary>
        private static readonly Dictionary<Guid, int> _brightness = new Dictionary<Guid, int>();

        /// <summary>
        /// The brightness kept for the profile; full (100) until one is set.
        /// </summary>
        internal static int GetBrightness(Guid profileId)
        {
            lock (_lock)
            {
                return _brightness.TryGetValue(profileId, out int brightness) ? brightness : 100;
            }
        }

        /// <summary>
        /// Keeps the brightness of the profile.
        /// </summary>
        internal static void SetBrightness(Guid profileId, int brightness)
        {
            lock (_lock)
            {
                _brightness[profileId] = brightness;
            }
        }

        #endregion

        #region Macros and light packs

        /// <summary>
        /// All macros.
        /// </summary>
        internal static List<Macro> GetMacros()
        {
            lock (_lock)
            {
                return _macros.ToList();
            }
        }

        /// <summary>
        /// The macro with this id, or null.
        /// </summary>
        internal static Macro GetMacro(Guid id)
        {
            lock (_lock)
            {
                return _macros.FirstOrDefault(m => m.Guid == id);
            }
        }

        /// <summary>
        /// All light packs.
        /// </summary>
        internal static List<LightingEffects> GetLightPacks()
        {
            lock (_lock)
            {
                return _lightPacks.ToList();
            }
        }

        /// <summary>
        /// The active light pack, or null.
        /// </summary>
        internal static LightingEffects GetActiveLightPack()
        {
            lock (_lock)
            {
                return _activeLightPack;
            }
        }

        /// <summary>
        /// Adds a macro with a new id and returns it.
        /// </summary>
        internal static Macro AddMacro(string name, MacroType type)
        {
            var macro = new Macro
            {
                Guid = Guid.NewGuid(),
                Name = name,
                Type = type
            };
            lock (_lock)
            {
                _macros.Add(macro);
            }
            return macro;
        }

        /// <summary>
        /// Adds a light pack with a new id and returns it.
        /// </summary>
        internal static LightingEffects AddLightPack(string name)
        {
            var lightPack = new LightingEffects { Guid = Guid.NewGuid(), Name = name };
            lock (_lock)
            {
                _lightPacks.Add(lightPack);
            }
            return lightPack;
        }

        /// <summary>
        /// Makes the light pack with this id the active one. False when there is none with it.
        /// </summary>
        internal static bool SetActiveLightPack(Guid id)
        {
            lock (_lock)
            {
                LightingEffects lightPack = _lightPacks.FirstOrDefault(p => p.Guid == id);
                if (lightPack == null)
                {
                    return false;
                }
                _activeLightPack = lightPack;
                return true;
            }
        }

        #endregion

        #region Game mode

        /// <summary>
        /// The game mode state of each device that has had it switched, by handle (off until then).
        /// </summary>
        private static readonly Dictionary<long, bool> _gameModeStates = new Dictionary<long, bool>();

        /// <summary>
        /// Switches the game mode of the device on or off. Sends the game-mode event when the
        /// state changed; false when the store does not know the device.
        /// </summary>
        internal static bool SetGameModeState(long handle, bool state)
        {
            Device device;
            lock (_lock)
            {
                DeviceEntry entry = Find(handle);
                if (entry == null)
                {
                    return false;
                }
                _gameModeStates.TryGetValue(handle, out bool current);
                if (current == state)
                {
                    return true;
                }
                _gameModeStates[handle] = state;
                device = entry.Device;
            }

            DeviceEventsClient.getInstance().RaiseGameModeStateChanged(device, state);
            return true;
        }

        #endregion
    }
}
