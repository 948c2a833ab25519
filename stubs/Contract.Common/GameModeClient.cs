// Stand-in for the device service (Contract.Common): the client that switches the game mode of a device.
using System;

namespace Contract.Common
{
    /// <summary>
    /// Switches the game mode the device service keeps for each device.
    /// </summary>
    public class GameModeClient : IDisposable
    {
        /// <summary>
        /// Switches the game mode of the device on or off; the service sends OnGameModeStateChanged
        /// when the state changed. False when the service does not know the device.
        /// </summary>
        public bool SetGameModeState(long handle, bool state)
        {
            return DeviceStore.SetGameModeState(handle, state);
        }

        /// <summary>
        /// Nothing to release: the store lives in this process.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
