using System.Collections.Generic;
using System.Xml.Serialization;

namespace pclibCS.Connect
{
    /// <summary>
    /// A device or a group of devices in the TCP connection tree.
    /// </summary>
    public class TcpHiearchicalItem
    {
        public string Name { get; set; }
        public List<TcpHiearchicalItem> Items { get; set; }

        // Not stored, so the tree serializes; ConnectTcp.SetParents restores it after a load.
        [XmlIgnore]
        public TcpHiearchicalItem Parent { get; set; }

        public TcpHiearchicalItem()
        {
            Items = new List<TcpHiearchicalItem>();
        }

        public bool Validate()
        {
            return !string.IsNullOrWhiteSpace(Name);
        }
    }
}
