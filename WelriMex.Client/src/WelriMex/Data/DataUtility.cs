/*
 * Creates a T with its parameterless constructor, then sets each public property whose name
 * exactly matches a plist key to that key's stored value.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Data
{
    public class DataUtility<T>
    {
        public DataUtility()
        {
        }

        public static T LoadFromPlist(PList plist)
        {
            T data = (T)Activator.CreateInstance(typeof(T));
            Type type = typeof(T);
            foreach (KeyValuePair<string, object> pair in plist)
            {
                type.GetProperty(pair.Key).SetValue(data, pair.Value, null);
            }
            return data;
        }
    }
}
