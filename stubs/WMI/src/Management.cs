// Stands in for WMI (the framework's System.Management), which Mono does not implement: the classes and members the
// client calls. Win32_NetworkAdapterConfiguration (the remote desktop's local address) is answered from the machine's
// network adapters; other classes are not served (as under Mono's own copy).
// STUB_WMI_IPADDRESS, when set, is the address the adapters report in place of their own: two clients on one machine
// each need their own (the remote desktop refuses a viewer of the local address), e.g. 127.0.0.2 and 127.0.0.3.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    public class ObjectQuery
    {
        public ObjectQuery(string query) { QueryString = query; }
        public string QueryString { get; private set; }
    }

    /// <summary>A WQL "select * from Class" query.</summary>
    public class SelectQuery : ObjectQuery
    {
        public SelectQuery(string queryOrClassName) : base(queryOrClassName) { }

        internal string ClassName
        {
            get
            {
                string q = QueryString.Trim();
                int from = q.IndexOf(" from ", StringComparison.OrdinalIgnoreCase);
                return from < 0 ? q : q.Substring(from + 6).Trim().Split(' ')[0];
            }
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value) { Value = value; }
        public object Value { get; set; }
    }

    public class PropertyDataCollection : IEnumerable
    {
        private readonly Dictionary<string, PropertyData> _properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        internal void Add(string name, object value) { _properties[name] = new PropertyData(value); }

        /// <summary>Throws for a property the class lacks, as WMI does ("Not found").</summary>
        public PropertyData this[string propertyName]
        {
            get
            {
                PropertyData data;
                if (!_properties.TryGetValue(propertyName, out data)) throw new ManagementException("Not found");
                return data;
            }
        }

        public IEnumerator GetEnumerator() { return _properties.Values.GetEnumerator(); }
    }

    public class ManagementBaseObject : Component
    {
        private readonly PropertyDataCollection _properties = new PropertyDataCollection();

        public virtual PropertyDataCollection Properties { get { return _properties; } }

        public object this[string propertyName] { get { return Properties[propertyName].Value; } }
    }

    public class ManagementObject : ManagementBaseObject
    {
        public new void Dispose() { base.Dispose(); }
    }

    public class ManagementClass : ManagementObject
    {
        private readonly string _className;

        public ManagementClass(string path) { _className = path; }

        public ManagementObjectCollection GetInstances() { return new ManagementObjectCollection(Instances.Of(_className)); }
    }

    public class ManagementObjectSearcher : Component
    {
        private readonly ObjectQuery _query;

        public ManagementObjectSearcher(ObjectQuery query) { _query = query; }

        public ManagementObjectCollection Get()
        {
            SelectQuery select = _query as SelectQuery ?? new SelectQuery(_query.QueryString);
            return new ManagementObjectCollection(Instances.Of(select.ClassName));
        }
    }

    public class ManagementObjectCollection : ICollection, IDisposable
    {
        private readonly List<ManagementBaseObject> _objects;

        internal ManagementObjectCollection(List<ManagementBaseObject> objects) { _objects = objects; }

        public int Count { get { return _objects.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }
        public void CopyTo(Array array, int index) { ((ICollection)_objects).CopyTo(array, index); }
        public void Dispose() { }

        public ManagementObjectEnumerator GetEnumerator() { return new ManagementObjectEnumerator(_objects); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            private readonly List<ManagementBaseObject> _objects;
            private int _index = -1;

            internal ManagementObjectEnumerator(List<ManagementBaseObject> objects) { _objects = objects; }

            public ManagementBaseObject Current { get { return _objects[_index]; } }
            object IEnumerator.Current { get { return Current; } }
            public bool MoveNext() { return ++_index < _objects.Count; }
            public void Reset() { _index = -1; }
            public void Dispose() { }
        }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    /// <summary>The instances of the classes served.</summary>
    internal static class Instances
    {
        internal static List<ManagementBaseObject> Of(string className)
        {
            if (string.Equals(className, "Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase)) return NetworkAdapterConfigurations();
            throw new NotImplementedException("WMI class " + className + " is not served by the stand-in");
        }

        /// <summary>One per network adapter other than the loopback: IPEnabled, and the IPAddress, IPSubnet (IPv4) and
        /// DefaultIPGateway arrays, null where the adapter has none, as WMI reports them.</summary>
        private static List<ManagementBaseObject> NetworkAdapterConfigurations()
        {
            string address = Environment.GetEnvironmentVariable("STUB_WMI_IPADDRESS");
            List<ManagementBaseObject> list = new List<ManagementBaseObject>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                IPInterfaceProperties ip = adapter.GetIPProperties();
                List<UnicastIPAddressInformation> unicast = ip.UnicastAddresses.Where(u => u.Address.AddressFamily == AddressFamily.InterNetwork).ToList();
                string[] addresses = unicast.Select(u => string.IsNullOrEmpty(address) ? u.Address.ToString() : address).ToArray();
                string[] subnets = unicast.Select(u => u.IPv4Mask.ToString()).ToArray();
                string[] gateways = ip.GatewayAddresses.Where(g => g.Address.AddressFamily == AddressFamily.InterNetwork).Select(g => g.Address.ToString()).ToArray();
                ManagementObject o = new ManagementObject();
                o.Properties.Add("IPEnabled", adapter.OperationalStatus == OperationalStatus.Up && addresses.Length > 0);
                o.Properties.Add("IPAddress", addresses.Length > 0 ? addresses : null);
                o.Properties.Add("IPSubnet", subnets.Length > 0 ? subnets : null);
                o.Properties.Add("DefaultIPGateway", gateways.Length > 0 ? gateways : null);
                list.Add(o);
            }
            return list;
        }
    }
}
