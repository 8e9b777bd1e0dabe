using System;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
    public class CrossSectionStrain
    {
        private readonly IPoint2D m_controlPoint;
        private readonly double m_strainAtControlPoint;
        private readonly double m_curvatureAboutX;
        private readonly double m_curvatureAboutY;

        public CrossSectionStrain(IPoint2D controlPoint, double strainAtControlPoint,
            double curvatureX, double curvatureY)
        {
            m_controlPoint = controlPoint;
            m_strainAtControlPoint = strainAtControlPoint;
            m_curvatureAboutX = curvatureX;
            m_curvatureAboutY = curvatureY;
        }

        public static CrossSectionStrain NoEquilibriumStrain()
        {
            // All three values infinite, so HasEquilibrium is false for this state.
            return new CrossSectionStrain(GeometryApi1.Create.Point2D(0.0, 0.0),
                double.PositiveInfinity,
                double.PositiveInfinity,
                double.PositiveInfinity);
        }

        public bool HasEquilibrium
        {
            get
            {
                // Only +infinity fails the comparison among non-NaN values; a NaN also makes it
                // false, while -infinity passes.
                return m_strainAtControlPoint < double.PositiveInfinity &&
                    m_curvatureAboutX < double.PositiveInfinity &&
                    m_curvatureAboutY < double.PositiveInfinity;
            }
        }

        public bool HasCurvature
        {
            get
            {
                return CurvatureAboutX != 0 || CurvatureAboutY != 0;
            }
        }

        public IPoint2D ControlPoint
        {
            get
            {
                return m_controlPoint;
            }
        }

        public double StrainAtControlPoint
        {
            get
            {
                return m_strainAtControlPoint;
            }
        }

        public double CurvatureAboutX
        {
            get
            {
                return m_curvatureAboutX;
            }
        }

        public double CurvatureAboutY
        {
            get
            {
                return m_curvatureAboutY;
            }
        }

         
         public double Strain(IPoint2D point)
         {
             // Example: control point (0, 0), strain 0.001, curvature about X 0.0001, none about
             // Y: at (0, 10) the strain is 0.001 - 10 × 0.0001 = 0.
             return StrainAtControlPoint - (point.Y - ControlPoint.Y) * CurvatureAboutX + (point.X - ControlPoint.X)*CurvatureAboutY;
         }

         public ILineSegment2D NeutralAxisLine
         {
             get
             {
                 if (!HasCurvature)
                 {
                     return null;
                 }

                 if (!HasEquilibrium)
                 {
                     return null;
                 }

                 // The larger curvature is the divisor below, which avoids dividing by zero or by
                 // the smaller value.
                 bool isPreferablyXCurv = Math.Abs(CurvatureAboutX) > Math.Abs(CurvatureAboutY);
                 IVector2D directionVector;

                 if (isPreferablyXCurv)
                 {
                     // A step (dx, dy) leaves the strain unchanged when dx·CurvatureAboutY =
                     // dy·CurvatureAboutX, so this vector runs along the neutral axis; its length
                     // sets the half-length of the returned segment.
                     directionVector =
                         GeometryApi1.Create.Vector2D(10000.0, 10000.0*CurvatureAboutY/CurvatureAboutX);
                 }
                 else
                 {
                     directionVector =
                         GeometryApi1.Create.Vector2D(10000.0*CurvatureAboutX/CurvatureAboutY, 10000.0);
                 }
                 
                 // Strain varies linearly along the normal: moving t normals changes it by t times
                 // the drop per normal, so zero strain lies at t = strain / drop.
                 var newDirectionVector = directionVector.NormalVectorCCW();
                 var controlPointStrain = StrainAtControlPoint;
                 var changeInStrainWRTTransverseMovement = controlPointStrain - 
                     Strain(ControlPoint.Plus(newDirectionVector));
                 var transverseMovementToNAAxisInSatandardDim 
                     = controlPointStrain/ changeInStrainWRTTransverseMovement;
                 var pointOnNALine = ControlPoint.Plus(
                     newDirectionVector.Scaled(transverseMovementToNAAxisInSatandardDim));

                 // A segment centred on a zero-strain point, reaching one direction vector to each
                 // side.
                 return GeometryApi1.Create.LineSegment2D(pointOnNALine.Minus(directionVector),
                     pointOnNALine.Plus(directionVector));
             }
         }

         public void CalcMinMaxStrain(IShape2D shape, out double minStrain, out double maxStrain,
             out double minStrainDistance, out double maxStrainDistance)
         {
             if (!HasEquilibrium || shape == null)
             {
                 minStrain = double.NegativeInfinity;
                 maxStrain = double.PositiveInfinity;
                 minStrainDistance = double.PositiveInfinity;
                 maxStrainDistance = double.PositiveInfinity;
                 return;
             }

             if (!HasCurvature)
             {
                 // Uniform strain: both limits equal the control-point strain, and the distances
                 // stay infinite because there is no neutral axis.
                 minStrain = StrainAtControlPoint;
                 maxStrain = minStrain;
                 minStrainDistance = double.PositiveInfinity;
                 maxStrainDistance = double.PositiveInfinity;
                 return;
             }

             var neutralLine = NeutralAxisLine;
             // Rotating the line and the shape by the same -angle makes the line horizontal while
             // keeping their relative position.
             var angle = neutralLine.Vector().Angle();

             var rotatedNALine = neutralLine.Rotated(-angle);
             var rotatedShape = shape.Rotated(-angle);

             var boundingBox = rotatedShape.BoundingBox();
             // Vertical offsets from the rotated neutral axis to the top and bottom of the rotated
             // shape's bounding box.
             double maxVertDist = rotatedNALine.StartPoint.Y - boundingBox.MaxPoint.Y;
             double minVertDist = rotatedNALine.StartPoint.Y - boundingBox.MinPoint.Y;

             var rotCurvX = CurvatureAboutX;
             var rotCurvY = CurvatureAboutY;

             // Each offset is scaled by cos(angle)·CurvatureAboutX + sin(angle)·CurvatureAboutY,
             // using the curvatures as given.
             var maxVertDistStrain = maxVertDist*Math.Cos(angle)*rotCurvX + maxVertDist*Math.Sin(angle)*rotCurvY;
             var minVertDistStrain = minVertDist*Math.Cos(angle)*rotCurvX + minVertDist*Math.Sin(angle)*rotCurvY;

             minStrain = Math.Min(maxVertDistStrain, minVertDistStrain);
             maxStrain = Math.Max(maxVertDistStrain, minVertDistStrain);
             // Each distance belongs to whichever edge produced that strain; if both strains are
             // equal, the top offset is used for both.
             minStrainDistance = minStrain == maxVertDistStrain ? maxVertDist : minVertDist;
             maxStrainDistance = maxStrain == maxVertDistStrain ? maxVertDist : minVertDist;

             if (minStrain*minStrainDistance < 0)
             {
                 // The sign is flipped so that each distance has the same sign as its strain:
                 // minStrain -0.002 with distance 50 gives -50.
                 minStrainDistance = minStrainDistance*-1.0;
             }

             if (maxStrain*maxStrainDistance < 0)
             {
                 maxStrainDistance = maxStrainDistance*-1.0;
             }
         }

        /// <summary>
        /// Same computation, with the distances discarded.
        /// </summary>
        public void CalcMinMaxStrain(IShape2D shape, out double minStrain, out double maxStrain)
        {
            double minDist;
            double maxDist;
            CalcMinMaxStrain(shape, out minStrain, out maxStrain, out minDist, out maxDist);
        }
    }
}
