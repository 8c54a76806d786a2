using System.Collections.Generic;
using System.Data;

namespace DevOperate
{
    /// <summary>
    /// One device's model, built by DevHelper.InlitDevMess from its module and default-value tables.
    /// </summary>
    public class DevMess
    {
        public DataRow CurRow { get; set; }
        public DevInterface Interface { get; set; }
        /// <summary>
        /// Channel → name, in the module table's order.
        /// </summary>
        public Dictionary<string, string> InputNames { get; } = new Dictionary<string, string>();
        public Dictionary<string, string> OutputNames { get; } = new Dictionary<string, string>();
        /// <summary>
        /// Module name → what its builder built: a Pro* block per channel, one for the device, or
        /// a channel's bands. Only the modules the tables list are here.
        /// </summary>
        public Dictionary<string, object> Modules { get; } = new Dictionary<string, object>();
        public List<string> MdList { get; set; }
        /// <summary>
        /// Error code → message.
        /// </summary>
        public Dictionary<uint, string> Err { get; } = new Dictionary<uint, string>();
    }
}
