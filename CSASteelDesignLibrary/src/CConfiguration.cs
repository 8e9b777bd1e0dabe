/*
 * Holds library settings: a seismic design flag kept in this object and a unit choice stored in
 * the shared Units.Current.
 */
using System;
using UnitConversions;

namespace CSASteelDesignLibrary
{
	internal class CConfiguration : IConfiguration
	{
		#region Fields
		private bool mIncludeSeismicDesign;
		#endregion

		#region Properties

		public double Version
		{
			// Only the assembly's major version number is returned, as a double.
			get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major; }
		}

		public EUnits CurrentUnits
		{
			get { return Units.Current; }
			set { Units.Current = value; }
		}

		public bool IncludeSeismicDesign
		{
			get { return mIncludeSeismicDesign; }
			set { mIncludeSeismicDesign = value; }
		}
		#endregion
	}
}
