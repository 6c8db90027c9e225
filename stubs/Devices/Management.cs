// Stand-in for the members of System.Management that Plugin.Core calls: the WMI classes
// WmiMonitorBrightness and WmiMonitorBrightnessMethods of one monitor, kept in DeviceState.
using System;
using System.Collections.Generic;
using Devices;

namespace System.Management
{
    public class ManagementScope
    {
        public ManagementScope(string path) { }
    }

    public class SelectQuery
    {
        public SelectQuery(string queryOrClassName)
        {
            string[] words = queryOrClassName.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            ClassName = words[words.Length - 1];
        }

        internal string ClassName { get; }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly SelectQuery _query;

        public ManagementObjectSearcher(ManagementScope scope, SelectQuery query)
        {
            _query = query;
        }

        public IEnumerable<ManagementObject> Get()
        {
            // One monitor answers both classes; any other class has no instances here.
            if (_query.ClassName.StartsWith("WmiMonitorBrightness"))
                yield return new ManagementObject();
        }

        public void Dispose() { }
    }

    public class ManagementObject
    {
        public object this[string propertyName] =>
            propertyName == "CurrentBrightness" ? DeviceState.Load().Brightness : null;

        public object InvokeMethod(string methodName, object[] args)
        {
            if (methodName != "WmiSetBrightness")
                throw new NotSupportedException(methodName);
            DeviceState.Change(s => s.Brightness = Convert.ToInt32(args[1]), s => s.Brightness.ToString(), "brightness");
            return null;
        }
    }
}
