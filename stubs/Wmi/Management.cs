// Stand-in for WMI (System.Management), which is part of the Windows host and does not run on
// these machines. It models a machine whose WMI classes have no instances: GetInstances returns an
// empty collection. Only the members that FingerprintedDataProtector calls are here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementClass : IDisposable
    {
        public ManagementClass(string path)
        {
        }

        /// <summary>
        /// The class's instances: none on a machine without WMI.
        /// </summary>
        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(new List<ManagementObject>());
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        /// <summary>
        /// A property's value; an unknown property throws, as WMI does.
        /// </summary>
        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }

        public void Dispose()
        {
        }
    }
}
