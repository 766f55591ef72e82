/*
 * A wheel description read from a plist; the two enum fields are read as boxed ints and converted,
 * with no check that the number is a defined enum value.
 */
using System;
using UnityEngine;
using WelriMex.Data;

namespace WelriMex.Logic
{
	[Serializable]
	public class WheelData
	{
		public int slotProbId;
		public SpinModuleType spinModuleType;
		public WheelType wheelType;
		public int numberOfSlots;

        public static WheelData LoadFromPlist(PList plist)
		{
			// An int with no matching enum name is still stored as an enum value, for example 99.
			return new WheelData {wheelType = (WheelType)(int)plist ["wheelType"],
				slotProbId = (int)plist ["slotProbId"],
				spinModuleType = (SpinModuleType)(int)plist ["spinModuleType"], 
				numberOfSlots = (int)plist ["numberOfSlots"]};
		}

	}
}
