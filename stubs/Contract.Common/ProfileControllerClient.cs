// Stand-in for the device service (Contract.Common): the client for the profiles of a device.
using System;
using System.Collections.Generic;

namespace Contract.Common
{
    /// <summary>
    /// Reads and sets the profiles the device service holds.
    /// </summary>
    public class ProfileControllerClient : IDisposable
    {
        /// <summary>
        /// Adds the profile, or takes its new name, and makes it the active profile of its
        /// device. A device the service does not know yet is added with it (and gets its Handle).
        /// False when the profile names no device.
        /// </summary>
        public bool Set(Profile profile)
        {
            return DeviceStore.SetProfile(profile);
        }

        /// <summary>
        /// The active profile of the device; null when it has none.
        /// </summary>
        public Profile GetActiveProfileByDeviceHandle(long handle)
        {
            return DeviceStore.GetActiveProfile(handle);
        }

        /// <summary>
        /// The profiles of the device, in the order they were added.
        /// </summary>
        public List<Profile> GetProfilesByDeviceHandle(long handle)
        {
            return DeviceStore.GetProfiles(handle);
        }

        /// <summary>
        /// The lighting brightness (0 to 100 percent) the device service keeps for the profile.
        /// </summary>
        public int GetBrightness(Profile profile)
        {
            return DeviceStore.GetBrightness(profile.ProfileId);
        }

        /// <summary>
        /// Keeps the lighting brightness (0 to 100 percent) of the profile.
        /// </summary>
        public void SetBrightness(Profile profile, int brightness)
        {
            DeviceStore.SetBrightness(profile.ProfileId, brightness);
        }

        /// <summary>
        /// Nothing to release: the store lives in this process.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
