using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using BiaxialInteraction.Sections;
using BiaxialInteraction.Calculator;
using MathExtensions.XYZ;
using MathEx = MathExtensions.MathEx;

namespace BiaxialInteraction.Surface
{
    /// <summary>
    /// Contains a set of tools to work with the Section Surface.
    /// </summary>
    internal static class SurfaceTools
    {
        static double m_tinyMoment = 1E-6 * BiaxialUnits.Base.Force.Kip * 
                                     BiaxialUnits.Base.Length.Inch; 
        
        static double m_tinyForce = 1E-6 * BiaxialUnits.Base.Force.Kip;

        /// <summary>
        /// Corrects the depth of the forces when the force is close to the tip.
        /// </summary>
        /// <param name="force1"></param>
        /// <param name="force2"></param>
        /// <param name="correctedForce1"></param>
        /// <param name="correctedForce2"></param>
        private static void CorrectDueToTip(ForceLimit force1, ForceLimit force2, out ForceLimit correctedForce1, out ForceLimit correctedForce2)
        {
            if (MathEx.IsZero(force1.Mu) && !MathEx.IsZero(force2.Mu))
            {
                correctedForce1 = new ForceLimit(new xyz(force1.Mxx, force1.Myy, force1.P), force1.StrainDistribution, force1.Depth, force2.Theta, force1.ReductionFactor);
                correctedForce2 = force2;
            }
            else if (!MathEx.IsZero(force1.Mu) && MathEx.IsZero(force2.Mu))
            {
                correctedForce1 = force1;
                correctedForce2 = new ForceLimit(new xyz(force2.Mxx, force2.Myy, force2.P), force2.StrainDistribution, force2.Depth, force1.Theta, force2.ReductionFactor);
            }
            else
            {
                correctedForce1 = force1;
                correctedForce2 = force2;
            }
            
            
        }

