// STAND-IN for WMI (Windows Management Instrumentation) as the programs reach it through
// System.Management. Mono has no WMI (its System.Management throws NotImplementedException), so
// these classes keep the framework's namespace in an assembly of their own (WmiStub.dll), which
// the parts reference in place of the framework's. Only the members the built code calls exist.
// A query is the WQL the code writes: SELECT * or a list of properties, FROM one class, and an
// optional WHERE of Property = value terms joined by AND (strings in quotes, with backslash
// escapes; compared as WMI does, without regard to case). The class must be in the namespace of
// the scope (root\cimv2 when none is given); the result holds only the selected properties.
// The classes, their instances and events are in Machine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Options of a method call; the callers give none.
    /// </summary>
    public class InvokeMethodOptions
    {
    }

    public class PropertyData
    {
        private readonly string _name;
        private readonly object _value;

        internal PropertyData(string name, object value)
        {
            _name = name;
            _value = value;
        }

        public string Name
        {
            get { return _name; }
        }

        public object Value
        {
            get { return _value; }
        }

        public bool IsArray
        {
            get { return _value is Array; }
        }
    }

    public class PropertyDataCollection : IEnumerable
    {
        private readonly List<PropertyData> _properties;

        internal PropertyDataCollection(List<PropertyData> properties)
        {
            _properties = properties;
        }

        /// <summary>
        /// The property of that name (any case); a name the object lacks throws, as in WMI.
        /// </summary>
        public PropertyData this[string propertyName]
        {
            get
            {
                PropertyData tFound = _properties.Find(p => string.Equals(p.Name, propertyName, StringComparison.OrdinalIgnoreCase));
                if (tFound == null)
                {
                    throw new ManagementException("Not found");
                }
                return tFound;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _properties.GetEnumerator();
        }
    }

    public class ManagementBaseObject : IDisposable
    {
        internal readonly string ClassName;
        private readonly PropertyDataCollection _properties;

        internal ManagementBaseObject(string className, List<PropertyData> properties)
        {
            ClassName = className;
            _properties = new PropertyDataCollection(properties);
        }

        public PropertyDataCollection Properties
        {
            get { return _properties; }
        }

        public object this[string propertyName]
        {
            get { return _properties[propertyName].Value; }
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        private static readonly Regex ObjectPath = new Regex(@"^(\w+)\.(\w+)=(?:'([^']*)'|""([^""]*)""|(\S+))$");

        internal ManagementObject(string className, List<PropertyData> properties) : base(className, properties)
        {
        }

        /// <summary>
        /// The instance named by a path, Class.Key='value' (e.g. Win32_Process.Handle='4'); it is
        /// looked for when a method is called.
        /// </summary>
        public ManagementObject(string path) : this(ObjectPath.Match(path))
        {
        }

        private ManagementObject(Match path) : base(path.Groups[1].Value, Machine.Props(path.Groups[2].Value, path.Groups[3].Value + path.Groups[4].Value + path.Groups[5].Value))
        {
        }

        /// <summary>
        /// Calls the method with its arguments in order and answers its ReturnValue (null for a
        /// method that has none).
        /// </summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            PropertyData tReturn = Machine.Invoke(this, methodName, args).Find(p => p.Name == "ReturnValue");
            return tReturn == null ? null : tReturn.Value;
        }

        /// <summary>
        /// Calls a method that takes no arguments and answers its out parameters.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            return new ManagementBaseObject(methodName, Machine.Invoke(this, methodName, new object[0]));
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string _scope;
        private readonly string _query;

        public ManagementObjectSearcher(string queryString) : this(@"root\cimv2", queryString)
        {
        }

        public ManagementObjectSearcher(string scope, string queryString)
        {
            _scope = scope;
            _query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            WqlQuery tQuery = new WqlQuery(_scope, _query);
            List<ManagementObject> tFound = new List<ManagementObject>();
            foreach (List<PropertyData> tInstance in Machine.Instances(tQuery.Namespace, tQuery.ClassName))
            {
                List<PropertyData> tSelected = tQuery.Apply(tInstance);
                if (tSelected != null)
                {
                    tFound.Add(new ManagementObject(tQuery.ClassName, tSelected));
                }
            }
            return new ManagementObjectCollection(tFound);
        }

        public void Dispose()
        {
        }
    }

    public class WqlEventQuery
    {
        internal readonly string QueryString;

        public WqlEventQuery(string queryOrEventClassName)
        {
            QueryString = queryOrEventClassName;
        }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class EventArrivedEventArgs : EventArgs
    {
        private readonly ManagementBaseObject _newEvent;

        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            _newEvent = newEvent;
        }

        public ManagementBaseObject NewEvent
        {
            get { return _newEvent; }
        }
    }

    /// <summary>
    /// Raises EventArrived, on a thread of its own, for each event of the query's class that
    /// its WHERE admits, from Start until Stop.
    /// </summary>
    public class ManagementEventWatcher : IDisposable
    {
        private readonly string _scope;
        private readonly string _query;
        private readonly object _lock = new object();
        private WqlQuery _parsed;
        private IDisposable _subscription;

        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(WqlEventQuery query) : this(@"root\cimv2", query.QueryString)
        {
        }

        public ManagementEventWatcher(string scope, string query)
        {
            _scope = scope;
            _query = query;
        }

        public void Start()
        {
            lock (_lock)
            {
                if (_subscription == null)
                {
                    _parsed = new WqlQuery(_scope, _query);
                    _subscription = Machine.Subscribe(_parsed, Deliver);
                }
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                if (_subscription != null)
                {
                    _subscription.Dispose();
                    _subscription = null;
                }
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void Deliver(List<PropertyData> newEvent)
        {
            List<PropertyData> tSelected = _parsed.Apply(newEvent);
            EventArrivedEventHandler tHandler = EventArrived;
            if (tSelected != null && tHandler != null)
            {
                tHandler(this, new EventArrivedEventArgs(new ManagementBaseObject(_parsed.ClassName, tSelected)));
            }
        }
    }

    /// <summary>
    /// A WQL query read against its scope.
    /// </summary>
    internal class WqlQuery
    {
        private const string Term = @"(?<term>\w+)\s*=\s*(?<value>'(?:[^'\\]|\\.)*'|[^\s']+)";
        private static readonly Regex Syntax = new Regex(@"^\s*SELECT\s+(?:\*|(?<select>\w+)(?:\s*,\s*(?<select>\w+))*)\s+FROM\s+(?<class>\w+)" +
            @"(?:\s+WHERE\s+" + Term + @"(?:\s+AND\s+" + Term + @")*)?\s*$", RegexOptions.IgnoreCase);

        public readonly string Namespace;
        public readonly string ClassName;
        private readonly Match _match;

        public WqlQuery(string scope, string query)
        {
            _match = Syntax.Match(query);
            if (!_match.Success)
            {
                throw new ManagementException("Invalid query");
            }
            // \\.\root\cimv2, \root\wmi and root\wmi all name a namespace of this machine.
            int tRoot = scope.IndexOf("root", StringComparison.OrdinalIgnoreCase);
            Namespace = (tRoot < 0 ? scope : scope.Substring(tRoot)).ToLowerInvariant();
            ClassName = _match.Groups["class"].Value;
        }

        /// <summary>
        /// The value the WHERE gives the property, or null.
        /// </summary>
        public string Value(string property)
        {
            CaptureCollection tTerms = _match.Groups["term"].Captures;
            for (int i = 0; i < tTerms.Count; i++)
            {
                if (string.Equals(tTerms[i].Value, property, StringComparison.OrdinalIgnoreCase))
                {
                    string tValue = _match.Groups["value"].Captures[i].Value;
                    return tValue.StartsWith("'") ? Regex.Replace(tValue.Substring(1, tValue.Length - 2), @"\\(.)", "$1") : tValue;
                }
            }
            return null;
        }

        /// <summary>
        /// The selected properties of the instance, or null when the WHERE rules it out.
        /// </summary>
        public List<PropertyData> Apply(List<PropertyData> instance)
        {
            PropertyDataCollection tAll = new PropertyDataCollection(instance);
            foreach (Capture tTerm in _match.Groups["term"].Captures)
            {
                if (!string.Equals(Convert.ToString(tAll[tTerm.Value].Value, CultureInfo.InvariantCulture), Value(tTerm.Value), StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
            }
            if (_match.Groups["select"].Captures.Count == 0)
            {
                return instance;
            }
            List<PropertyData> tSelected = new List<PropertyData>();
            foreach (Capture tName in _match.Groups["select"].Captures)
            {
                tSelected.Add(tAll[tName.Value]);
            }
            return tSelected;
        }
    }
}
