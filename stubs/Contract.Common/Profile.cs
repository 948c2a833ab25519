// Stand-in for the device service (Contract.Common): the data contract of a device profile.
using System;

namespace Contract.Common
{
    /// <summary>
    /// A profile of a device. Two profiles are equal when their ProfileId is.
    /// </summary>
    public class Profile
    {
        #region Properties

        /// <summary>
        /// Id of the profile.
        /// </summary>
        public Guid ProfileId { get; set; }

        /// <summary>
        /// Name of the profile.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The device the profile belongs to.
        /// </summary>
        public Device Device { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Profiles are equal by ProfileId.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Profile other && other.ProfileId == ProfileId;
        }

        /// <summary>
        /// Hash of ProfileId.
        /// </summary>
        public override int GetHashCode()
        {
            return ProfileId.GetHashCode();
        }

        /// <summary>
        /// A copy of this profile that shares its Device.
        /// </summary>
        internal Profile Copy()
        {
            return new Profile { ProfileId = ProfileId, Name = Name, Device = Device };
        }

        #endregion
    }
}
