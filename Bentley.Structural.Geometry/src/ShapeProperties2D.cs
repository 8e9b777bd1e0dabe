using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Geometry
   {
   /// <summary>
   /// Area, centroid and second area moments read from a packed 4x4 matrix of area integrals.
   /// </summary>
   public class ShapeProperties2D : IShapeProperties2D
      {
      /// <summary>
      /// Area.
      /// </summary>
      public double Area
         {
         get;
         private set;
         }


      /// <summary>
      /// Second area moment about x axis.
      /// </summary>
      public double Ixx
         {
         get;
         private set;
         }


      /// <summary>
      /// Second area moment about xy axes.
      /// </summary>
      public double Ixy
         {
         get;
         private set;
         }


      /// <summary>
      /// Second area moment about y axis.
      /// </summary>
      public double Iyy
         {
         get;
         private set;
         }


      /// <summary>
      /// Centroid.
      /// </summary>
      public Point2D Centroid
         {
         get;
         private set;
         }

      /// <summary>
      /// Gets the shape property's centroid.
      /// </summary>
      /// <value>
      /// The centroid.
      /// </value>
      Bentley.Structural.GeometryApi1.IPoint2D IShapeProperties2D.Centroid
         {
         get { return Centroid; }
         }


      /// <summary>
      /// Gets the area.
      /// </summary>
      /// <value>
      /// The area.
      /// </value>
      double IShapeProperties2D.Area
         {
         get { return Area; }
         }


      /// <summary>
      /// Gets the Ixx.
      /// </summary>
      /// <value>
      /// The Ixx.
      /// </value>
      double IShapeProperties2D.Ixx
         {
         get { return Ixx; }
         }


      /// <summary>
      /// Gets the Ixy.
      /// </summary>
      /// <value>
      /// The Ixy.
      /// </value>
      double IShapeProperties2D.Ixy
         {
         get { return Ixy; }
         }


      /// <summary>
      /// Gets the Iyy.
      /// </summary>
      /// <value>
      /// The Iyy.
      /// </value>
      double IShapeProperties2D.Iyy
         {
         get { return Iyy; }
         }

      /// <summary>
      /// Initializes a new instance of the <see cref="ShapeProperties2D"/> class where only 
      /// the area integrals are known.
      /// </summary>
      /// <param name="areaIntegrals">
      /// The area integrals. These values are I, Ix, Iy, Ixx,
      /// Iyy and Ixy, packed as a 4x4 matrix, note that Ixy is an area moment and not a 
      /// mass moment of inertia product.
      /// </param>
      public ShapeProperties2D(Bentley.GeometryNET.DMatrix4d areaIntegrals)
         {
         m_areaIntegrals = areaIntegrals;

         // Entry (3,3) holds the area. A zero area sets the centroid to the origin and the moments
         // to zero, avoiding a divide by zero when the centroid is found.
         Area = areaIntegrals.GetEntry(3, 3);

         if (Area == 0)
            {
            Ixx = 0;
            Ixy = 0;
            Iyy = 0;
            Centroid = new Point2D(0, 0);
            return;
            }

         // The moments are copied straight from the matrix, so they are about the axes the
         // integrals were taken in, not about the centroid.
         Ixx = areaIntegrals.GetEntry(1, 1);
         Ixy = areaIntegrals.GetEntry(0, 1);
         Iyy = areaIntegrals.GetEntry(0, 0);

         double xBar = areaIntegrals.GetEntry(0, 3);
         double yBar = areaIntegrals.GetEntry(1, 3);

         // First moments divided by the area; for first moments 6 and 4 over an area of 2, the
         // centroid is (3, 2).
         Centroid = new Point2D(xBar / Area, yBar / Area);
         }

      Bentley.GeometryNET.DMatrix4d m_areaIntegrals;
      }
   }
