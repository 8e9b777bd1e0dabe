using System;
using System.Collections.Generic;

namespace Bentley.Structural.Geometry
{
	/// <summary>
	/// Static class used for casting interface types to class types and vice versa.
	/// </summary>
	internal static class StaticCaster
	{
		/// <summary>
		/// Returns class object from interface object.
		/// </summary>
		/// <param name="value">Original interface object</param>
		/// <returns>Class object</returns>
		public static BoundingBox2D Cast(Bentley.Structural.GeometryApi1.IBoundingBox2D value)
		{
			// A direct class cast; an interface implementation that is not this concrete class
			// throws InvalidCastException and a null passes through as null.
			return (BoundingBox2D) value;
		}

		/// <summary>
		/// Returns class object from interface object.
		/// </summary>
		/// <param name="value">Original interface object</param>
		/// <returns>Class object</returns>
		public static EllipticalArc2D Cast(Bentley.Structural.GeometryApi1.IEllipticalArc2D value)
		{
			return (EllipticalArc2D) value;
		}

		/// <summary>
		/// Returns class object from interface object.
		/// </summary>
		/// <param name="value">Original interface object</param>
		/// <returns>Class object</returns>
		public static Curve2D Cast(Bentley.Structural.GeometryApi1.ICurve2D value)
		{
			return (Curve2D) value;
		}

		/// <summary>
		/// Returns class object from interface object.
		/// </summary>
		/// <param name="value">Original interface object</param>
		/// <returns>Class object</returns>
		public static Geometric Cast(Bentley.Structural.GeometryApi1.IGeometric value)
		{
			return (Geometric) value;
		}

		/// <summary>
		/// Returns class object from interface object.
		/// </summary>
		/// <param name="value">Original interface object</param>
		/// <returns>Class object</returns>
		public static Geometric2D Cast(Bentley.Structural.GeometryApi1.IGeometric2D value)
		{
			return (Geometric2D) value;
		}

		/// <summary>
		/// Returns class object from interface object.
		/// </summary>
		/// <param name="value">Original interface object</param>
		/// <returns>Class object</returns>
		public static LineSegment2D Cast(Bentley.Structural.GeometryApi1.ILineSegment2D value)
		{
			return (LineSegment2D) value;
		}

		/// <summary>
		/// Returns class object from interface object.
		/// </summary>
		/// <param name="value">Original interface object</param>
		/// <returns>Class object</returns>
		public static MultiSurface2D Cast(Bentley.Structural.GeometryApi1.IMultiSurface2D value)
		{
			return (MultiSurface2D) value;
		}

		/// <summary>
		/// Returns class object from interface object.
		/// </summary>
		/// <param name="value">Original interface object</param>
		/// <returns>Class object</returns>
		public static Point2D Cast(Bentley.Structural.GeometryApi1.IPoint2D value)
		{
			return (Point2D) value;
		}

		/// <summary>
		/// Returns class object from interface object.
		/// </summary>
		/// <param name="value">Original interface object</param>
		/// <returns>Class object</returns>
		public static Vector2D Cast(Bentley.Structural.GeometryApi1.IVector2D value)
		{
			return (Vector2D)value;
		}

		/// <summary>
		/// Returns class object from interface object.
		/// </summary>
		/// <param name="value">Original interface object</param>
		/// <returns>Class object</returns>
		public static Polyline2D Cast(Bentley.Structural.GeometryApi1.IPolyline2D value)
		{
			return (Polyline2D) value;
		}

		/// <summary>
		/// Returns class object from interface object.
		/// </summary>
		/// <param name="value">Original interface object</param>
		/// <returns>Class object</returns>
		public static Shape2D Cast(Bentley.Structural.GeometryApi1.IShape2D value)
		{
			return (Shape2D) value;
		}

		/// <summary>
		/// Returns class object from interface object.
		/// </summary>
		/// <param name="value">Original interface object</param>
		/// <returns>Class object</returns>
		public static Surface2D Cast(Bentley.Structural.GeometryApi1.ISurface2D value)
		{
			return (Surface2D)value;
		}

		#region Enum casts

