// Stand-in for the device service (Contract.LightingEffectsLib): the client of the light packs of the store.
using System;
using System.Collections.Generic;
using Contract.Common;

namespace Contract.LightingEffectsLib
{
    /// <summary>
    /// Reads and adds the light packs the device service holds, and sets the active one.
    /// </summary>
    public class LightingEffectsClient : IDisposable
    {
        /// <summary>
        /// All light packs.
        /// </summary>
        public List<LightingEffects> LoadLightPacsSync()
        {
            return DeviceStore.GetLightPacks();
        }

        /// <summary>
        /// The active light pack; null when none is active.
        /// </summary>
        public LightingEffects GetActiveLightPacSync()
        {
            return DeviceStore.GetActiveLightPack();
        }

        /// <summary>
        /// Adds a light pack with this name (as the lighting module does once one is made) and
        /// returns it with the id the device service gave it.
        /// </summary>
        public LightingEffects CreateLightPacSync(string name)
        {
            return DeviceStore.AddLightPack(name);
        }

        /// <summary>
        /// Makes the light pack with this id the active one. False when there is none with it.
        /// </summary>
        public bool SetActiveLightPacSync(Guid id)
        {
            return DeviceStore.SetActiveLightPack(id);
        }

        /// <summary>
        /// Nothing to release: the store lives in this process.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
