// Stand-in for the device service (Contract.MappingsLib): the mappings of one profile of a device.
using System.Collections.Generic;
using Contract.Common;

namespace Contract.MappingsLib
{
    /// <summary>
    /// The mappings of a profile of a device.
    /// </summary>
    public class Mappings
    {
        /// <summary>
        /// An empty mapping list.
        /// </summary>
        public Mappings()
        {
            MappingList = new List<Mapping>();
        }

        /// <summary>
        /// The device.
        /// </summary>
        public Device Device { get; set; }

        /// <summary>
        /// The profile the mappings belong to.
        /// </summary>
        public Profile Profile { get; set; }

        /// <summary>
        /// The mappings, one per key and layer.
        /// </summary>
        public List<Mapping> MappingList { get; set; }
    }
}
