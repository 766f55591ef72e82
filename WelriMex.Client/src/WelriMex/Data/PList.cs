/*
 * Reads an XML property list into a string-keyed dictionary. The root dict's children are taken as
 * alternating key and value elements, and each value becomes a string, int, float, bool, nested
 * PList or List<object>. Every constructor and Load overload ends in Load(XDocument), which parses
 * into this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace WelriMex.Data
{
    public class PList : Dictionary<string, object>
    {
        public PList()
        {
        }

        public PList(string file)
        {
            Load(file);
        }

        public PList(XmlReader reader)
        {
            Load(reader);
        }

        public PList(XDocument doc)
        {
            Load(doc);
        }

        public void Load(string file)
        {
            Clear();
            XmlReaderSettings settings = new XmlReaderSettings();
            // Allows the DOCTYPE line that plist files carry, while the null resolver keeps any
            // external DTD from being fetched.
            settings.ProhibitDtd = false;
            settings.XmlResolver = null;
            Load(XmlReader.Create(file, settings));
        }

        /// <summary>
        /// Throws NullReferenceException when the root is not plist or it has no dict child.
        /// Entries already present stay unless a key is overwritten; only the file overload clears
        /// first.
        /// </summary>
        public void Load(XDocument doc)
        {
            XElement plist = doc.Element("plist");
            XElement dict = plist.Element("dict");
            IEnumerable<XElement> elements = dict.Elements();
            Parse(this, elements);
        }

        public void Load(XmlReader reader)
        {
            Load(XDocument.Load(reader));
        }

        private void Parse(PList dict, IEnumerable<XElement> elements)
        {
            // Element i is the key and i+1 its value. A duplicate key keeps the last value, and an
            // odd element count throws on the missing value.
            for (int i = 0; i < elements.Count(); i += 2)
            {
                XElement key = elements.ElementAt(i);
                XElement value = elements.ElementAt(i + 1);
                dict[key.Value] = ParseValue(value);
            }
        }

        private List<object> ParseArray(IEnumerable<XElement> elements)
        {
            List<object> list = new List<object>();
            foreach (XElement element in elements)
            {
                object value = ParseValue(element);
                list.Add(value);
            }
            return list;
        }

        private object ParseValue(XElement val)
        {
            switch (val.Name.ToString())
            {
                case "string":
                    if (val.Value == null)
                    {
                        return string.Empty;
                    }
                    return val.Value;
                case "integer":
                case "int":
                    // An empty integer or real element reads as zero. Reals use the invariant
                    // culture, so "1.5" parses the same under every device locale.
                    if (val.Value == null || val.Value == string.Empty)
                    {
                        return 0;
                    }
                    return int.Parse(val.Value);
                case "real":
                    if (val.Value == null || val.Value == string.Empty)
                    {
                        return 0f;
                    }
                    return float.Parse(val.Value, System.Globalization.CultureInfo.InvariantCulture);
                case "true":
                    return true;
                case "false":
                    return false;
                case "dict":
                    PList dict = new PList();
                    Parse(dict, val.Elements());
                    return dict;
                case "array":
                    List<object> array = ParseArray(val.Elements());
                    return array;
                default:
                    // Any other element name, such as date or data, throws ArgumentException.
                    throw new ArgumentException("Unsupported");
            }
        }
    }
}
