// Part of the stand-in for the Unity engine (UnityEngine.dll): AndroidJavaClass/AndroidJavaObject, the bridge to the device's Java.
// They answer the calls the game makes from this machine's state; any other call throws, as a missing Java method would.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string _className;
        private readonly object _value;

        internal AndroidJavaObject(string className, object value)
        {
            _className = className;
            _value = value;
        }

        /// <summary>java.util.Locale: getCountry, from the machine's culture.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            CultureInfo culture = _value as CultureInfo;
            if (_className == "java.util.Locale" && culture != null && methodName == "getCountry")
            {
                string country = culture.Name.Contains("-") ? new RegionInfo(culture.Name).TwoLetterISORegionName : "";
                return (T)(object)country;
            }
            throw new Exception("java.lang.NoSuchMethodError: " + _className + "." + methodName);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly string _name;

        public AndroidJavaClass(string className) : base(className, (object)null)
        {
            _name = className;
        }

        /// <summary>java.util.Locale.getDefault gives the machine's culture.</summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (_name == "java.util.Locale" && methodName == "getDefault" && typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(_name, (object)CultureInfo.CurrentCulture);
            }
            throw new Exception("java.lang.NoSuchMethodError: " + _name + "." + methodName);
        }
    }
}
