/*
 * Turns a plist dictionary that maps WeaponType names to integers into a list of pairs, parsing
 * each key with Enum.Parse and keeping enumeration order.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [Serializable]
    public class TypeTargetProbData
    {
        public List<KeyValuePair<WeaponType, int>> prob;

        public static TypeTargetProbData LoadFromPlist(PList plist)
        {
            var data = new TypeTargetProbData();
            data.prob = new List<KeyValuePair<WeaponType, int>>();
            foreach (KeyValuePair<string, object> each in plist)
            {
                // Enum.Parse is case-sensitive and throws ArgumentException for an unknown name;
                // numeric text such as "2" is also accepted.
                data.prob.Add(new KeyValuePair<WeaponType, int>((WeaponType)Enum.Parse(typeof(WeaponType), each.Key), (int)each.Value));
            }
            return data;
        }
    }
}
