using System;
using System.Collections.Generic;
using System.Linq;

using Bentley.Structural.Ism.Api_3_0;
using GeometryUtils = Bentley.IsmRssLink.GeometryUtils;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.RssHandlers
{
	/// <summary>
	/// The handler for horizontal braces, used by the ISM RSS link extensions.
	/// </summary>
	internal sealed class HorizontalBraceHandler : ObjectHandler, IObjectExportable
	{
		/// <summary>
		/// Builds a handler that writes every horizontal brace of the RSS model into the ISM model
		/// as a curve member with use Brace.
		/// </summary>
		public HorizontalBraceHandler (RssData rssData, IsmData ismData)
			: base (rssData, ismData)
		{
		}

		public override void HandleObjects()
		{
			Export();
		}

		private void SetFixities(IIsmCurveMember ismCurve, IHorizBrace rssHorizontalBrace)
		{
			// A fixity flag counts as fixed only when the RSS value is exactly 1; any other value,
			// including 2, leaves the end released.
			ismCurve.RAxisRotationFixity1 = (rssHorizontalBrace.bTorFixedStart == 1);
			ismCurve.RAxisRotationFixity2 = (rssHorizontalBrace.bTorFixedEnd == 1);
			ismCurve.SAxisRotationFixity1 = (rssHorizontalBrace.bMajAxisBendFixedStart == 1);
			ismCurve.SAxisRotationFixity2 = (rssHorizontalBrace.bMajAxisBendFixedEnd == 1);
			ismCurve.TAxisRotationFixity1 = (rssHorizontalBrace.bMinAxisBendFixedStart == 1);
			ismCurve.TAxisRotationFixity2 = (rssHorizontalBrace.bMinAxisBendFixedEnd == 1);
		}

		private void SetLocation(IIsmCurveMember ismHorizontalBrace, IIsmLineSegment3D locationLine)
		{
			CurveMemberUtils.SetLocation(ismHorizontalBrace, locationLine, DefaultPlacementPoint);
		}

		private IIsmCurveMemberMaterial GetMaterial(IHorizBrace rssHorizontalBrace)
		{
			IIsmMaterial matchIsmMaterial = null;

			// Materials other than concrete and steel are not matched, so the member gets a null
			// material.
			if (rssHorizontalBrace.eMaterial == EMATERIALTYPES.emtConcrete)
			{
				IConcreteMaterial rssConcreteMaterial = RssData.Model.GetConcreteMaterial(rssHorizontalBrace.lMaterialID);
				matchIsmMaterial = MaterialUtils.FindConcreteIsmMaterial(RssData, IsmData.Model, rssConcreteMaterial, EUniqueMemberTypeID.emtRegHorzBrace);
			}
			else if (rssHorizontalBrace.eMaterial == EMATERIALTYPES.emtSteel)
			{
				ISteelMaterial rssSteelMaterial = RssData.Model.GetSteelMaterial(rssHorizontalBrace.lMaterialID);
				matchIsmMaterial = MaterialUtils.FindSteelIsmMaterial(RssData, IsmData.Model, rssSteelMaterial);
			}

			// The cast yields null when the matched ISM material is not a curve member material,
			// so the brace is then left without one.
			return matchIsmMaterial as IIsmCurveMemberMaterial;
		}

		private void SetOrientation(IIsmCurveMember ismHorizontalBrace, IHorizBrace rssHorizontalBrace)
		{
			// Bentley.Structural.Ism.Api_3_0.CurveMemberUtils.SetOrientation
			// handles only shadow AuxVector... we need to do things ourselves 
			if (ismHorizontalBrace.Orientation != null)
			{
				// RSS orientation comes from braces defined in local member space
				// which conflicts with ISM's world space orientation, we block any
				// orientation assignement to avoid incorrect orientation
				return;
			}

			// Bentley.Structural.Ism.Api_3_0.CurveMemberUtils.SetOrientation
			// incorrectly handles chords with direction vector == (0, 0, -1)
			// i.e. ISM code always expects non-negative Z component of direction vector... but actually not exactly:
			// If direction vector == { X > 0, Y > 0, Z = 0 } it handles it correctly i.e. the orientation points to the positive Z 
			// The formula is: AuxVector = ((i x chord) x chord)
			// If projection of direction vector to XY plane is incorrect so is AuxVector i.e. point down in case of { X > 0, Y > 0, Z = 0 }

			IIsmPoint3D chord3 = rssHorizontalBrace.GetLocationLine().UnitVector();

			// A chord within 0.0001 of horizontal gets a straight up orientation, so the cross
			// product formula below never runs on a near zero Z.
			if (Math.Abs(chord3.Z) < 0.0001)
			{
				// NOTE: 2016-05-23: this case is broken in DGN Model of MultiStoryFrameLinkElementExport example exported by ISM RSS 540020
				// (Bentley::Structural::Ism::Api_3_0::Internal::GeometryUtils::CalculateOrientation seems to switch to -Y at some point)
				ismHorizontalBrace.Orientation = GeometryUtils.Api.NewPoint3D(0, 0, 1);
			}
			else
			{
				// make sure that Z orientation component is positive
				if (chord3.Z < 0)
				{
					// Flipping a downward chord keeps the resulting orientation on the positive Z
					// side; for example chord (0.6, 0, -0.8) becomes (-0.6, 0, 0.8).
					chord3 = chord3.Times(-1);
				}

				// This is the chord projected onto XY; it cannot be zero here because a vertical
				// chord would need Z of magnitude 1, which still yields a unit vector.
				IIsmPoint3D iVector0 = GeometryUtils.Api.NewPoint3D(chord3.X, chord3.Y, 0).UnitVector();
				IIsmPoint3D auxVector0 = iVector0.CrossProduct(chord3);
				ismHorizontalBrace.Orientation = auxVector0.CrossProduct(chord3).UnitVector();
			}
			// The placement point and mirror flag are set only when an orientation is computed
			// here, not when the shadow already had one.
			ismHorizontalBrace.PlacementPoint = DefaultPlacementPoint;
			ismHorizontalBrace.MirrorShapeAboutYAxis = false;
		}

		public void Export()
		{
			string ProgressMsg;
			ProgressMsg = StringTable.ids_HorizontalBraces;
			StatusReportMethods.ReportProgressBarMsg(TaskContext.CurrentTask, ProgressMsg);

			// Progress is advanced once per segment, so the progress total from
			// GetTotalElementsCount must count in the same units.
			List<HorizBraceWrapper> allFirstLevelHorizBraceList = m_RssData.Model.GetHorizBraceList();
			IIsmPoint3D orgZ = GeometryUtils.Api.NewPoint3D(0, 0, RssData.OriginZ);

			foreach (HorizBraceWrapper rssHorizBrace in allFirstLevelHorizBraceList)
			{
				try
				{
					//NOTE: code below duplicates vertical brace
					for (int j = 0; j < rssHorizBrace.Segments; j++)
					{
						StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
					}

					if (StatusReportMethods.IsCancelled(TaskContext.CurrentTask))
					{
						// Cancelling stops at the next brace; braces already exported stay in the
						// ISM model.
						return;
					}

					IHorizBrace rssHorizBraceElement = rssHorizBrace.Element;
					string ismId = rssHorizBraceElement.GetIsmId();

					// The stored ISM id from an earlier export is reused, so repeated exports
					// update the same member rather than adding a new one.
					IIsmCurveMember ismHorizontalBrace = this.IsmData.Model.AddCurveMember(ismId);
					ismHorizontalBrace.CopyAllShadowProperties();

					// Find the base curve member
					IIsmCurveMember baseCurveMember = null;
					if (IsmData.Model.ShadowModel != null)
					{
						if (rssHorizBrace.IsmId != null)
						{
							baseCurveMember = IsmData.Model.ShadowModel.FindObject(rssHorizBrace.IsmId) as IIsmCurveMember;
						}
					}

					// Section shape
					IIsmSection ismSection = null;

					// Holds the concrete lookup error so that it can be added to the warning if no
					// section is found.
					string concSectionExceptionMessage = "";
					// Check if section is concrete member
					try
					{
						IConcSectProp concSect = this.RssData.Model.GetConcreteSectionProp(rssHorizBraceElement.lSectionID);
						if (concSect != null)
						{
							ismSection = Bentley.IsmRssLink.Mappings.ConcreteMappings.GetParametricSection(this.IsmData.Model, concSect);
						}

						if (ismSection == null)
						{
							// Check if section is steel member
							ismSection = Bentley.IsmRssLink.Mappings.SteelMappings.GetBraceSectionShape(this.IsmData.Model, rssHorizBraceElement.strSectionLabel, rssHorizBraceElement.dDblAngleBackSpacing, rssHorizBraceElement.bDblAngleLLBacktoBack == 1 ? true : false);
						}
					}
					catch (Exception ex)
					{
						concSectionExceptionMessage = ex.Message;
					}

					// The shadow section is copied only for braces with no section label, so a
					// labelled but unmatched section raises a warning instead.
					if (ismSection == null && String.IsNullOrEmpty(rssHorizBraceElement.strSectionLabel))
					{
						ismSection = CurveMemberUtils.CopyShadowSection(ismHorizontalBrace, IsmData);
					}

					if (ismSection == null)
					{
						StatusReportMethods.ReportWarning(TaskContext.CurrentTask, StringTable.ids_SectionNotSet + " " + concSectionExceptionMessage,
							 rssHorizBraceElement.lUID);
					}
					else
					{
						ismHorizontalBrace.Section = ismSection;
					}

					// Brace member use
					ismHorizontalBrace.Use = IsmCurveMemberUse.Brace;

					bool applyStandaloneBaseCurveGeometry = false;
					if (baseCurveMember != null)
					{
						// The shadow geometry is reused when both ends match within tolerance in
						// either direction, so a brace drawn reversed still keeps the stored
						// orientation.
						applyStandaloneBaseCurveGeometry = (
							(rssHorizBrace.LocationLine.StartPoint.Distance(baseCurveMember.FirstNode.Location).DoubleEqualsZero() && rssHorizBrace.LocationLine.EndPoint.Distance(baseCurveMember.LastNode.Location).DoubleEqualsZero()) ||
							(rssHorizBrace.LocationLine.StartPoint.Distance(baseCurveMember.LastNode.Location).DoubleEqualsZero() && rssHorizBrace.LocationLine.EndPoint.Distance(baseCurveMember.FirstNode.Location).DoubleEqualsZero())
						);
					}

					if (applyStandaloneBaseCurveGeometry)
					{
						// The orientation must be computed on the base geometry before the Z
						// origin shift; the next block then applies the shift to that geometry.
						rssHorizBrace.LocationLine = GeometryUtils.Api.NewLineSegment3D(baseCurveMember.Location.StartPoint, baseCurveMember.Location.EndPoint);
					}

					SetOrientation(ismHorizontalBrace, rssHorizBraceElement);

					if (applyStandaloneBaseCurveGeometry)
					{
						rssHorizBrace.LocationLine = GeometryUtils.Api.NewLineSegment3D(baseCurveMember.Location.StartPoint.Plus(orgZ), baseCurveMember.Location.EndPoint.Plus(orgZ));
					}
					else
					{
						rssHorizBrace.LocationLine = GeometryUtils.Api.NewLineSegment3D(rssHorizBrace.LocationLine.StartPoint.Plus(orgZ), rssHorizBrace.LocationLine.EndPoint.Plus(orgZ));

						// Remove perimeter member from nodes so that we don't have overlapping members
						// NOTE - braces appear to be drawn from i to j to support tapering adjustments
						// So, no need to check whether start/end node needs to be swapped
						foreach (IIsmNode node in ismHorizontalBrace.Nodes)
						{
							// Detaching the brace from its current nodes keeps it off perimeter
							// members it would otherwise overlap.
							node.RemoveMember(ismHorizontalBrace);
						}
					}

					SetLocation(ismHorizontalBrace, rssHorizBrace.LocationLine);

					ismHorizontalBrace.Material = GetMaterial(rssHorizBraceElement);
					MaterialUtils.SetSystemKind(ismHorizontalBrace, ismHorizontalBrace.Material);

					SetFixities(ismHorizontalBrace, rssHorizBraceElement);

					// NOTE - set this property to prevent design model invalidation/rebuild triggered by exported member after evaluation
					if (!ismHorizontalBrace.LoadResistance.HasValue)
					{
						// A load resistance that is already set is kept; only a missing value is
						// filled in.
						ismHorizontalBrace.LoadResistance = IsmLoadResistance.LoadResisting;
					}

					ismHorizontalBrace.CopyShadowPlacementPointAndAdjustLocation();
					ismHorizontalBrace.CopyShadowMirrorAndAdjustAll();

					// Writing the id back lets the next export find this member through its
					// shadow.
					rssHorizBraceElement.SetIsmId(ismHorizontalBrace.Id);
				}
				catch (Exception ex)
				{
					// One failing brace is reported and skipped, so the rest of the list still
					// exports.
					StatusReportMethods.ReportError(TaskContext.CurrentTask, "An error occurred during the export of a horizontal brace (Error message: " + ex.Message + ")",
						rssHorizBrace.Element.lUID);
				}
			}
		}

		public override int GetTotalElementsCount()
		{
			// Counts braces story by story, which has to match the total of progress steps taken
			// in Export.
			IStories rssAllStories = RssData.Model.GetStories();
			int numStories = rssAllStories.GetCount();

			int horBracesCnt = 0;

			for (int i = 0; i < numStories; i++)
			{
				IStory rssStory = rssAllStories.GetAt(i);
				IHorizBraces horBraces = rssStory.GetHorizBraces();

				horBracesCnt += horBraces.GetCount();
			}
			return horBracesCnt;
		}

		/// <summary>
		/// If there isn't a placement point on a loaded member
		/// (for example if it has been loaded through system kinds),
		/// this is the placement point ISM RSS Link will assign.
		/// </summary>
		public const IsmSectionPlacementPoint DefaultPlacementPoint = IsmSectionPlacementPoint.Centroid;
	}
}
