// Stand-in for the device service (Contract.MappingStateLib): whether the device's mappings are applied.
namespace Contract.MappingStateLib
{
    /// <summary>
    /// Whether the mappings are applied: 1 on, 0 off.
    /// </summary>
    public class MappingState
    {
        /// <summary>
        /// 1 when the mappings are applied, 0 when they are not.
        /// </summary>
        public uint State { get; set; }
    }
}
