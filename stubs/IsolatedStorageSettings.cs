// Stand-in, for this machine's build only, of the Windows Phone host's
// System.IO.IsolatedStorage.IsolatedStorageSettings, which .NET lacks. It holds only the members
// that Statistics calls: Save writes the values to the user's isolated store, and
// ApplicationSettings reads them back from there when it is first used.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        private const string _fileName = "ApplicationSettings.xml";

        private static readonly DataContractSerializer _serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        private static IsolatedStorageSettings _applicationSettings;

        private Dictionary<string, object> _values = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (_applicationSettings == null)
                {
                    _applicationSettings = new IsolatedStorageSettings();
                    _applicationSettings.Load();
                }
                return _applicationSettings;
            }
        }

        public object this[string key]
        {
            get { return _values[key]; }
            set { _values[key] = value; }
        }

        public bool Contains(string key)
        {
            return _values.ContainsKey(key);
        }

        public void Add(string key, object value)
        {
            _values.Add(key, value);
        }

        public void Save()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            using (Stream stream = store.CreateFile(_fileName))
            {
                _serializer.WriteObject(stream, _values);
            }
        }

        /// <summary>
        /// Read the values that an earlier Save wrote, if there are any
        /// </summary>
        private void Load()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                if (store.FileExists(_fileName))
                {
                    using (Stream stream = store.OpenFile(_fileName, FileMode.Open))
                    {
                        _values = (Dictionary<string, object>)_serializer.ReadObject(stream);
                    }
                }
            }
        }
    }
}