		/// <summary>
		/// Returns enum used in .NET from enum defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="value">Old enum value</param>
		/// <returns>.NET enum value</returns>
		public static Bentley.Structural.GeometryApi1.Curve2DType Cast1(Bentley.Structural.GeometryApi1.Curve2DType value)
		{
			// The Cast1 enum overloads are the names found by reflection for return values, and
			// the Cast ones for parameters; both exist for each enum so either direction resolves.
			return CastEnum<Bentley.Structural.GeometryApi1.Curve2DType, Bentley.Structural.GeometryApi1.Curve2DType>(value);
		}

		/// <summary>
		/// Returns enum used in .NET from enum defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="value">Old enum value</param>
		/// <returns>.NET enum value</returns>
		public static Bentley.Structural.GeometryApi1.Shape2DType Cast1(Bentley.Structural.GeometryApi1.Shape2DType value)
		{
			return CastEnum<Bentley.Structural.GeometryApi1.Shape2DType, Bentley.Structural.GeometryApi1.Shape2DType>(value);
		}

		/// <summary>
		/// Returns enum used in .NET from enum defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="value">Old enum value</param>
		/// <returns>.NET enum value</returns>
		public static Bentley.Structural.GeometryApi1.Surface2DType Cast1(Bentley.Structural.GeometryApi1.Surface2DType value)
		{
			return CastEnum<Bentley.Structural.GeometryApi1.Surface2DType, Bentley.Structural.GeometryApi1.Surface2DType>(value);
		}

		/// <summary>
		/// Returns enum used in .NET from enum defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="value">Old enum value</param>
		/// <returns>.NET enum value</returns>
		public static Bentley.Structural.GeometryApi1.Curve2DType Cast(Bentley.Structural.GeometryApi1.Curve2DType value)
		{
			return CastEnum<Bentley.Structural.GeometryApi1.Curve2DType, Bentley.Structural.GeometryApi1.Curve2DType>(value);
		}

		/// <summary>
		/// Returns enum used in .NET from enum defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="value">Old enum value</param>
		/// <returns>.NET enum value</returns>
		public static Bentley.Structural.GeometryApi1.Shape2DType Cast(Bentley.Structural.GeometryApi1.Shape2DType value)
		{
			return CastEnum<Bentley.Structural.GeometryApi1.Shape2DType, Bentley.Structural.GeometryApi1.Shape2DType>(value);
		}

		/// <summary>
		/// Returns enum used in .NET from enum defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="value">Old enum value</param>
		/// <returns>.NET enum value</returns>
		public static Bentley.Structural.GeometryApi1.Surface2DType Cast(Bentley.Structural.GeometryApi1.Surface2DType value)
		{
			return CastEnum<Bentley.Structural.GeometryApi1.Surface2DType, Bentley.Structural.GeometryApi1.Surface2DType>(value);
		}

		#endregion

		#region List casts

		/// <summary>
		/// Returns list of .NET objects from list of objects defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="list">Old geometric object list which should not be null</param>
		/// <returns>List with .NET objects</returns>
		public static IList<Bentley.Structural.GeometryApi1.ICurveIntersectionDetails2D> Cast1(List<CurveIntersectionDetails2D> list)
		{
			// The returned list wraps the caller's list without copying, so later changes show
			// through in both directions; a null list comes back as null.
			return CastList<CurveIntersectionDetails2D, Bentley.Structural.GeometryApi1.ICurveIntersectionDetails2D>(list);
		}

		/// <summary>
		/// Returns list of .NET objects from list of objects defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="list">Old geometric object list which should not be null</param>
		/// <returns>List with .NET objects</returns>
		public static IList<Bentley.Structural.GeometryApi1.IGeometric2D> Cast1(List<Geometric2D> list)
		{
			return CastList<Geometric2D, Bentley.Structural.GeometryApi1.IGeometric2D>(list);
		}

		/// <summary>
		/// Returns list of .NET objects from list of objects defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="list">Old geometric object list which should not be null</param>
		/// <returns>List with .NET objects</returns>
		public static IList<Bentley.Structural.GeometryApi1.ILineSegment2D> Cast1(List<LineSegment2D> list)
		{
			return CastList<LineSegment2D, Bentley.Structural.GeometryApi1.ILineSegment2D>(list);
		}

