/*
 * Exposes the outcome of a library member design. Each result group is read from the held library
 * results object on every access and wrapped in a new wrapper of the matching type, or returned as
 * null when the library value is null. The groups are capacities, intermediate results, warnings,
 * critical capacities and the forces used. Nothing is cached, so repeated reads build fresh
 * wrappers over whatever the library object holds at that moment.
 */
namespace WrapperCSASteelDesign
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CIMemberDesignResults09 : WrapperCSASteelDesign.ITypeCast, WrapperCSASteelDesign.IMemberDesignResults09
	{
		public CIMemberDesignResults09(CSASteelDesignLibrary.CSA_S16_09.IMemberDesignResults09 IMemberDesignResults09)
		{
			this.mIMemberDesignResults09 = IMemberDesignResults09;
		}

		/// <summary>
		/// A null from the library is returned as null rather than as an empty wrapper, so callers
		/// must test each group before use. The same rule holds for every group property below.
		/// </summary>
		WrapperCSASteelDesign.IAxialTensionCapacities09 WrapperCSASteelDesign.IMemberDesignResults09.AxialTensionCapacities
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Results.IAxialTensionCapacities09 axialTensionCapacities = this.mIMemberDesignResults09.AxialTensionCapacities;
				bool flag = axialTensionCapacities == null;
				WrapperCSASteelDesign.IAxialTensionCapacities09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIAxialTensionCapacities09(axialTensionCapacities);
				}
				return result;
			}
		}

		/// <summary>
		/// Intermediate results are a separate library property from the capacities, and each is
		/// null-checked on its own, so code reading both must test each.
		/// </summary>
		WrapperCSASteelDesign.IAxialTensionIntermediateResults09 WrapperCSASteelDesign.IMemberDesignResults09.AxialTensionIntermediateResults
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Results.IAxialTensionIntermediateResults09 axialTensionIntermediateResults = this.mIMemberDesignResults09.AxialTensionIntermediateResults;
				bool flag = axialTensionIntermediateResults == null;
				WrapperCSASteelDesign.IAxialTensionIntermediateResults09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIAxialTensionIntermediateResults09(axialTensionIntermediateResults);
				}
				return result;
			}
		}

		/// <summary>
		/// Compression capacities and compression intermediate results follow the same per-read
		/// wrapping.
		/// </summary>
		WrapperCSASteelDesign.IAxialCompressionCapacities09 WrapperCSASteelDesign.IMemberDesignResults09.AxialCompressionCapacities
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Results.IAxialCompressionCapacities09 axialCompressionCapacities = this.mIMemberDesignResults09.AxialCompressionCapacities;
				bool flag = axialCompressionCapacities == null;
				WrapperCSASteelDesign.IAxialCompressionCapacities09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIAxialCompressionCapacities09(axialCompressionCapacities);
				}
				return result;
			}
		}

		WrapperCSASteelDesign.IAxialCompressionIntermediateResults09 WrapperCSASteelDesign.IMemberDesignResults09.AxialCompressionIntermediateResults
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Results.IAxialCompressionIntermediateResults09 axialCompressionIntermediateResults = this.mIMemberDesignResults09.AxialCompressionIntermediateResults;
				bool flag = axialCompressionIntermediateResults == null;
				WrapperCSASteelDesign.IAxialCompressionIntermediateResults09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIAxialCompressionIntermediateResults09(axialCompressionIntermediateResults);
				}
				return result;
			}
		}

		/// <summary>
		/// Shear capacities are wrapped on each read; shear intermediate results below are handled
		/// separately.
		/// </summary>
		WrapperCSASteelDesign.IShearCapacities09 WrapperCSASteelDesign.IMemberDesignResults09.ShearCapacities
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Results.IShearCapacities09 shearCapacities = this.mIMemberDesignResults09.ShearCapacities;
				bool flag = shearCapacities == null;
				WrapperCSASteelDesign.IShearCapacities09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIShearCapacities09(shearCapacities);
				}
				return result;
			}
		}

		WrapperCSASteelDesign.IShearIntermediateResults09 WrapperCSASteelDesign.IMemberDesignResults09.ShearIntermediateResults
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Results.IShearIntermediateResults09 shearIntermediateResults = this.mIMemberDesignResults09.ShearIntermediateResults;
				bool flag = shearIntermediateResults == null;
				WrapperCSASteelDesign.IShearIntermediateResults09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIShearIntermediateResults09(shearIntermediateResults);
				}
				return result;
			}
		}

		/// <summary>
		/// Bending capacities and bending intermediate results are wrapped independently, each with
		/// its own null test.
		/// </summary>
		WrapperCSASteelDesign.IBendingCapacities09 WrapperCSASteelDesign.IMemberDesignResults09.BendingCapacities
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Results.IBendingCapacities09 bendingCapacities = this.mIMemberDesignResults09.BendingCapacities;
				bool flag = bendingCapacities == null;
				WrapperCSASteelDesign.IBendingCapacities09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIBendingCapacities09(bendingCapacities);
				}
				return result;
			}
		}

		WrapperCSASteelDesign.IBendingIntermediateResults09 WrapperCSASteelDesign.IMemberDesignResults09.BendingIntermediateResults
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Results.IBendingIntermediateResults09 bendingIntermediateResults = this.mIMemberDesignResults09.BendingIntermediateResults;
				bool flag = bendingIntermediateResults == null;
				WrapperCSASteelDesign.IBendingIntermediateResults09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIBendingIntermediateResults09(bendingIntermediateResults);
				}
				return result;
			}
		}

		/// <summary>
		/// Combined-forces capacities and their intermediate results follow the same independent
		/// null-checked wrapping.
		/// </summary>
		WrapperCSASteelDesign.ICombinedForcesCapacities09 WrapperCSASteelDesign.IMemberDesignResults09.CombinedForcesCapacities
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Results.ICombinedForcesCapacities09 combinedForcesCapacities = this.mIMemberDesignResults09.CombinedForcesCapacities;
				bool flag = combinedForcesCapacities == null;
				WrapperCSASteelDesign.ICombinedForcesCapacities09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CICombinedForcesCapacities09(combinedForcesCapacities);
				}
				return result;
			}
		}

		WrapperCSASteelDesign.ICombinedForcesIntermediateResults09 WrapperCSASteelDesign.IMemberDesignResults09.CombinedForcesIntermediateResults
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Results.ICombinedForcesIntermediateResults09 combinedForcesIntermediateResults = this.mIMemberDesignResults09.CombinedForcesIntermediateResults;
				bool flag = combinedForcesIntermediateResults == null;
				WrapperCSASteelDesign.ICombinedForcesIntermediateResults09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CICombinedForcesIntermediateResults09(combinedForcesIntermediateResults);
				}
				return result;
			}
		}

		/// <summary>
		/// For stability, this class exposes only an intermediate-results group; it has no matching
		/// capacities property.
		/// </summary>
		WrapperCSASteelDesign.IStabilityIntermediateResults09 WrapperCSASteelDesign.IMemberDesignResults09.StabilityIntermediateResults
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Results.IStabilityIntermediateResults09 stabilityIntermediateResults = this.mIMemberDesignResults09.StabilityIntermediateResults;
				bool flag = stabilityIntermediateResults == null;
				WrapperCSASteelDesign.IStabilityIntermediateResults09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIStabilityIntermediateResults09(stabilityIntermediateResults);
				}
				return result;
			}
		}

		/// <summary>
		/// Seismic design also has only an intermediate-results group in this class.
		/// </summary>
		WrapperCSASteelDesign.ISeismicDesignIntermediateResults09 WrapperCSASteelDesign.IMemberDesignResults09.SeismicDesignIntermediateResults
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Results.ISeismicDesignIntermediateResults09 seismicDesignIntermediateResults = this.mIMemberDesignResults09.SeismicDesignIntermediateResults;
				bool flag = seismicDesignIntermediateResults == null;
				WrapperCSASteelDesign.ISeismicDesignIntermediateResults09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CISeismicDesignIntermediateResults09(seismicDesignIntermediateResults);
				}
				return result;
			}
		}

		/// <summary>
		/// Unlike the other getters, this one tests for non-null first and reads the library
		/// Warnings property twice: once for the test and once to build the CIList_int_. The
		/// outcome has the same shape as the others: null in, null out.
		/// </summary>
		WrapperSystem.IList_int_ WrapperCSASteelDesign.IMemberDesignResults09.Warnings
		{
			get
			{
				bool flag = this.mIMemberDesignResults09.Warnings != null;
				WrapperSystem.IList_int_ result;
				if (flag)
				{
					result = new WrapperSystem.CIList_int_(this.mIMemberDesignResults09.Warnings);
				}
				else
				{
					result = null;
				}
				return result;
			}
		}

		/// <summary>
		/// Critical and CriticalPerForce come from the general steel-design library. They are
		/// wrapped with the general steel-design wrapper types, not the CSA ones.
		/// </summary>
		WrapperSteelDesign.ICapacityList WrapperCSASteelDesign.IMemberDesignResults09.Critical
		{
			get
			{
				SteelDesignLibrary.ICapacityList critical = this.mIMemberDesignResults09.Critical;
				bool flag = critical == null;
				WrapperSteelDesign.ICapacityList result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperSteelDesign.CICapacityList(critical);
				}
				return result;
			}
		}

		/// <summary>
		/// A new CICriticalCapacityPerForce is built on each read.
		/// </summary>
		WrapperSteelDesign.ICriticalCapacityPerForce WrapperCSASteelDesign.IMemberDesignResults09.CriticalPerForce
		{
			get
			{
				SteelDesignLibrary.ICriticalCapacityPerForce criticalPerForce = this.mIMemberDesignResults09.CriticalPerForce;
				bool flag = criticalPerForce == null;
				WrapperSteelDesign.ICriticalCapacityPerForce result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperSteelDesign.CICriticalCapacityPerForce(criticalPerForce);
				}
				return result;
			}
		}

		/// <summary>
		/// CIForces forwards Clear and Add to the library collection. Changes made through this
		/// wrapper therefore alter the library collection that this property returned.
		/// </summary>
		WrapperCSASteelDesign.IForces WrapperCSASteelDesign.IMemberDesignResults09.Forces
		{
			get
			{
				CSASteelDesignLibrary.IForces forces = this.mIMemberDesignResults09.Forces;
				bool flag = forces == null;
				WrapperCSASteelDesign.IForces result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIForces(forces);
				}
				return result;
			}
		}

		/// <summary>
		/// Returns the typed library results for callers that must unwrap; GetOriginalObject
		/// returns the same object as object.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public CSASteelDesignLibrary.CSA_S16_09.IMemberDesignResults09 GetInterface()
		{
			return this.mIMemberDesignResults09;
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public object GetOriginalObject()
		{
			return this.mIMemberDesignResults09;
		}

		/// <summary>
		/// Set once in the constructor; every getter reads through it.
		/// </summary>
		private CSASteelDesignLibrary.CSA_S16_09.IMemberDesignResults09 mIMemberDesignResults09;
	}
}
