using System;

namespace WelriMex.Logic
{
    /// <summary>
    /// Marks a storage class with the plist table it is read from ("tutorial" for
    /// TutorialDataStorage); the string bag names no table, since it reads one per language.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PlistDataSaveKeyAttribute : Attribute
    {
        public Type StorageType { get; private set; }
        public string PlistName { get; private set; }

        public PlistDataSaveKeyAttribute(Type storageType, string plistName = null)
        {
            StorageType = storageType;
            PlistName = plistName;
        }
    }
}
