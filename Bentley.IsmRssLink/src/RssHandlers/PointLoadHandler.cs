using System.Collections.Generic;

using Bentley.Structural.Ism.Api_3_0;
using GeometryUtils = Bentley.IsmRssLink.GeometryUtils;

namespace Bentley.IsmRssLink.RssHandlers
{
	/// <summary>
	/// The handler for point loads, used by the ISM RSS link extensions.
	/// </summary>
	internal sealed class PointLoadHandler : ObjectHandler, IObjectExportable
	{
		public PointLoadHandler (RssData rssData, IsmData ismData)
			: base (rssData, ismData)
		{
		}

		public override void HandleObjects()
		{
			Export();
		}

		private IIsmPoint3D GetPointLoadLocationPoints(PointLoadWrapper rssLoad)
		{
			// The coordinate struct is a copy, so setting its Z does not change the RSS load set.
			RAMDATAACCESSLib.SCoordinate coord = rssLoad.GetPointLoadSet().SCoordinate;

			try
			{
				coord.dZLoc = rssLoad.Story.GetZForPoint(coord.dXLoc, coord.dYLoc);
			}
			catch
			{
				coord.dZLoc = rssLoad.GetElevation();
			}

			return GeometryUtils.ConvertPoint(coord);
		}

		/// <summary>
		/// Export all point loads (and associated load cases) from RSS into ISM.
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
			string progressMsg = StringTable.ids_PointLoads;
			StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, progressMsg);

			/// Loads.
			List<PointLoadWrapper> allPointLoads = m_RssData.Model.GetPointLoadList();

			// Initialize IdTable to keep the RSS-ISM id mappings.
			Dictionary<string, string> pointLoadRssToIsmIdTable = new Dictionary<string, string>();
			GenericTableUtils.ReadIdMapping(RssData, PointLoadIdTableName, PointLoadIdTableFieldName, pointLoadRssToIsmIdTable);

			// Get pre-existing loads and remove those that have been deleted in RSS
			List<int> storedRssIds = GenericTableUtils.GetKeysAsIntList(pointLoadRssToIsmIdTable);
			// Stale ids are removed before export so mappings to deleted RSS loads are not stored
			// again.
			foreach (int pointLoadId in storedRssIds)
			{
				if (allPointLoads.Find(obj => obj.GetId() == pointLoadId) == null)
				{
					pointLoadRssToIsmIdTable.Remove(pointLoadId.ToString());
				}
			}

			/// Add all loads to ISM.
			IIsmPoint3D RssOriginZ = GeometryUtils.Api.NewPoint3D(0, 0, RssData.OriginZ);

			for (int i = 0; i < numRssLoads; ++i)
			{
				StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
				PointLoadWrapper rssLoad = allPointLoads[i];

				// Create new user case.
				IIsmLoadCase loadCase = null;

				string loadCaseName = rssLoad.GetLoadCaseType().ToString();
				loadCase = LoadUtils.GetLoadCase(loadCaseName) ?? LoadUtils.CreateLoadCase(IsmData.Model, loadCaseName);

				/// Export point loads.
				/// NOTE: Ism Point loads are always vertical.
				IIsmPoint3D loc = GetPointLoadLocationPoints(rssLoad);

				// Point loads without a nearby spanning member are skipped and get no id pair.
				IIsmMember alignedMemberAtLoc = MemberUtils.FindClosestMember(IsmData.Model, new List<IIsmPoint3D>() { loc });
				IIsmSpanningMember alignedCurveMemberAtLoc = alignedMemberAtLoc as IIsmSpanningMember;

				if (alignedCurveMemberAtLoc != null)
				{
					// Force/moment is defined in GLOBAL coordinates, per ISM API documentation
					// Z is up so negate; moment is zero
					string pointLoadName = null;
					IIsmPointForceMemberLoad pointLoad = loadCase.AddPointForce(alignedCurveMemberAtLoc, pointLoadName);
					pointLoad.CopyAllShadowProperties();

					// The load is stored downward, for example an RSS value of 5 becomes (0, 0,
					// -5).
					pointLoad.Force = GeometryUtils.Api.NewPoint3D(0, 0, -rssLoad.dZ());

					// Calculate global position
					loc = loc.Plus(RssOriginZ);

					// ISM uses global X/Y/Z coordinates instead of local
					pointLoad.Location = loc;

					// Can't use CopyShadowForceInGlobalCoordinatesAndAdjustLoads, it uses wrong forces resolution 
					pointLoad.Command("CopyShadowForceInMemberCoordinatesAndAdjustLoads", null);

					// Set link RSS to ISM Id
					GenericTableUtils.SetIdPair(rssLoad.GetId().ToString(), pointLoad.Id, pointLoadRssToIsmIdTable);
				}
			}

			// Write ID table again to RSS
			GenericTableUtils.StoreIdPairs(RssData, PointLoadIdTableName, PointLoadIdTableFieldName, pointLoadRssToIsmIdTable);
		}

		public override int GetTotalElementsCount()
		{
			List<PointLoadWrapper> allPointLoads = m_RssData.Model.GetPointLoadList();
			return allPointLoads.Count;
		}

		private const string PointLoadIdTableName = "PointLoadIdTable";
		private const string PointLoadIdTableFieldName = "RssIsmId";
	}
}
