using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.ComponentModel;

namespace LastSettingMananger
{
    /// <summary>
    /// Utility to save some past session values and re-use them at next users' session
    /// </summary>
    public static class LastSettingHelper
    {

        #region CONSTANTS
        private const string ROOT_ELEMENT_NAME = "LastSettings";
        private const string ATTRIBUTE_ELEMENT_NAME = "Attribute";
        #endregion CONSTANTS

        /// <summary>
        /// Path of the last settings file in the executable's folder
        /// </summary>
        public static readonly string LASTSETTING_PATH = AppDomain.CurrentDomain.BaseDirectory + "lastsetting.xml";
        public static IDictionary<string, string> LastSettings { get; set; }

        #region CTOR .cctor
        static LastSettingHelper()
        {
            LastSettings = new Dictionary<string, string>();
        }
        #endregion CTOR .cctor

        #region FONCTIONS
        /// <summary>
        /// Load the previous session settings into the LastSettings dictionary
        /// </summary>
        /// <param name="path">last session uri path(default in executable fir)</param>
        /// <returns>any failures</returns>
        public static bool LoadLastSetting(string path)
        {
            if (!File.Exists(path)) return false;

            XmlDocument doc = new XmlDocument();
            // With no resolver, no external DTD or entity is fetched while the file loads.
            doc.XmlResolver = null;
            doc.Load(path);

            // The root written by UnloadLastSetting is the document's first child only because it
            // is saved without an XML declaration.
            var firstChild = doc.FirstChild;

            // Cleaning previous session backup values
            LastSettings.Clear();

            // Each child of the first node supplies one entry: the name and value of its first
            // attribute. Add throws on a duplicate name, and an element with no attributes fails
            // on Attributes[0].
            foreach (XmlNode attributeNode in firstChild.ChildNodes)
            {
                LastSettings.Add(attributeNode.Attributes[0].Name, attributeNode.Attributes[0].Value);
            }

            Console.WriteLine(LastSettings.ToString());
            return false;
        }

        public static T ReadValue<T>(string key)
        {
            if (LastSettings.ContainsKey(key))
            {
                string value = LastSettings[key];
                Type valueType = typeof(T);

                // Enumerations are parsed by member name, matching what ToString() stored, so
                // "Red" gives the member Red.
                if (valueType.IsEnum)
                    return (T)Enum.Parse(valueType, value);

                var converter = TypeDescriptor.GetConverter(valueType);

                // int, double and bool parse with the current culture, so a double written as
                // "1,5" under one culture may not read back under another.
                if (converter is Int32Converter)
                {
                    return (T)(object)int.Parse(value);
                }
                if (converter is DoubleConverter)
                {
                    return (T)(object)double.Parse(value);
                }
                if (converter is BooleanConverter)
                {
                    return (T)(object)bool.Parse(value);
                }

                T settingValue = (T)converter.ConvertFrom(value);

                return settingValue;
            }

            // A missing key gives default(T), so 0, false or null for a setting never written.
            return default(T);
        }

        /// <summary>
        /// Keep record of a property ivaluechanged to next session
        /// </summary>
        /// <param name="key">property name</param>
        /// <param name="value">property value</param>
        public static void WriteValue(string key, object value)
        {
            // A null value is ignored, so a new key is not added and an existing key keeps its
            // value.
            if (!LastSettings.ContainsKey(key) && value != null)
            {
                LastSettings.Add(key, value.ToString());
                return;
            }
            if (LastSettings.ContainsKey(key) && value != null)
            {
                // Remove then Add replaces the stored text, so each key keeps only the latest
                // value.
                LastSettings.Remove(key);
                LastSettings.Add(key, value.ToString());
            }
            return;
        }

        /// <summary>
        /// Keep record of last session values
        /// </summary>
        /// <returns>any failures</returns>
        public static bool UnloadLastSetting()
        {
            XmlDocument lastSettingDoc = new XmlDocument();

            XmlElement rootNode = lastSettingDoc.CreateElement(ROOT_ELEMENT_NAME);

            foreach (KeyValuePair<string, string> mLastSetting in LastSettings)
            {
                XmlNode lastSettingNode = lastSettingDoc.CreateElement(ATTRIBUTE_ELEMENT_NAME);
                // Each key becomes an attribute name, so it must be a valid XML name.
                XmlAttribute lastSettingAttribute = lastSettingDoc.CreateAttribute(mLastSetting.Key);
                lastSettingAttribute.Value = mLastSetting.Value;

                lastSettingNode.Attributes.Append(lastSettingAttribute);

                rootNode.AppendChild(lastSettingNode);
            }

            lastSettingDoc.AppendChild(rootNode);

            // The file is always written to LASTSETTING_PATH, whatever path LoadLastSetting was
            // given.
            lastSettingDoc.Save(LASTSETTING_PATH);
            return false;
        }
        #endregion FONCTIONS

    }
}
