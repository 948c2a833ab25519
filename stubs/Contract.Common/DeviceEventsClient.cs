// Stand-in for the device service (Contract.Common): the events the service sends when the store changes.
using System;
using System.Threading.Tasks;
using Contract.MappingsLib;

namespace Contract.Common
{
    /// <summary>
    /// The one source of device service events. Like the real service, it sends them from its
    /// own thread, one after another in the order the changes were made.
    /// </summary>
    public class DeviceEventsClient
    {
        #region Fields

        private static readonly DeviceEventsClient _instance = new DeviceEventsClient();
        private readonly object _queueLock = new object();
        private Task _queue = Task.FromResult(true);

        #endregion

        #region Events

        /// <summary>
        /// The active profile of a device changed (device, profile id).
        /// </summary>
        public event Action<Device, Guid> OnProfileChanged;

        /// <summary>
        /// The on-board memory of a device was reset (device, success).
        /// </summary>
        public event Action<Device, bool> OnEventResetOnboardMemChanged;

        /// <summary>
        /// Mappings were stored (the mappings that were set).
        /// </summary>
        public event Action<Mappings> OnMappingsChanged;

        /// <summary>
        /// The on-board memory of a device finished loading (device).
        /// </summary>
        public event Action<Device> OnEventLoadingOnboardMemCompleted;

        /// <summary>
        /// A profile was set active (device, profile id, success).
        /// </summary>
        public event Action<Device, Guid, bool> OnEventSetProfileChanged;

        /// <summary>
        /// A profile was renamed (device, profile id, success).
        /// </summary>
        public event Action<Device, Guid, bool> OnEventRenameProfileChanged;

        /// <summary>
        /// A profile was deleted (device, profile index, profile id, success).
        /// </summary>
        public event Action<Device, int, Guid, bool> OnEventDeleteProfileChanged;

        /// <summary>
        /// A profile was added (device, profile index, profile id, success).
        /// </summary>
        public event Action<Device, int, Guid, bool> OnEventAddProfileChanged;

        /// <summary>
        /// Mappings of a profile were set (device, profile index, profile id, mappings, success).
        /// </summary>
        public event Action<Device, int, Guid, Mappings, bool> OnEventSetMappingsChanged;

        /// <summary>
        /// The game mode of a device was switched on or off (device, state).
        /// </summary>
        public event Action<Device, bool> OnGameModeStateChanged;

        #endregion

        #region Methods

        private DeviceEventsClient()
        {
        }

        /// <summary>
        /// The one instance.
        /// </summary>
        public static DeviceEventsClient getInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Queues one event; it is sent after the ones queued before it, off the caller's thread.
        /// </summary>
        private void Send(Action send)
        {
            lock (_queueLock)
            {
                _queue = _queue.ContinueWith(_ => send(), TaskScheduler.Default);
            }
        }

        internal void RaiseProfileChanged(Device device, Guid profileId)
        {
            Send(() => OnProfileChanged?.Invoke(device, profileId));
        }

        internal void RaiseSetProfileChanged(Device device, Guid profileId, bool success)
        {
            Send(() => OnEventSetProfileChanged?.Invoke(device, profileId, success));
        }

        internal void RaiseRenameProfileChanged(Device device, Guid profileId, bool success)
        {
            Send(() => OnEventRenameProfileChanged?.Invoke(device, profileId, success));
        }

        internal void RaiseAddProfileChanged(Device device, int index, Guid profileId, bool success)
        {
            Send(() => OnEventAddProfileChanged?.Invoke(device, index, profileId, success));
        }

        internal void RaiseMappingsChanged(Mappings mappings)
        {
            Send(() => OnMappingsChanged?.Invoke(mappings));
        }

        internal void RaiseSetMappingsChanged(Device device, int index, Guid profileId, Mappings mappings, bool success)
        {
            Send(() => OnEventSetMappingsChanged?.Invoke(device, index, profileId, mappings, success));
        }

        internal void RaiseGameModeStateChanged(Device device, bool state)
        {
            Send(() => OnGameModeStateChanged?.Invoke(device, state));
        }

        #endregion
    }
}
