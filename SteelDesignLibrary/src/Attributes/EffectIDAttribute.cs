/*
 * Attribute that tags a single property with a string ID, stored once by the constructor and read
 * back through ID.
 */
using System;

namespace SteelDesignLibrary.Attributes
{

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class EffectIDAttribute : Attribute
    {

        private readonly string mID;

        public EffectIDAttribute(string ID)
        {

            mID = ID;
        }

        public string ID
        {

            get { return mID; }
        }
    }
}
