using System.Collections.Generic;

using Bentley.Structural.Ism.Api_3_0;
using GeometryUtils = Bentley.IsmRssLink.GeometryUtils;

namespace Bentley.IsmRssLink.RssHandlers
{
	/// <summary>
	/// The handler for surface loads, used by the ISM RSS link extensions.
	/// </summary>
	internal sealed class SurfaceLoadHandler : ObjectHandler, IObjectExportable
	{
		public SurfaceLoadHandler (RssData rssData, IsmData ismData)
			: base (rssData, ismData)
		{
		}

		public override void HandleObjects()
		{
			Export();
		}

		private IIsmPoint3D[] GetSurfaceLoadLocationPoints(SurfaceLoadWrapper rssLoad)
		{
			RAMDATAACCESSLib.IPoints points = rssLoad.GetSurfaceLoadSet().GetPoints();
			// A surface load keeps every corner of the RSS polygon, in the same order, as its
			// outline.
			int count = points.GetCount();
			IIsmPoint3D[] retVal = new IIsmPoint3D[count];

			for (int i = 0; i < count; ++i)
			{
				RAMDATAACCESSLib.SCoordinate coord = new RAMDATAACCESSLib.SCoordinate();
				points.GetAt(i).GetCoordinate(ref coord);
				// Z falls back to the load elevation when the story cannot give a height at this
				// point.
				coord.dZLoc = 0;

				try
				{
					coord.dZLoc = rssLoad.Story.GetZForPoint(coord.dXLoc, coord.dYLoc);
				}
				catch
				{
					coord.dZLoc = rssLoad.GetElevation();
				}

				retVal[i] = GeometryUtils.ConvertPoint(coord);
			}

			return retVal;
		}

		/// <summary>
		/// Export all surface loads (and associated load cases) from RSS into ISM.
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
			string progressMsg = "Surface loads";
			StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, progressMsg);

			/// Loads.
			List<SurfaceLoadWrapper> allSurfaceLoads = m_RssData.Model.GetSurfaceLoadList();

			// Initialize IdTable to keep the RSS-ISM id mappings.
			Dictionary<string, string> surfaceLoadRssToIsmIdTable = new Dictionary<string, string>();
			GenericTableUtils.ReadIdMapping(RssData, SurfaceLoadIdTableName, SurfaceLoadIdTableFieldName, surfaceLoadRssToIsmIdTable);

			// Get RSS Ids of stored (pre-existing) load.
			List<int> storedRssIds = GenericTableUtils.GetKeysAsIntList(surfaceLoadRssToIsmIdTable);

			// Remove stored Ids within list if it does not exist in RSS model already
			// Else new nodal loadings will be sent to old isr file if ISM member id 
			// from Id table already exists
			foreach (int surfLoadId in storedRssIds)
			{
				// Check for each Id if it exists in the RSS model already
				if (allSurfaceLoads.Find(obj => obj.GetId() == surfLoadId) == null)
				{
					// Remove this ID if it is not in the RSS model anymore
					surfaceLoadRssToIsmIdTable.Remove(surfLoadId.ToString());
				}
			}

			/// Add all loads to ISM.
			IIsmPoint3D RssOriginZ = GeometryUtils.Api.NewPoint3D(0, 0, RssData.OriginZ);

			for (int i = 0; i < numRssLoads; ++i)
			{
				StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
				// A cancelled job stops here as the member handlers do, before a load is added to
				// a surface member they did not export.
				if (StatusReportMethods.IsCancelled(TaskContext.CurrentTask))
				{
					return;
				}
				SurfaceLoadWrapper rssLoad = allSurfaceLoads[i];

				// Create new user case.
				IIsmLoadCase loadCase = null;

				string loadCaseName = rssLoad.GetLoadCaseType().ToString();
				loadCase = LoadUtils.GetLoadCase(loadCaseName) ?? LoadUtils.CreateLoadCase(IsmData.Model, loadCaseName);

				/// Export surface loads.
				/// NOTE: Ism Surface loads are always vertical.
				IIsmPoint3D[] loc = GetSurfaceLoadLocationPoints(rssLoad);

				loc = GeometryUtils.AddPoint(loc, RssOriginZ);

				// The search covers surface members only; the cast below assumes the closest
				// member found is a surface member.
				IIsmMember alignedMemberAtLoc = MemberUtils.FindClosestMember(IsmData.Model.GetSurfaceMembers(), new List<IIsmPoint3D>(loc));

				string name = null;
				// Unlike the line and point handlers, every surface load is added with no check on
				// the member that was found.
				IIsmSurfaceForceMemberLoad surfaceLoad = loadCase.AddSurfaceForce((IIsmSurfaceMember)alignedMemberAtLoc, name);
				surfaceLoad.CopyAllShadowProperties();

				// The shifted corners become a closed outline polygon in global coordinates.
				surfaceLoad.Location = (IIsmCurve3D)GeometryUtils.Api.NewPolyline3D(loc);

				// Force/pressure is defined in GLOBAL coordinates, per ISM API documentation
				// Z is up so negate; moment is zero
				surfaceLoad.SetUniformForceAndMoment(GeometryUtils.Api.NewPoint3D(0, 0, -rssLoad.dZ()), GeometryUtils.Api.NewPoint3D(0, 0, 0));
				// Can't use CopyShadowForceAndAdjustLoadsShadowForceInGlobalCoordinatesAndAdjustLoads, it uses wrong forces resolution 
				surfaceLoad.Command("CopyShadowForceInMemberCoordinatesAndAdjustLoads", null);

				// Shadow value is False; By convention permanent loads are defined with Use > Projected Scale > False and Use > Projected Total = True
				if (!surfaceLoad.UseProjectedScale.HasValue)
				{
					surfaceLoad.UseProjectedScale = false;
				}

				// Set link RSS to ISM Id
				GenericTableUtils.SetIdPair(rssLoad.GetId().ToString(), surfaceLoad.Id, surfaceLoadRssToIsmIdTable);
			}

			// Write ID table again to RSS
			GenericTableUtils.StoreIdPairs(RssData, SurfaceLoadIdTableName, SurfaceLoadIdTableFieldName, surfaceLoadRssToIsmIdTable);
		}

		public override int GetTotalElementsCount()
		{
			List<SurfaceLoadWrapper> allSurfaceLoads = m_RssData.Model.GetSurfaceLoadList();
			return allSurfaceLoads.Count;
		}

		private const string SurfaceLoadIdTableName = "SurfaceLoadIdTable";
		private const string SurfaceLoadIdTableFieldName = "RssIsmId";
	}
}