		/// <summary>
		/// Returns list of .NET objects from list of objects defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="list">Old geometric object list which should not be null</param>
		/// <returns>List with .NET objects</returns>
		public static IList<Bentley.Structural.GeometryApi1.IPoint2D> Cast1(List<Point2D> list)
		{
			return CastList<Point2D, Bentley.Structural.GeometryApi1.IPoint2D>(list);
		}

		/// <summary>
		/// Returns list of .NET objects from list of objects defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="list">Old geometric object list which may be null</param>
		/// <returns>List with .NET objects or null</returns>
		public static IList<Bentley.Structural.GeometryApi1.ICurve2D> Cast1(List<Curve2D> list)
		{
			return CastList<Curve2D, Bentley.Structural.GeometryApi1.ICurve2D>(list);
		}

		#endregion

		#region Array casts

		/// <summary>
		/// Returns array of new .NET geometry class objects from array of objects defined in a structural external app (v8 API). 
		/// </summary>
		/// <param name="array">Array of original objects</param>
		/// <returns>Array of converted object (null if the input array is null)</returns>
		public static Curve2D[] Cast(Bentley.Structural.GeometryApi1.ICurve2D[] array)
		{
			// Arrays, unlike lists, are copied into a new array, so later changes to either array
			// do not reach the other; elements are cast one by one and a wrong type throws.
			return CastArray<Bentley.Structural.GeometryApi1.ICurve2D,Curve2D>(array);
		}

		/// <summary>
		/// Returns array of new .NET geometry class objects from array of objects defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="array">Array of original objects</param>
		/// <returns>Array of converted object (null if the input array is null)</returns>
		public static Point2D[] Cast(Bentley.Structural.GeometryApi1.IPoint2D[] array)
		{
			return CastArray<Bentley.Structural.GeometryApi1.IPoint2D, Point2D>(array);
		}

		/// <summary>
		/// Returns array of new .NET geometry class objects from array of objects defined in a structural external app (v8 API).
		/// </summary>
		/// <param name="array">Array of original objects</param>
		/// <returns>Array of converted object (null if the input array is null)</returns>
		public static Surface2D[] Cast(Bentley.Structural.GeometryApi1.ISurface2D[] array)
		{
			return CastArray<Bentley.Structural.GeometryApi1.ISurface2D, Surface2D>(array);
		}

		/// <summary>
		/// Returns array of new .NET geometry objects from array of arbitrary .NET geometry class objects.
		/// </summary>
		/// <param name="array">Input array</param>
		/// <returns>Output array of converted objects</returns>
		public static Bentley.Structural.GeometryApi1.ICurve2D[] Cast1(Curve2D[] array)
		{
			return CastArray<Curve2D, Bentley.Structural.GeometryApi1.ICurve2D>(array);
		}

		/// <summary>
		/// Returns array of new .NET geometry objects from array of arbitrary .NET geometry class objects.
		/// </summary>
		/// <param name="array">Input array</param>
		/// <returns>Output array of converted objects</returns>
		public static Bentley.Structural.GeometryApi1.IPoint2D[] Cast1(Point2D[] array)
		{
			return CastArray<Point2D, Bentley.Structural.GeometryApi1.IPoint2D>(array);
		}

		#endregion

		#region Universal methods

		/// <summary>
		/// Universal cast method which converts appropriate object types.
		/// </summary>
		/// <param name="value">Value to cast</param>
		/// <returns>Returns cast value</returns>
		public static object UniversalCastIn1(Object value)
		{
			return InternalUniversalCastIn1(value);
		}

		/// <summary>
		/// Universal cast method which converts appropriate object types.
		/// </summary>
		/// <param name="array">Array of values to cast</param>
		/// <returns>Returns cast values</returns>
		public static object[] UniversalCastIn1(Object[] array)
		{
			return InternalUniversalCastIn1(array);
		}
		/// <summary>
		/// Universal cast method which converts appropriate object types.
		/// </summary>
		/// <param name="value">Value to cast</param>
		/// <returns>Returns cast value</returns>
		public static object UniversalCastOut1(Object value)
		{
			return InternalUniversalCastOut1(value);
		}

