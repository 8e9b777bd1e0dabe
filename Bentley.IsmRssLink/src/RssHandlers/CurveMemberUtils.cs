/*
 * Helpers that carry data onto an ISM curve member from its shadow object and from a curve
 * member's end fixities. CopyShadowSection gets a section for the shadow's section, SetFixities
 * maps start/end fixities onto the member's two ends, and SetLocation sets a new location line and
 * placement point. If the geometry has not moved, SetLocation puts the shadow's values back.
 */
using Bentley.Structural.Ism.Api_3_0;
using System;

namespace Bentley.IsmRssLink.RssHandlers
	{
	internal static class CurveMemberUtils
    {
        /// <summary>
        /// Does not return the shadow section if it is a dup:
        /// Only one shadow section remains but it is referenced by ALL objects
        /// hung from datums of the original section.
        /// Those have to be updated.
        /// 
        /// Use DatumUtility.UpdateDatums to do that.
        /// </summary>
        public static IIsmSection CopyShadowSection(this IIsmCurveMember ismCurve, IsmData ismData)
        {
            IIsmSection copySection = null;

            // With no shadow object or no shadow section there is nothing to copy, so the caller
            // gets null.
            if (ismCurve.ShadowObject == null)
                return null;

            IIsmCurveMember ssCurve = ismCurve.ShadowObject as IIsmCurveMember;

            if (ssCurve.Section == null)
                return null;

            //	table section
            if (ssCurve.Section is IIsmTableSection)
            {
                IIsmTableSection ssTableSect = ssCurve.Section as IIsmTableSection;

                // Table sections are added by standards organization and section name.
                copySection = ismData.Model.AddTableSection(ssTableSect.StandardsOrganization,
                                                            ssTableSect.SectionName);
            }
            //	Parametric Section
            else if (ssCurve.Section is IIsmParametricSection)
            {
                IIsmParametricSection ssParamSect = ssCurve.Section as IIsmParametricSection;

                // An existing parametric section with the same Id is reused as it is, and its
                // shadow properties are not copied.
                copySection = ismData.Model.FindParametricSection(ssParamSect.Id);
                if (copySection == null)
                {
                    IIsmFixedParametricSection ssFixedSect = ssParamSect as IIsmFixedParametricSection;
                    // Only fixed parametric sections can be created here. Any other parametric
                    // kind, like any section that is neither table nor parametric, yields null.
                    if (ssFixedSect == null)
                        return null;
                    copySection = ismData.Model.AddParametricSection(ssParamSect.Id, ssFixedSect.ParametricShapeKind().Value);
                    // A newly created section takes all of the shadow's properties.
                    copySection.CopyAllShadowProperties();
                }
            }

            return copySection;
        }

        public static void SetFixities(IIsmCurveMember ismCurve, IRssCurveMemberFixities rssMember)
        {
            // Non-edge members map TopStart to end 1 and BotEnd to end 2. Edge members swap the
            // two ends.
            if (ismCurve.Use != IsmCurveMemberUse.EdgeMember)
            {
                SetFixities(ismCurve, 
                           rssMember.TorFixedTopStart    , rssMember.MajAxisBendFixedTopStart,     rssMember.MinAxisBendFixedTopStart    , 
                           rssMember.TorFixedBotEnd      , rssMember.MajAxisBendFixedBotEnd  ,     rssMember.MinAxisBendFixedBotEnd);
            }
            else
            {
                SetFixities(ismCurve, 
                           rssMember.TorFixedBotEnd      , rssMember.MajAxisBendFixedBotEnd  ,     rssMember.MinAxisBendFixedBotEnd      , 
                           rssMember.TorFixedTopStart    , rssMember.MajAxisBendFixedTopStart,     rssMember.MinAxisBendFixedTopStart);
            }
        }

        public static void SetFixities(IIsmCurveMember ismCurve,
            bool RAxisRotationFixity1, bool SAxisRotationFixity1, bool TAxisRotationFixity1, // end
            bool RAxisRotationFixity2, bool SAxisRotationFixity2, bool TAxisRotationFixity2) // top
        {
            ismCurve.RAxisRotationFixity1 = RAxisRotationFixity1;
            ismCurve.RAxisRotationFixity2 = RAxisRotationFixity2;
            ismCurve.SAxisRotationFixity1 = SAxisRotationFixity1;
            ismCurve.SAxisRotationFixity2 = SAxisRotationFixity2;
            ismCurve.TAxisRotationFixity1 = TAxisRotationFixity1;
            ismCurve.TAxisRotationFixity2 = TAxisRotationFixity2;
        }

		public static void SetLocation(IIsmCurveMember ismCurve, IIsmLineSegment3D locationLine,
			IsmSectionPlacementPoint placementPoint)
			{
			// The current orientation is saved before the shadow's orientation is copied in, and
			// it is written back at the end whichever branch runs.
			IIsmPoint3D saveOrient = GeometryUtils.Api.NewPoint3D(ismCurve.Orientation.X,
				ismCurve.Orientation.Y, ismCurve.Orientation.Z);
			ismCurve.CopyShadowProperty("Orientation");

			bool	placementPointWasNull,
					mirrorShapeWasNull;

			// Records whether the member had no placement point or mirror flag, so that the values
			// filled in as defaults below can be cleared again if nothing moved.
			placementPointWasNull = !ismCurve.PlacementPoint.HasValue;
			mirrorShapeWasNull = !ismCurve.MirrorShapeAboutYAxis.HasValue;

			bool	locationDiffers = true;		//	we have to handle reverse locations now
			if	(null != ismCurve.Location)
				{
				if	(placementPointWasNull)
					ismCurve.PlacementPoint = placementPoint;
				if	(mirrorShapeWasNull)
					ismCurve.MirrorShapeAboutYAxis = false;

				// The placement point is applied first, so the adjusted location is compared
				// against the incoming line.
				ismCurve.SetPlacementPointAndAdjustLocation (placementPoint);
				var	dist0 = ismCurve.Location.ControlPoint (0); var dist1 = ismCurve.Location.ControlPoint (1);
				var	cd0 = locationLine.ControlPoint (0); var cd1 = locationLine.ControlPoint (1);
				// The location counts as unchanged when both endpoints match, either in the same
				// order or reversed; each point is compared with Equals using 0.0001. For example,
				// (0,0,0)-(5,0,0) against (5,0,0)-(0,0,0) matches reversed, so locationDiffers is
				// false.
				locationDiffers = (!dist0.Equals (cd0, 0d, 0.0001) || !dist1.Equals (cd1, 0d, 0.0001)) && 
					(!dist0.Equals (cd1, 0d, 0.0001) || !dist1.Equals (cd0, 0d, 0.0001));
				}

			if	(!locationDiffers)
				{
				//	put back the orientation - the location hasn't changed
				//	So, put back the location and placement point, too - relocation isn't
				//	essential in this situation.
				ismCurve.CopyShadowProperty("Location");
				// Undoes the temporary adjustment by taking the shadow's location and placement
				// point back.
				ismCurve.CopyShadowProperty("PlacementPoint");
				if	(placementPointWasNull)
					ismCurve.PlacementPoint = null;
				if	(mirrorShapeWasNull)
					ismCurve.MirrorShapeAboutYAxis = null;
				}
			else
				{
				ismCurve.Location = locationLine;
				ismCurve.PlacementPoint = placementPoint;
				// A new location always resets the mirror flag to false.
				ismCurve.MirrorShapeAboutYAxis = false;
				}
			ismCurve.Orientation = saveOrient;
			}
    }
}