        /// <summary>
        /// Returns the next file name based on the input name
        /// </summary>
        /// <param name="fileName">Source file name</param>
        /// <returns>Next file name based on the source name</returns>
        static string NextFileName(string fileName)
        {
            var count = 1;
            var nextFileName = fileName;
            while (File.Exists(nextFileName))
            {
                nextFileName = Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty,
                                            String.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(fileName),
                                                                        count, Path.GetExtension(fileName)));
                count++;
            }
            return nextFileName;
        }

        #region Operators
        /// <summary>
        /// Adds two force limits to each other.
        /// </summary>
        /// <param name="force1">Force limit 1</param>
        /// <param name="force2">Force limit 2</param>
        /// <returns>Added force limit</returns>
        public static ForceLimit Add(ForceLimit force1, ForceLimit force2)
        {
            var strain1 = force1.StrainDistribution;
            var strain2 = force2.StrainDistribution;

            var resStrain = new StrainDistribution(strain1.TensionStrainLimit + strain2.TensionStrainLimit,
                                                   strain1.CompressionStrainLimit + strain2.CompressionStrainLimit,
                                                   strain1.Depth + strain2.Depth);

            return new ForceLimit(force1.Force + force2.Force, resStrain, force1.Depth + force2.Depth,
                                   force1.Theta + force2.Theta, force1.ReductionFactor + force2.ReductionFactor);
        }

        /// <summary>
        /// Subtracts two limit forces.
        /// </summary>
        /// <param name="force1">Force limit 1 </param>
        /// <param name="force2">Force limit 2</param>
        /// <returns>Subtracted force limit</returns>
        public static ForceLimit Subtract(ForceLimit force1, ForceLimit force2)
        {
            var strain1 = force1.StrainDistribution;
            var strain2 = force2.StrainDistribution;

            var resStrain = new StrainDistribution(strain1.TensionStrainLimit - strain2.TensionStrainLimit,
                                                   strain1.CompressionStrainLimit - strain2.CompressionStrainLimit,
                                                   strain1.Depth - strain2.Depth);

            return new ForceLimit(force1.Force - force2.Force, resStrain, force1.Depth - force2.Depth,
                                   force1.Theta - force2.Theta, force1.ReductionFactor - force2.ReductionFactor );
        }

        /// <summary>
        /// Multiply the force limit by a scalar value.
        /// </summary>
        /// <param name="scalar">The scalar value.</param>
        /// <param name="force">The limit force.</param>
        /// <returns>The force multiplied by the scalar value.</returns>
        public static ForceLimit Multiply(double scalar, ForceLimit force)
        {
            var strain = force.StrainDistribution;
            var resStrain = new StrainDistribution(scalar * strain.TensionStrainLimit, 
                                                   scalar * strain.CompressionStrainLimit,
                                                   scalar * strain.Depth);
            
            return new ForceLimit(scalar * force.Force, resStrain , scalar * force.Depth, 
                                   scalar * force.Theta, scalar * force.ReductionFactor);

        }

        /// <summary>
        /// Multiply the limit force by a scalar value.
        /// </summary>
        /// <param name="scalar">Scalar value.</param>
        /// <param name="force">Limit force.</param>
        /// <returns>The force multiplied by the scalar value.</returns>
        public static ForceLimit MultiplyForceAndFactor(double scalar, ForceLimit force)
        {
            return new ForceLimit(scalar * force.Force, force.StrainDistribution, force.Depth,
                                   force.Theta, scalar * force.ReductionFactor);
        }

        /// <summary>
        /// Multiply the limit force by a scalar value.
        /// </summary>
        /// <param name="scalar">Scalar value.</param>
        /// <param name="force">Limit force.</param>
        /// <returns>The force multiplied by the scalar value.</returns>
        public static ForceLimit MultiplyForce(double scalar, ForceLimit force)
        {
            return new ForceLimit(scalar * force.Force, force.StrainDistribution, force.Depth,
                                   force.Theta, force.ReductionFactor);
        }
        #endregion

        #region Rotation

        /// <summary>
        /// Rotates the force by Theta about the x,z plane
        /// </summary>
        /// <param name="AngleDeg">Rotation angle in degrees</param>
        /// <param name="force">Force</param>
        /// <returns>The new rotated force</returns>
        public static ForceLimit Rotated(double AngleDeg, ForceLimit force)
        {
            return new ForceLimit(MathXYZ.RotateAboutZ(AngleDeg, force.Force),
                                  force.StrainDistribution,force.Depth, 
                                  force.Theta,force.ReductionFactor);
        }

        /// <summary>
        /// Rotates the forces by Theta about the x,z plane
        /// </summary>
        /// <param name="AngleDeg">Rotation angle in degrees</param>
        /// <param name="forces">Collection of input forces</param>
        /// <returns>Collection of rotated forces</returns>
        public static ForceLimit[] Rotated(double AngleDeg, ForceLimit[] forces)
        {
            var resultVectorCloud = new ForceLimit[forces.Length];
            
            for (var i = 0; i < forces.Length; i++)
            {
                resultVectorCloud[i] = Rotated(AngleDeg, forces[i]);
            }

            return resultVectorCloud;
        }

        #endregion

        /// <summary>
        /// Finds the interpolated force limit of the xz interaction plane
        /// that passes through the start point and end point. 
        /// </summary>
        /// <param name="startForce">Start force</param>
        /// <param name="endForce">End force</param>
        /// <returns>Interpolated force</returns>
        public static ForceLimit InterpolateXZPlane(ForceLimit startForce, ForceLimit endForce)
        {
            var dMyy     = endForce.Myy - startForce.Myy;
            var startMyy = startForce.Myy;
            var endMyy   = endForce.Myy;
            double scalar;

            if (MathEx.IsZero(startMyy))
            {
                scalar = 0.0;
            }
            else if (MathEx.IsZero(endMyy))
            {
                scalar = 1.0;
            }
            else if (Math.Sign(startMyy) == Math.Sign(endMyy))
            {
                return null;
            }
            else if (Math.Abs(dMyy) > m_tinyMoment)
            {
                scalar = -startMyy / dMyy;
            }
            else
            {
                scalar = 0.0;
            }

            var dF = Subtract(endForce, startForce);
            return Add(startForce, Multiply(scalar, dF));
        } 

        /// <summary>
        /// Finds the interpolated force limit of the xz interaction plane
        /// that passes through the start point and end point depending on the axial force. 
        /// </summary>
        /// <param name="p">Axial force</param>
        /// <param name="startForce">Start force</param>
        /// <param name="endForce">End force</param>
        /// <returns>Interpolated force</returns>
        public static ForceLimit InterpolateParallelToXYPlane(double p, ForceLimit startForce, ForceLimit endForce)
        {
            ForceLimit correctedForce1, correctedForce2;
            
            CorrectDueToTip(startForce, endForce, out correctedForce1, out correctedForce2);

            var dH = Subtract(correctedForce2, correctedForce1);
            double scalar;

            if (MathEx.IsZero(p - correctedForce1.P))
            {
                scalar = 0.0;
            }
            else if (MathEx.IsZero(p - correctedForce2.P))
            {
                scalar = 1.0;
            }
            else if (Math.Sign(p - correctedForce1.P) == Math.Sign(p - correctedForce2.P))
            {
                return null;
            }
            else if (Math.Abs(dH.P) > m_tinyForce)
            {
                scalar = (p - correctedForce1.P) / dH.P;
            }
            else
            {
                scalar = 0.0;
            }

            return Add(correctedForce1, Multiply(scalar, dH));
        }

        /// <summary>
        /// Finds the intersection point of a collection of forces and a line made of two forces.
        /// </summary>
        /// <param name="forces">Forces</param>
        /// <param name="force1">Line start force</param>
        /// <param name="force2">Line end force</param>
        public static ForceLimit IntersectionBetweenCurveAndLine(ForceLimit[] forces, xyz force1, xyz force2)
        {
            var contour = ToXY(forces);

            var l1P = new xyz(force1.x,force1.z);
            var l2P = new xyz(force2.x,force2.z);

            for (var i = 0; i < contour.Length; i++)
            {
                var c1P = contour[i];

                var nextIndex = i == contour.Length - 1 ? 0 : i + 1;

                var c2P = contour[nextIndex];

                var d = 0.001*c1P.DistanceToPoint(c2P);

                xyz ipoint;
                if (MathXYZ.CoplanarIntersection(c1P, c2P, l1P, l2P, out ipoint) && 
                    MathXYZ.PointWithinLineOrEnds(ipoint, c1P, c2P, d))
                {
                    var f = ipoint - l1P;

                    var lv = l2P - l1P;

                    if (!(f.DotBy(lv) < 0.0) || !(l1P != ipoint))
                    {
                        if (c1P.CloseTo(ipoint, d))
                            return forces[i];

                        if (c2P.CloseTo(ipoint, d))
                            return forces[nextIndex];
                        
                        var dH = Subtract(forces[nextIndex], forces[i]);
                        
                        var scalar = (ipoint - c1P).Length() / dH.Length;

                        var intersectionForce = Add(Multiply(scalar, dH), forces[i]);
                        return new ForceLimit(new xyz(ipoint.x, 0.0, ipoint.y), intersectionForce.StrainDistribution, intersectionForce.Depth,
                                              intersectionForce.Theta, intersectionForce.ReductionFactor);
                    }
                }
            }
            return null;
        }

        ///<summary>
        /// Converts the <see cref="ForceLimit"/> collection to an <see cref="xyz"/> collection.
        ///<para>Only the moment in X and Y and then the axial force are considered.</para>
        ///</summary>
        /// <param name="curve">The <see cref="ForceLimit"/> collection to be converted.</param>
        /// <returns>The <see cref="xyz"/> collection</returns>
        public static xyz[] ToXY(ForceLimit[] curve)
        {
            var contour = new List<xyz>(curve.Length);
            foreach (var item in curve)
            {
                contour.Add(new xyz(item.Mxx, item.P));
            }
            return contour.ToArray();
        }


        #region Save to File

        /// <summary>
        /// Saves to file the force collection (curve)
        /// </summary>
        /// <param name="curve">Force collection</param>
        /// <param name="fileName">File name to be used to save the file. If the file exists
        /// an increment is made to the name of the input file name. The extension is kept.</param>
        public static void SaveToFile(ForceLimit[] curve, string fileName)
        {
            var nextName = NextFileName(fileName);
            var file = new StreamWriter(nextName);
            try
            {
                file.WriteLine("Number\tAxial\tMxx\tMyy");
                for (var i = 0; i < curve.Length; i++)
                {
                    file.WriteLine("{0}\t{1}\t{2}\t{3}", i,
                        curve[i].P.ToString("g", CultureInfo.InvariantCulture),
                        curve[i].Mxx.ToString("g", CultureInfo.InvariantCulture),
                        curve[i].Myy.ToString("g", CultureInfo.InvariantCulture));
                }
            }
            finally
            {
                file.Close();
            }
        }

        /// <summary>
        /// Saves to file the force array (surface)
        /// </summary>
        /// <param name="surface">Surface array to be saved</param>
        /// <param name="fileName">File name to be used to save the file. If the file exists
        /// an increment is made to the name of the input file name. The extension is kept.</param>
        public static void SaveToFile(ForceLimit[,] surface, string fileName)
        {
            var nextName = NextFileName(fileName);
            var file = new StreamWriter(nextName);

            try
            {
                file.WriteLine("Theta\tStrain\tAxial\tMxx\tMyy");
                for (var i = 0; i < surface.GetLength(0); i++)
                {
                    for (var j = 0; j < surface.GetLength(1); j++)
                    {
                        file.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}", i, j,
                            surface[i, j].P.ToString("g", CultureInfo.InvariantCulture),
                            surface[i, j].Mxx.ToString("g", CultureInfo.InvariantCulture),
                            surface[i, j].Myy.ToString("g", CultureInfo.InvariantCulture));
                    }
                }
            }
            finally
            {
                file.Close();
            }
        }

        /// <summary>
        /// Saves a collection of sections to a binary file
        /// </summary>
        /// <param name="sections">Section collection to be saved</param>
        /// <param name="fileName">File name to be used to save the file. If the file exists
        /// an increment is made to the name of the input file name and that name is set to
        /// this parameter. The extension is kept.</param>
        public static void SaveToFile(Section[] sections, ref string fileName)
        {
            fileName = NextFileName(fileName);
            var binFormatter = new BinaryFormatter();
            var outputStream = new FileStream(fileName, FileMode.Create);
            binFormatter.Serialize(outputStream, sections);
            outputStream.Close();
        }

        /// <summary>
        /// Admits only the types that a file written by SaveToFile(Section[]) holds: this library's own
        /// types, the point xyz, strings and primitives, and arrays of these. A file naming any other
        /// type is refused before an object of that type is made.
        /// </summary>
        private sealed class SectionFileBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                string assembly = new AssemblyName(assemblyName).Name;
                string element = typeName;
                int ranks = 0;
                for (; element.EndsWith("[]"); ranks++)
                    element = element.Substring(0, element.Length - 2);
                Type type = null;
                // A name with brackets left names generic arguments, which such a file never holds.
                if (element.IndexOf('[') < 0)
                {
                    if (assembly == typeof(Section).Assembly.GetName().Name)
                        type = typeof(Section).Assembly.GetType(element);
                    else if (assembly == typeof(xyz).Assembly.GetName().Name && element == typeof(xyz).FullName)
                        type = typeof(xyz);
                    else if (assembly == typeof(string).Assembly.GetName().Name)
                        type = typeof(string).Assembly.GetType(element);
                }
                if (type == null || (type.Assembly == typeof(string).Assembly && !type.IsPrimitive && type != typeof(string)))
                    throw new SerializationException("A section file does not hold the type " + typeName + ", " + assemblyName + ".");
                for (; ranks > 0; ranks--)
                    type = type.MakeArrayType();
                return type;
            }
        }

        /// <summary>
        /// Loads a collection of sections from a binary file written by SaveToFile
        /// </summary>
        /// <param name="fileName">File name to be used to load the file.</param>
        /// <returns>The section collection loaded</returns>
        /// <exception cref="SerializationException">The file names a type that such a file does not hold.</exception>
        public static Section[] LoadFromFile(string fileName)
        {
            var binFormatter = new BinaryFormatter { Binder = new SectionFileBinder() };
            var outputStream = new FileStream(fileName, FileMode.Open);
            var sections = (Section[])binFormatter.Deserialize(outputStream);
            outputStream.Close();

            return sections;
        }
        #endregion
    }
}