		#endregion

		#region Internal methods
		/// <summary>
		/// Internal implementation for enum cast.
		/// </summary>
		private static Type2 CastEnum<Type1, Type2>(Type1 value) where Type1 : struct where Type2 : struct
		{
			Type type2 = typeof(Type2);
			int intValue = Convert.ToInt32(value);
			// The enum is converted by its integer value, not its name; Enum.ToObject accepts
			// values that no named member has, so they pass through unchecked.
			return (Type2)Enum.ToObject(type2, intValue);
		}

		/// <summary>
		/// Internal implementation for nullable enum cast.
		/// </summary>
		private static Nullable<Type2> CastNullableEnum<Type1, Type2>(Nullable<Type1> value) where Type1 : struct where Type2 : struct
		{
			Type type2 = typeof (Type2);
			if (!value.HasValue)
			{
				// A missing value stays null rather than being mapped to the target enum's zero.
				return null;
			}
			int intValue = Convert.ToInt32(value.Value);
			return (Type2)Enum.ToObject(type2, intValue);
		}

		/// <summary>
		/// Internal implementation for list cast.
		/// </summary>
		private static IList<Type2> CastList<Type1, Type2>(IList<Type1> list)
		{
			if (list == null)
			{
				return null;
			}
			return new ListCaster<Type1, Type2>(list);
		}

		/// <summary>
		/// Internal implementation for array cast.
		/// </summary>
		private static Type2[] CastArray<Type1, Type2>(Type1[] array)
		{
			if (array == null)
			{
				return null;
			}
			Type2[] newArray = new Type2[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				newArray[i] = (Type2) (object) array[i];
			}
			return newArray;
		}

		/// <summary>
		/// Internal implementation for universal parameter cast.
		/// </summary>
		private static object InternalUniversalCastIn1(Object value)
		{
			// Parameter casts resolve to the Cast overloads, which turn interface objects into
			// concrete classes.
			return InternalUniversalCast("Cast", value);
		}

		/// <summary>
		/// Internal implementation for universal parameter cast.
		/// </summary>
		private static object[] InternalUniversalCastIn1(Object[] value)
		{
			return InternalUniversalCast("Cast", value);
		}

		/// <summary>
		/// Internal implementation for universal return value cast.
		/// </summary>
		private static object InternalUniversalCastOut1(Object value)
		{
			// Return value casts resolve to the Cast1 overloads, which turn concrete classes or
			// lists into their interface forms.
			return InternalUniversalCast("Cast1", value);
		}

		/// <summary>
		/// Internal implementation of universal cast.
		/// </summary>
		private static object InternalUniversalCast(string methodName, Object value)
		{
			if (value == null) return null;
			Type sourceType = value.GetType();
			// Primitives and objects already derived from Geometric are returned as they are,
			// before any reflection lookup.
			if (sourceType.IsPrimitive) return value;
			if (value is Geometric) return value;
			Type staticCaster = typeof (StaticCaster);
			Type[] argTypes = {value.GetType()};
			// use reflection
			System.Reflection.MethodInfo method = staticCaster.GetMethod(methodName, argTypes);
			// Types without a matching overload pass through unchanged rather than failing.
			if (method == null) return value; // if method not found then return value itself
			Object[] invokeParams = {value};
			// Exceptions thrown inside the invoked overload reach the caller wrapped in
			// TargetInvocationException.
			object castValue = method.Invoke(null, invokeParams);
			return castValue;
		}

		/// <summary>
		/// Internal implementation of universal cast.
		/// </summary>
		private static object[] InternalUniversalCast(string methodName, Object[] value)
		{
			if (value == null) return null;
			var newArray = new object[value.Length];
			for (int i = 0; i < value.Length; i++)
			{
				// Each element is cast on its own, so one array can mix converted and unchanged
				// values; null elements stay null.
				newArray[i] = InternalUniversalCast(methodName, value[i]);
			}
			return newArray;
		}

		#endregion
	}
}
