// Stand-in for the device service (Contract.LightingEffectsLib): the client that reads the light packs of the store.
using System;
using System.Collections.Generic;
using Contract.Common;

namespace Contract.LightingEffectsLib
{
    /// <summary>
    /// Reads the light packs the device service holds.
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
        /// Nothing to release: the store lives in this process.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
