using System.Collections.Generic;

using Bentley.Structural.Ism.Api_3_0;
using GeometryUtils = Bentley.IsmRssLink.GeometryUtils;

namespace Bentley.IsmRssLink.RssHandlers
{
	/// <summary>
	/// The handler for line loads, used by the ISM RSS link extensions.
	/// </summary>
	internal sealed class LineLoadHandler : ObjectHandler, IObjectExportable
	{
		public LineLoadHandler (RssData rssData, IsmData ismData)
			: base (rssData, ismData)
		{
		}

		public override void HandleObjects()
		{
			Export();
		}

		private IIsmPoint3D[] GetLineLoadLocationPoints(LineLoadWrapper rssLoad)
		{
			IIsmPoint3D[] loc = new IIsmPoint3D[2];

			RAMDATAACCESSLib.SCoordinate[] coords = new RAMDATAACCESSLib.SCoordinate[]
			{
				rssLoad.GetLineLoadSet().sCoordinateStart,
				rssLoad.GetLineLoadSet().sCoordinateEnd
			};

			for (int ii = 0; ii < coords.Length; ++ii)
			{
				// Z starts at zero and is then replaced by the story surface height, or by the
				// load elevation when that lookup throws.
				coords[ii].dZLoc = 0;

				try
				{
					coords[ii].dZLoc = rssLoad.Story.GetZForPoint(coords[ii].dXLoc, coords[ii].dYLoc);
				}
				catch
				{
					coords[ii].dZLoc = rssLoad.GetElevation();
				}

				loc[ii] = GeometryUtils.ConvertPoint(coords[ii]);
			}

			return loc;
		}

		/// <summary>
		/// Export all line loads (and associated load cases) from RSS into ISM.
		/// </summary>
		public void Export()
		{
			int numRssLoads = GetTotalElementsCount();

			/// If there aren't any, we can leave early.
			if (numRssLoads == 0)
			{
				return;
			}

			/// Give status report to the user.
			string progressMsg = StringTable.ids_LineLoads;
			StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, progressMsg);

			/// Loads.
			List<LineLoadWrapper> allLineLoads = m_RssData.Model.GetLineLoadList();

			// Initialize IdTable to keep the RSS-ISM id mappings.
			Dictionary<string, string> lineLoadRssToIsmIdTable = new Dictionary<string, string>();
			// The stored mapping lets a repeat export link each RSS load to the ISM load created
			// before.
			GenericTableUtils.ReadIdMapping(RssData, LineLoadIdTableName, LineLoadIdTableFieldName, lineLoadRssToIsmIdTable);

			// Get RSS Ids of stored (pre-existing) load.
			List<int> storedRssIds = GenericTableUtils.GetKeysAsIntList(lineLoadRssToIsmIdTable);

			// Remove stored Ids within list if it does not exist in RSS model already
			// Else new nodal loadings will be sent to old isr file if ISM member id 
			// from Id table already exists
			foreach (int lineLoadId in storedRssIds)
			{
				// Check for each Id if it exists in the RSS model already
				if (allLineLoads.Find(obj => obj.GetId() == lineLoadId) == null)
				{
					// Remove this ID if it is not in the RSS model anymore
					lineLoadRssToIsmIdTable.Remove(lineLoadId.ToString());
				}
			}

			/// Add all loads to ISM.
			IIsmPoint3D RssOriginZ = GeometryUtils.Api.NewPoint3D(0, 0, RssData.OriginZ);

			for (int i = 0; i < numRssLoads; ++i)
			{
				StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
				LineLoadWrapper rssLoad = allLineLoads[i];

				// Create new user case.
				IIsmLoadCase loadCase = null;

				string loadCaseName = rssLoad.GetLoadCaseType().ToString();
				// Each RSS load case type becomes one ISM load case, created on first use and
				// shared by later loads of that type.
				loadCase = LoadUtils.GetLoadCase(loadCaseName) ?? LoadUtils.CreateLoadCase(IsmData.Model, loadCaseName);

				/// Export line loads.
				/// NOTE: Ism line loads are always vertical.
				IIsmPoint3D[] loc = GetLineLoadLocationPoints(rssLoad);
				loc = GeometryUtils.AddPoint(loc, RssOriginZ);

				// The closest member is matched from both end points; loads whose closest member
				// is not a spanning member are skipped and get no id pair.
				IIsmMember alignedMemberAtLoc = MemberUtils.FindClosestMember(IsmData.Model, new List<IIsmPoint3D>() { loc[0], loc[1] });
				IIsmSpanningMember alignedCurveMemberAtLoc = alignedMemberAtLoc as IIsmSpanningMember;

				if (alignedCurveMemberAtLoc != null)
				{
					string name = null;
					IIsmCurveForceMemberLoad curveLoad = loadCase.AddCurveForce(alignedCurveMemberAtLoc, name);
					curveLoad.CopyAllShadowProperties();

					// Force/moment is defined in GLOBAL coordinates, per ISM API documentation
					// Z is up so negate; moment is zero
					curveLoad.Location = GeometryUtils.Api.NewLineSegment3D(loc[0], loc[1]);
					// The RSS value is downward positive, so it is negated for ISM's Z up, for
					// example 2.0 becomes (0, 0, -2.0).
					curveLoad.SetUniformForceAndMoment(GeometryUtils.Api.NewPoint3D(0, 0, -rssLoad.dZ()), GeometryUtils.Api.NewPoint3D(0, 0, 0));

					// Can't use CopyShadowForceAndAdjustLoadsShadowForceInGlobalCoordinatesAndAdjustLoads, it uses wrong forces resolution 
					curveLoad.Command("CopyShadowForceInMemberCoordinatesAndAdjustLoads", null);

					// Shadow value is False; By convention permanent loads are defined with Use > Projected Scale > False and Use > Projected Total = True
					if (!curveLoad.UseProjectedScale.HasValue)
					{
						// Only an unset value is defaulted, so a value the user has set stays in
						// place.
						curveLoad.UseProjectedScale = false;
					}

					// Set link RSS to ISM Id
					GenericTableUtils.SetIdPair(rssLoad.GetId().ToString(), curveLoad.Id, lineLoadRssToIsmIdTable);
				}
			}

			// Write ID table again to RSS
			GenericTableUtils.StoreIdPairs(RssData, LineLoadIdTableName, LineLoadIdTableFieldName, lineLoadRssToIsmIdTable);
		}

		public override int GetTotalElementsCount()
		{
			List<LineLoadWrapper> allLineLoads = m_RssData.Model.GetLineLoadList();
			return allLineLoads.Count;
		}

		private const string LineLoadIdTableName = "LineLoadIdTable";
		private const string LineLoadIdTableFieldName = "RssIsmId";
	}
}
