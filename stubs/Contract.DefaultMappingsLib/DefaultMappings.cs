// Stand-in for the device service (Contract.DefaultMappingsLib): the factory mappings of a device.
using System.Collections.Generic;
using Contract.MappingsLib;

namespace Contract.DefaultMappingsLib
{
    /// <summary>
    /// The factory mappings of a device.
    /// </summary>
    public class DefaultMappings
    {
        /// <summary>
        /// An empty list.
        /// </summary>
        public DefaultMappings()
        {
            MappingList = new List<Mapping>();
        }

        /// <summary>
        /// The factory mappings, one per key and layer.
        /// </summary>
        public List<Mapping> MappingList { get; set; }
    }
}
