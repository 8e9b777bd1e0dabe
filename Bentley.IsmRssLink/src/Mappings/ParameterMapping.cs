namespace Bentley.IsmRssLink.Mappings {
    using Bentley.Structural.Ism.Api_3_0;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Abstract class that is base for every class encapsulate
    /// crosssection shape
    /// </summary>
    internal abstract class SectionShape : SectionTableRawData, ISectionShape {
      /// <summary>
      /// Paramters values list sorted by ISM parameter order
      /// </summary>
      private List<double> m_ParamValuesOrdered = new List<double>();

      /// <summary>
      /// Gets list of paramters values ordered by ISM parameter order
      /// </summary>
      public List<double> ParameterValuesOrderedList {
        // The list is rebuilt on each read and the same instance is returned, so a caller holding
        // an earlier result sees it change on the next read.
        get {
          m_ParamValuesOrdered.Clear();
          foreach (ParameterMappings.IsmParameter param in GetIsmParameterList()) {
            // Every parameter in the ISM order must also be a key in the value map, or this throws
            // KeyNotFoundException.
            m_ParamValuesOrdered.Add(m_ParamValuesMap[param]);
          }
          return m_ParamValuesOrdered;
        }
      }

      /// <summary>
      /// Dictionary containing ism params names as kew and 
      /// value which should be set to that parameter as value
      /// </summary>
      protected Dictionary<ParameterMappings.IsmParameter, double> m_ParamValuesMap = new Dictionary<ParameterMappings.IsmParameter, double>();

      /// <summary>
      /// Ctor
      /// </summary>
      protected SectionShape() { }

      /// <summary>
      /// Initializing Ctor.
      /// Calles base ctor with a rawData, without converting the dimentions
      /// </summary>
      /// <param name="rawData">Tabulator separated string with parameters values</param>
      protected SectionShape(string rawData) : this(rawData, 1) { }

      /// <summary>
      /// Initializing Ctor
      /// Calles base ctor with a rawData, multiplying all the dimentions by the conversion factor
      /// </summary>
      /// <param name="rawData">Tabulator separated string with parameters values</param>
      protected SectionShape(string rawData, double conv) : base(rawData) {
        // Column -1 in the map means the table has no column for that parameter; it is stored as 0
        // rather than omitted, so every mapped key is always present.
        Dictionary<ParameterMappings.IsmParameter, int> map = ParameterMappings.ParameterMapping[this.GetIsmParametricShapeKind()];
        foreach (ParameterMappings.IsmParameter key in map.Keys) {
          double value = 0;
          if (map[key] != -1) {
            // For example, a column value of 10 with conv 25.4 is stored as 254. The parameterless
            // base constructor skips this loop and leaves the map empty.
            value = this.GetAsDouble(map[key]) * conv;
          }
          m_ParamValuesMap.Add(key, value);
        }
      }

      #region ISectionShape Members

      /// <summary>
      /// Gets ESTEEL_SEC member that corresponds
      /// to shape kind of the class
      /// </summary>
      /// <returns>ESTEEL_SEC</returns>
      public RAMDATAACCESSLib.ESTEEL_SEC GetESTeelSec() {
        switch (this.GetTableSection()) {
          case RssTableSection.Channel:
            return RAMDATAACCESSLib.ESTEEL_SEC.SHAPE_C;
          case RssTableSection.Flatbar:
            return RAMDATAACCESSLib.ESTEEL_SEC.SHAPE_SOLID_RECT;
          case RssTableSection.I:
            return RAMDATAACCESSLib.ESTEEL_SEC.SHAPE_I;
          case RssTableSection.L:
            // A double angle reads the L table too.
            return this is DoubleLShape ? RAMDATAACCESSLib.ESTEEL_SEC.SHAPE_DOUBLE_L : RAMDATAACCESSLib.ESTEEL_SEC.SHAPE_SOLID_L;
          case RssTableSection.Pipe:
            return RAMDATAACCESSLib.ESTEEL_SEC.SHAPE_HOLLOW_CIRCLE;
          case RssTableSection.Roundbar:
            return RAMDATAACCESSLib.ESTEEL_SEC.SHAPE_SOLID_CIRCLE;
          case RssTableSection.Tee:
            return RAMDATAACCESSLib.ESTEEL_SEC.EStlTSection;
          case RssTableSection.TS:
            return RAMDATAACCESSLib.ESTEEL_SEC.SHAPE_HOLLOW_RECT;
          default:
            return RAMDATAACCESSLib.ESTEEL_SEC.UNDEFINED_SHAPE;
        }
      }

      /// <summary>
      /// Gets RssTableSectionShcape of the class
      /// This mehod must be implemented by all the derived classes
      /// </summary>
      public abstract RssTableSection GetTableSection();

      /// <summary>
      /// Gets a list of ISM paramters in th order expected by ISM
      /// </summary>
      /// <returns></returns>
      protected virtual List<ParameterMappings.IsmParameter> GetIsmParameterList() {
        return ParameterMappings.IsmParameterOrder[this.GetIsmParametricShapeKind()];
      }

      /// <summary>
      /// Gets parameter values as array
      /// Values are in the same order as required by ISM
      /// </summary>
      protected virtual double[] GetParameterValuesAsArray() {
        return ParameterValuesOrderedList.ToArray();
      }

      /// <summary>
      /// Gets another ISM ParametricShapeKind
      /// </summary>
      /// <returns>ISM ParametricShapeKind enum</returns>
      public virtual IsmParametricShapeKind GetIsmParametricShapeKind() {
        return ParameterMappings.TableSectionToIsmSectionMap[GetTableSection()];
      }

      /// <summary>
      /// Gets value of the parameter
      /// </summary>
      /// <param name="param">Name of the value</param>
      /// <returns>Value of the parameter</returns>
      public virtual double GetParameterValue(ParameterMappings.IsmParameter param) {
        if (!m_ParamValuesMap.ContainsKey(param)) {
          throw new Exception("No such parameter found.");
        }
        return m_ParamValuesMap[param];
      }

      /// <summary>
      /// Sets value of the parameter
      /// </summary>
      /// <param name="param">Name of the paraameter</param>
      /// <param name="value">Value you want to set as parameter value</param>
      public virtual void SetParameterValue(ParameterMappings.IsmParameter param, double value) {
        if (!m_ParamValuesMap.ContainsKey(param)) {
          throw new Exception("No such parameter found.");
        }
        m_ParamValuesMap[param] = value;
      }

      /// <summary>
      /// Gets ISM parametric section AFTER getting all ShadowProperties
      /// </summary>
      /// <param name="ismModel">ISM model</param>
      /// <param name="ismId">Unique ISM section identifier</param>
      /// <returns>ISM parametric section</returns>
      public virtual IIsmSection GetIsmParametricSection(IIsmModel ismModel, string ismId) {
        // The shape kind chosen here decides how many values the setter below reads, so it must
        // match the length of the ordered value array.
        IIsmParametricSection ismSection = ismModel.AddParametricSection(ismId, this.GetIsmParametricShapeKind());
        // Shadow properties are copied before the dimensions and name are set, so the values set
        // below take precedence.
        ismSection.CopyAllShadowProperties();
        double[] paramVales = GetParameterValuesAsArray();
        switch (GetIsmParametricShapeKind()) {
          case IsmParametricShapeKind.ISM_HOLLOW_RECTANGLE:
            ismSection.SetHollowRectangleDimensions(paramVales[0], paramVales[1], paramVales[2]);
            break;
          case IsmParametricShapeKind.ISM_C_SHAPE:
            ismSection.SetCShapeDimensions(paramVales[0], paramVales[1], paramVales[2], paramVales[3]);
            break;
          case IsmParametricShapeKind.ISM_HOLLOW_CIRCLE:
            ismSection.SetHollowCircleDimensions(paramVales[0], paramVales[1]);
            break;
          case IsmParametricShapeKind.ISM_I_SHAPE:
            ismSection.SetIShapeDimensions(paramVales[0], paramVales[1], paramVales[2], paramVales[3]);
            break;
          case IsmParametricShapeKind.ISM_L_SHAPE:
            ismSection.SetLShapeDimensions(paramVales[0], paramVales[1], paramVales[2]);
            break;
          case IsmParametricShapeKind.ISM_DOUBLE_L_SHAPE:
            ismSection.SetDoubleLShapeDimensions(paramVales[0], paramVales[1], paramVales[2], paramVales[3]);
            break;
          case IsmParametricShapeKind.ISM_SOLID_CIRCLE:
            ismSection.SetSolidCircleDimensions(paramVales[0]);
            break;
          case IsmParametricShapeKind.ISM_SOLID_RECTANGLE:
            ismSection.SetSolidRectangleDimensions(paramVales[0], paramVales[1]);
            break;
          case IsmParametricShapeKind.ISM_T_SHAPE:
            ismSection.SetTShapeDimensions(paramVales[0], paramVales[1], paramVales[2], paramVales[3]);
            break;
        }
        // The name is set after the dimensions, so it takes the section size from the raw table
        // line.
        ismSection.Name = this.GetSectionSize();

        return ismSection;
      }

      /// <summary>
      /// Provides a utility for retrieving all parameter values from an ISM Parametric Section.
      /// </summary>
      /// <param name="parametricShape">IIsmParametricSection reference.</param>
      /// <returns>An Array of Parameter Values. If errors occurred or if the parametricShape is invalid, will return a null instead.</returns>
      public static double[] GetIsmParameterValuesAsArray(IIsmParametricSection parametricShape) {
          var fixedShape = parametricShape as IIsmFixedParametricSection;
          if ((fixedShape != null) && (fixedShape.ParametricShapeKind() != null)) {
              var kind = fixedShape.ParametricShapeKind();
              if (kind != null) {
                  return GetIsmParameterValuesAsArray(fixedShape, kind.Value);
              }
          }
          return null;
      }

      /// <summary>
      /// Provides a utility for retrieving all parameter values from an ISM Parametric Section.
      /// </summary>
      /// <param name="parametricShape">IIsmParametricSection reference.</param>
      /// <param name="kind">IsmParametricShapeKind enum.</param>
      /// <returns>An Array of Parameter Values. If errors occurred or if the parametricShape is invalid, will return a null instead.</returns>
      public static double[] GetIsmParameterValuesAsArray(IIsmFixedParametricSection parametricShape, IsmParametricShapeKind kind) {
          double[] parameterValues = null;
          switch (kind) {
              case IsmParametricShapeKind.ISM_HOLLOW_RECTANGLE:
                  parameterValues = new double[3];
                  // For table sections a rounded hollow rectangle is read as a plain hollow
                  // rectangle; its fourth dimension is read into a local and not returned.
                  if ((parametricShape is IIsmTableSection) && ((parametricShape.ParametricShapeKind() == IsmParametricShapeKind.ISM_ROUNDED_HOLLOW_RECTANGLE) && (parametricShape.ParametricShapeKind() != null))) {
                      double dFravelTube = 0;
                      parametricShape.GetRoundedHollowRectangleDimensions(ref parameterValues[0], ref parameterValues[1], ref parameterValues[2], ref dFravelTube);
                  } else {
                      parametricShape.GetHollowRectangleDimensions(ref parameterValues[0], ref parameterValues[1], ref parameterValues[2]);
                  }
                  break;
              case IsmParametricShapeKind.ISM_C_SHAPE:
                  parameterValues = new double[4];
                  parametricShape.GetCShapeDimensions(ref parameterValues[0], ref parameterValues[1], ref parameterValues[2], ref parameterValues[3]);
                  break;
              case IsmParametricShapeKind.ISM_HOLLOW_CIRCLE:
                  parameterValues = new double[2];
                  parametricShape.GetHollowCircleDimensions(ref parameterValues[0], ref parameterValues[1]);
                  break;
              case IsmParametricShapeKind.ISM_I_SHAPE:
                  parameterValues = new double[4];
                  parametricShape.GetIShapeDimensions(ref parameterValues[0], ref parameterValues[1], ref parameterValues[2], ref parameterValues[3]);
                  break;
              case IsmParametricShapeKind.ISM_L_SHAPE:
                  parameterValues = new double[3];
                  parametricShape.GetLShapeDimensions(ref parameterValues[0], ref parameterValues[1], ref parameterValues[2]);
                  break;
              case IsmParametricShapeKind.ISM_DOUBLE_L_SHAPE:
                  parameterValues = new double[4];
                  parametricShape.GetDoubleLShapeDimensions(ref parameterValues[0], ref parameterValues[1], ref parameterValues[2], ref parameterValues[3]);
                  break;
              case IsmParametricShapeKind.ISM_SOLID_CIRCLE:
                  parameterValues = new double[1];
                  parametricShape.GetSolidCircleDimensions(out parameterValues[0]);
                  break;
              case IsmParametricShapeKind.ISM_SOLID_RECTANGLE:
                  parameterValues = new double[2];
                  parametricShape.GetSolidRectangleDimensions(out parameterValues[0], out parameterValues[1]);
                  break;
              case IsmParametricShapeKind.ISM_T_SHAPE:
                  parameterValues = new double[4];
                  parametricShape.GetTShapeDimensions(out parameterValues[0], out parameterValues[1], out parameterValues[2], out parameterValues[3]);
                  break;
          }
          // Shape kinds not listed above give null.
          return parameterValues;
      }

      /// <summary>
      /// Gets distance to given ISM shape section
      /// Distance is calculated as an average of sums of absolute values
      /// of differences between coresponding parameter values
      /// </summary>
      /// <param name="parametricShape">ISM section to compare with this instance</param>
      /// <returns>Distance to the ISM shape</returns>
      public virtual double DistanceTo(IIsmFixedParametricSection parametricShape) {
        if (!(IsSectionShapeKindEqual(parametricShape))) {
          // A different shape kind gives the largest possible distance, so it always ranks behind
          // any matching shape.
          return double.MaxValue;
        }
        IsmParametricShapeKind kind = this.GetIsmParametricShapeKind();
        double[] shapekindVales = SectionShape.GetIsmParameterValuesAsArray(parametricShape, kind);
        double[] rssParams = GetParameterValuesAsArray();
        // This is the mean absolute difference per parameter; for example, differences of 0.1, 0.2
        // and 0.3 give a distance of 0.2.
        return shapekindVales.Select((t, i) => Math.Abs(t - rssParams[i])).Sum() / shapekindVales.Length;
      }

      /// <summary>
      /// Compares values of a passed ISM parametric section to values of this class instance
      /// </summary>
      /// <param name="parametricShape">ISM parametric section to compare to</param>
      /// <returns>True if values are equal, otherwise false</returns>
      public virtual bool EqualsTo(IIsmFixedParametricSection parametricShape) {
        return this.EqualsTo(parametricShape, (int?)null);
      }

      /// <summary>
      /// Compares values of a passed ISM parametric section to values of this class instance
      /// </summary>
      /// <param name="parametricShape">ISM parametric section to compare to</param>
      /// <param name="precision">How many digits to match after coma</param>
      /// <returns>True if values are equal, otherwise false</returns>
      public virtual bool EqualsTo(IIsmFixedParametricSection parametricShape, int? precision) {
        if (!(IsSectionShapeKindEqual(parametricShape))) {
          return false;
        }
        IsmParametricShapeKind kind = this.GetIsmParametricShapeKind();
        double[] shapeVales = SectionShape.GetIsmParameterValuesAsArray(parametricShape, kind);
        double[] rssParams = GetParameterValuesAsArray();
        if (precision != null) {
          // Both arrays are rounded in place before the near-equality check, so small trailing
          // differences beyond the given number of digits are ignored.
          MathUtils.RoundToPrecision(shapeVales, (int)precision);
          MathUtils.RoundToPrecision(rssParams, (int)precision);
        }
        return MathUtils.DoubleEqualsTiny(shapeVales, rssParams);
      }

      /// <summary>
      /// Compares values of a passed ISM parametric section to values of this class instance;
      /// names are never compared, so every stringency compares shape kind and values.
      /// </summary>
      public bool EqualsTo(IIsmFixedParametricSection parametricShape, Settings.MatchStringency? stringency) {
        return EqualsTo(parametricShape, (int?)null);
      }

      /// <summary>
      /// Compares values of a passed ISM parametric section to values of this class instance
      /// </summary>
      /// <param name="parametricShape">ISM parametric section to compare to</param>
      /// <returns>True if values are equal, otherwise false</returns>
      public bool EqualsTo(IIsmParametricSection parametricShape) {
        return EqualsTo((IIsmFixedParametricSection)parametricShape);
      }

      /// <summary>
      /// Checks if section shape kind (e.g. I shape, C, L, etc) of passed IIsmParametricSection
      /// is equal to ISM paramterc shape kind of this instance
      /// </summary>
      /// <param name="parametricShape">ISM Parametric section to check</param>
      /// <returns>True if equal, false if params are null or not equal</returns>
      public virtual bool IsSectionShapeKindEqual(IIsmFixedParametricSection parametricShape) {
        IsmParametricShapeKind? sectionshapeKink = parametricShape?.ParametricShapeKind();
        if (sectionshapeKink == null) {
          return false;
        }
        /*
         * If inbound parameter is table section, we must treat ISM_ROUNDED_HOLLOW_RECTANGLE as ISM_HOLLOW_RECTANGLE
         */
        if (parametricShape is IIsmTableSection && (int?)sectionshapeKink == (int)IsmParametricShapeKind.ISM_ROUNDED_HOLLOW_RECTANGLE) {
          sectionshapeKink = IsmParametricShapeKind.ISM_HOLLOW_RECTANGLE;
        }
        return (sectionshapeKink == this.GetIsmParametricShapeKind());
      }

      /// <summary>
      /// Checks if section shape kind (e.g. I shape, C, L, etc) of passed IIsmParametricSection
      /// is equal to ISM paramterc shape kind of this instance
      /// </summary>
      /// <param name="parametricShape">ISM Parametric section to check</param>
      /// <returns>True if equal, false if params are null or not equal</returns>
      public bool IsSectionShapeKindEqual(IIsmParametricSection parametricShape) {
        return this.IsSectionShapeKindEqual((IIsmFixedParametricSection)parametricShape);
      }

      /// <summary>
      /// Gets Section Size from RSS raw data
      /// </summary>
      /// <returns>Section size as string</returns>
      public virtual string GetSectionSize() {
        return GetAsString(ParameterMappings.RssParametersMap[GetTableSection()][ParameterMappings.RssParameter.SectionSize]);
      }

      /// <summary>
      /// Gets parameter values as string by they order as required by ISM
      /// </summary>
      /// <param name="units">Units comming parameters values are passed in</param>
      /// <returns>String of spce separated string with params</returns>
      public virtual string GetParameterValuesAsString(RAMDATAACCESSLib.EUnits units) {
        List<ParameterMappings.IsmParameter> parameterList = GetIsmParameterList();
        double[] paramValuesArray = GetParameterValuesAsArray();
        // Values are multiplied by 25.4 only for metric output, which treats the stored values as
        // inches; for example, 2 becomes 50.8.
        double conv = (units == RAMDATAACCESSLib.EUnits.METRIC) ? 25.4 : 1;
        string result = string.Empty;
        for (int i = 0; i < parameterList.Count; i++) {
          // The result keeps a trailing space after the last pair.
          result += UiUtils.IsmParameterNameToString[parameterList[i]] + "=" + string.Format("{0:0.0##}", paramValuesArray[i] * conv) + " ";
        }
        return result;
      }

      #endregion
    }

    /// <summary>
    /// Encapsulates channel (C Shape) cross section RamSteel section property
    /// </summary>
    internal class CShape : SectionShape {
      public CShape(string rawData, double convConstant)
        : base(rawData, convConstant) {
      }

      /// <summary>
      /// Gets RssTableSection that this section is referring to
      /// </summary>
      /// <returns>RssTableSection</returns>
      public override RssTableSection GetTableSection() {
        return RssTableSection.Channel;
      }
    }

    /// <summary>
    /// Encapsulates Double L Shape cross section RamSteel section property
    /// </summary>
    internal class DoubleLShape : SectionShape {
      public DoubleLShape(string rawData, double convConstant)
        : base(rawData, convConstant) {
      }

      /// <summary>
      /// Gets Section Size from RSS raw data
      /// wiht addition of "2L" at the beginning
      /// </summary>
      /// <returns>Section size as string</returns>
      public override string GetSectionSize() {
        // The double L uses the L table row, so "2" is prepended to the L size to name the pair.
        return "2" + GetAsString(ParameterMappings.RssParametersMap[GetTableSection()][ParameterMappings.RssParameter.SectionSize]);
      }

      /// <summary>
      /// Gets another ISM section kind
      /// This overides method in base because Double L Shape shares the L table section,
      /// so we have to return ISM_DOUBLE_L_SHAPE explicitly
      /// </summary>
      /// <returns>ISM ParametricShapeKind enum</returns>
      public override IsmParametricShapeKind GetIsmParametricShapeKind() {
        // This override is needed because the base lookup by table section would give the single L
        // kind.
        return IsmParametricShapeKind.ISM_DOUBLE_L_SHAPE;
      }

      /// <summary>
      /// Gets RssTableSection that this section is referring to
      /// </summary>
      /// <returns>RssTableSection</returns>
      public override RssTableSection GetTableSection() {
        return RssTableSection.L;
      }
    }

    /// <summary>
    /// Encapsulates Hollow Circle cross section RamSteel section property
    /// </summary>
    internal class HollowCircleShape : SectionShape {
      public HollowCircleShape(string rawData, double convConstant)
        : base(rawData, convConstant) {
      }

      /// <summary>
      /// Gets RssTableSection that this section is referring to
      /// </summary>
      /// <returns>RssTableSection</returns>
      public override RssTableSection GetTableSection() {
        return RssTableSection.Pipe;
      }
    }

    /// <summary>
    /// Encapsulates Hollow Rectangle cross section RamSteel section property
    /// </summary>
    internal class HollowRectangleShape : SectionShape {
      public HollowRectangleShape(string rawData, double convConstant)
        : base(rawData, convConstant) {
        var height = this.m_ParamValuesMap[ParameterMappings.IsmParameter.height];
        var width = this.m_ParamValuesMap[ParameterMappings.IsmParameter.width];
        // The 0.0001 thresholds treat a width of effectively zero as a missing column, and fill it
        // with the height to give a square tube.
        if (height > 0.0001 && width < 0.0001) {
          this.m_ParamValuesMap[ParameterMappings.IsmParameter.width] = height;
        }
        //If element of rssHollowRectangle is from a deck table, it does not have column with width parameter
        //So we must copy the value from height
      }

      /// <summary>
      /// Gets RssTableSection that this section is referring to
      /// </summary>
      /// <returns>RssTableSection</returns>
      public override RssTableSection GetTableSection() {
        return RssTableSection.TS;
      }
    }
}
