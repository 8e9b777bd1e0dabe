// Stand-in for the model-repository API: the writer behind the "Api2.WriteIfc" command. It writes the model's
// stories, curve members and surface members as a small IFC2X3 file in the ISO 10303-21 text form: one entity
// per member with its placement, an axis line and, where the section or thickness gives dimensions, a body.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Bentley.Structural.Ism.Api_3_0
{
    class IfcWriter
    {
        readonly StringBuilder m_data = new StringBuilder();
        int m_next = 1;

        int Add(string entity)
        {
            int id = m_next++;
            m_data.Append('#').Append(id).Append('=').Append(entity).Append(";\n");
            return id;
        }

        static string Str(string s) { return s == null ? "$" : "'" + s.Replace("'", "''") + "'"; }

        static string Num(double v)
        {
            string s = v.ToString("R", CultureInfo.InvariantCulture);
            return s.Contains('.') || s.Contains('E') ? s : s + ".";
        }

        static string Ref(int id) { return "#" + id; }

        int m_ownerHistory;

        // GlobalId and OwnerHistory, the first two attributes of every rooted entity.
        string Root(string key) { return Str(GlobalId(key)) + "," + Ref(m_ownerHistory) + ","; }

        static string List(IEnumerable<int> ids) { return "(" + string.Join(",", ids.Select(Ref)) + ")"; }

        // The 22-character IFC form of a GUID made from the MD5 of the Id, so that repeated exports are equal.
        static string GlobalId(string key)
        {
            const string chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";
            byte[] hash;
            using (var md5 = MD5.Create())
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            var sb = new StringBuilder();
            // 2 bits, then 5 groups of 3 bytes (4 chars each) from the 16 bytes.
            sb.Append(chars[hash[0] >> 6 & 3]).Append(chars[hash[0] & 63]);
            for (int i = 1; i < 16; i += 3)
            {
                int n = hash[i] << 16 | hash[i + 1] << 8 | hash[i + 2];
                for (int k = 3; k >= 0; k--)
                    sb.Append(chars[n >> (6 * k) & 63]);
            }
            return sb.ToString();
        }

        int Point(double x, double y, double z) { return Add("IFCCARTESIANPOINT((" + Num(x) + "," + Num(y) + "," + Num(z) + "))"); }
        int Point(IIsmPoint3D p) { return Point(p.X, p.Y, p.Z); }
        int Point2(double x, double y) { return Add("IFCCARTESIANPOINT((" + Num(x) + "," + Num(y) + "))"); }
        int Direction(IIsmPoint3D v) { var u = v.UnitVector(); return Add("IFCDIRECTION((" + Num(u.X) + "," + Num(u.Y) + "," + Num(u.Z) + "))"); }

        int Placement(IIsmPoint3D origin, IIsmPoint3D axis, IIsmPoint3D refDirection)
        {
            return Add("IFCAXIS2PLACEMENT3D(" + Ref(Point(origin)) + "," + (axis == null ? "$" : Ref(Direction(axis))) + "," + (refDirection == null ? "$" : Ref(Direction(refDirection))) + ")");
        }

        internal static void Write(IsmModel model, string path, IsmUserUnits units, string applicationName)
        {
            File.WriteAllText(path, new IfcWriter().Build(model, Path.GetFileName(path), units, applicationName));
        }

        string Build(IsmModel model, string fileName, IsmUserUnits units, string applicationName)
        {
            int organization = Add("IFCORGANIZATION($," + Str(applicationName ?? "") + ",$,$,$)");
            int user = Add("IFCPERSONANDORGANIZATION(" + Ref(Add("IFCPERSON($,$,'',$,$,$,$,$)")) + "," + Ref(organization) + ",$)");
            int application = Add("IFCAPPLICATION(" + Ref(organization) + ",'3.0'," + Str(applicationName ?? "") + "," + Str(applicationName ?? "") + ")");
            m_ownerHistory = Add("IFCOWNERHISTORY(" + Ref(user) + "," + Ref(application) + ",$,.ADDED.,$,$,$,0)");
            int origin = Placement(new Point3D(0, 0, 0), null, null);
            int context = Add("IFCGEOMETRICREPRESENTATIONCONTEXT($,'Model',3,1.E-05," + Ref(origin) + ",$)");
            int project = Add("IFCPROJECT(" + Root("project") + Str(applicationName) + ",$,$,$,$,(" + Ref(context) + ")," + Ref(LengthUnits(units)) + ")");
            int sitePlacement = Add("IFCLOCALPLACEMENT($," + Ref(origin) + ")");
            int site = Add("IFCSITE(" + Root("site") + "'Site',$,$," + Ref(sitePlacement) + ",$,$,.ELEMENT.,$,$,$,$,$)");
            int buildingPlacement = Add("IFCLOCALPLACEMENT(" + Ref(sitePlacement) + "," + Ref(origin) + ")");
            int building = Add("IFCBUILDING(" + Root("building") + "'Building',$,$," + Ref(buildingPlacement) + ",$,$,.ELEMENT.,$,$,$)");
            Add("IFCRELAGGREGATES(" + Root("project-site") + "$,$," + Ref(project) + ",(" + Ref(site) + "))");
            Add("IFCRELAGGREGATES(" + Root("site-building") + "$,$," + Ref(site) + ",(" + Ref(building) + "))");

            var storeys = new Dictionary<string, int>();
            foreach (var story in model.Objects.OfType<Story>())
            {
                int placement = Add("IFCLOCALPLACEMENT(" + Ref(buildingPlacement) + "," + Ref(origin) + ")");
                storeys[story.Id] = Add("IFCBUILDINGSTOREY(" + Root(story.Id) + Str(story.Name ?? story.Id) + ",$,$," + Ref(placement) + ",$,$,.ELEMENT.," + Num(story.ReferenceElevation ?? 0.0) + ")");
            }
            if (storeys.Count > 0)
                Add("IFCRELAGGREGATES(" + Root("building-storeys") + "$,$," + Ref(building) + "," + List(storeys.Values) + ")");

            var contained = new Dictionary<int, List<int>>();
            Action<IIsmStory, int> contain = (story, element) =>
            {
                int container = story != null && storeys.ContainsKey(story.Id) ? storeys[story.Id] : building;
                if (!contained.ContainsKey(container))
                    contained[container] = new List<int>();
                contained[container].Add(element);
            };
            foreach (var member in model.Objects.OfType<CurveMember>().Where(m => m.Location != null))
                contain(member.Story, CurveMember(member, context, buildingPlacement));
            foreach (var member in model.Objects.OfType<SurfaceMember>().Where(m => m.Boundary != null))
                contain(member.Story, SurfaceMember(member, context, buildingPlacement));
            foreach (var pair in contained)
                Add("IFCRELCONTAINEDINSPATIALSTRUCTURE(" + Root("contained" + pair.Key) + "$,$," + List(pair.Value) + "," + Ref(pair.Key) + ")");

            string time = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            return "ISO-10303-21;\nHEADER;\nFILE_DESCRIPTION(('ViewDefinition [CoordinationView]'),'2;1');\n"
                + "FILE_NAME(" + Str(fileName) + "," + Str(time) + ",(''),(''),''," + Str(applicationName ?? "") + ",'');\n"
                + "FILE_SCHEMA(('IFC2X3'));\nENDSEC;\nDATA;\n" + m_data + "ENDSEC;\nEND-ISO-10303-21;\n";
        }

        // The length unit last set with SetUserUnits: inch for Us and when none was set, metre for Si, centimetre for MetricCMkN.
        int LengthUnits(IsmUserUnits units)
        {
            int unit;
            if (units == IsmUserUnits.Si)
                unit = Add("IFCSIUNIT(*,.LENGTHUNIT.,$,.METRE.)");
            else if (units == IsmUserUnits.MetricCMkN)
                unit = Add("IFCSIUNIT(*,.LENGTHUNIT.,.CENTI.,.METRE.)");
            else
            {
                int metre = Add("IFCSIUNIT(*,.LENGTHUNIT.,$,.METRE.)");
                int measure = Add("IFCMEASUREWITHUNIT(IFCLENGTHMEASURE(0.0254)," + Ref(metre) + ")");
                int exponents = Add("IFCDIMENSIONALEXPONENTS(1,0,0,0,0,0,0)");
                unit = Add("IFCCONVERSIONBASEDUNIT(" + Ref(exponents) + ",.LENGTHUNIT.,'INCH'," + Ref(measure) + ")");
            }
            return Add("IFCUNITASSIGNMENT((" + Ref(unit) + "))");
        }

        // The profile of the member's section from its dimensions, or -1 when the section gives none.
        int Profile(IIsmSection section)
        {
            var s = section as FixedParametricSection;
            var kind = s == null ? null : s.ParametricShapeKind();
            if (kind == null || s.Dimensions == null)
                return -1;
            var d = s.Dimensions;
            Func<int, string> n = i => Num(i < d.Length ? d[i] : 0.0);
            int position = Add("IFCAXIS2PLACEMENT2D(" + Ref(Point2(0, 0)) + ",$)");
            string head = ".AREA.," + Str(((IIsmSection)s).Name) + "," + Ref(position) + ",";
            switch (kind.Value)
            {
                case IsmParametricShapeKind.ISM_SOLID_RECTANGLE: return Add("IFCRECTANGLEPROFILEDEF(" + head + n(1) + "," + n(0) + ")");
                case IsmParametricShapeKind.ISM_SOLID_CIRCLE: return Add("IFCCIRCLEPROFILEDEF(" + head + Num(d[0] / 2) + ")");
                case IsmParametricShapeKind.ISM_HOLLOW_CIRCLE: return Add("IFCCIRCLEHOLLOWPROFILEDEF(" + head + Num(d[0] / 2) + "," + n(1) + ")");
                case IsmParametricShapeKind.ISM_HOLLOW_RECTANGLE: return Add("IFCRECTANGLEHOLLOWPROFILEDEF(" + head + n(1) + "," + n(0) + "," + n(2) + ",$,$)");
                case IsmParametricShapeKind.ISM_I_SHAPE: return Add("IFCISHAPEPROFILEDEF(" + head + n(2) + "," + n(0) + "," + n(3) + "," + n(1) + ",$)");
                case IsmParametricShapeKind.ISM_T_SHAPE: return Add("IFCTSHAPEPROFILEDEF(" + head + n(0) + "," + n(2) + "," + n(3) + "," + n(1) + ",$,$,$,$,$,$)");
                case IsmParametricShapeKind.ISM_L_SHAPE: return Add("IFCLSHAPEPROFILEDEF(" + head + n(0) + "," + n(1) + "," + n(2) + ",$,$,$,$,$)");
                case IsmParametricShapeKind.ISM_C_SHAPE: return Add("IFCUSHAPEPROFILEDEF(" + head + n(0) + "," + n(2) + "," + n(3) + "," + n(1) + ",$,$,$,$)");
                default: return -1;
            }
        }

        int CurveMember(CurveMember member, int context, int buildingPlacement)
        {
            var location = member.Location;
            var axis = location.UnitVector();
            // Local Z along the member, local Y (the profile's depth) along the orientation: the profile turns with it.
            var refDirection = member.Orientation == null ? null : member.Orientation.CrossProduct(axis);
            if (refDirection != null && refDirection.Magnitude() < 1e-9)
                refDirection = null;
            int placement = Add("IFCLOCALPLACEMENT(" + Ref(buildingPlacement) + "," + Ref(Placement(location.StartPoint, axis, refDirection)) + ")");
            double length = location.Length;
            int line = Add("IFCPOLYLINE((" + Ref(Point(0, 0, 0)) + "," + Ref(Point(0, 0, length)) + "))");
            var representations = new List<int> { Add("IFCSHAPEREPRESENTATION(" + Ref(context) + ",'Axis','Curve3D',(" + Ref(line) + "))") };
            int profile = Profile(member.Section);
            if (profile > 0)
            {
                int solid = Add("IFCEXTRUDEDAREASOLID(" + Ref(profile) + "," + Ref(Placement(new Point3D(0, 0, 0), null, null)) + "," + Ref(Direction(new Point3D(0, 0, 1))) + "," + Num(length) + ")");
                representations.Add(Add("IFCSHAPEREPRESENTATION(" + Ref(context) + ",'Body','SweptSolid',(" + Ref(solid) + "))"));
            }
            int shape = Add("IFCPRODUCTDEFINITIONSHAPE($,$," + List(representations) + ")");
            string entity;
            switch (member.Use)
            {
                case IsmCurveMemberUse.Column: entity = "IFCCOLUMN"; break;
                case IsmCurveMemberUse.Beam:
                case IsmCurveMemberUse.GeneralBeam: entity = "IFCBEAM"; break;
                default: entity = "IFCMEMBER"; break;
            }
            return Add(entity + "(" + Root(member.Id) + Str(member.Id) + ",$,$," + Ref(placement) + "," + Ref(shape) + "," + Str(member.Id) + ")");
        }

        int SurfaceMember(SurfaceMember member, int context, int buildingPlacement)
        {
            var points = member.Boundary.ControlPoints();
            var normal = ((Polyline3D)member.Boundary).Normal();
            var start = points[0];
            var x = points.Skip(1).Select(p => p.Minus(start)).FirstOrDefault(v => v.Magnitude() > 1e-9) ?? new Point3D(1, 0, 0);
            var cs = new CoordinateSystem3D(start, new AxesOrientation3D(x, normal.CrossProduct(x)));
            int placement = Add("IFCLOCALPLACEMENT(" + Ref(buildingPlacement) + "," + Ref(Placement(start, normal, x)) + ")");
            var outline = points.Select(p => cs.ToLocalPoint(p)).Select(p => Point2(p.X, p.Y)).ToList();
            outline.Add(outline[0]);
            int polyline = Add("IFCPOLYLINE(" + List(outline) + ")");
            var representations = new List<int>();
            double thickness = member.AverageThickness ?? 0.0;
            if (thickness > 0)
            {
                int profile = Add("IFCARBITRARYCLOSEDPROFILEDEF(.AREA.," + Str(member.Name) + "," + Ref(polyline) + ")");
                int solid = Add("IFCEXTRUDEDAREASOLID(" + Ref(profile) + "," + Ref(Placement(new Point3D(0, 0, 0), null, null)) + "," + Ref(Direction(new Point3D(0, 0, 1))) + "," + Num(thickness) + ")");
                representations.Add(Add("IFCSHAPEREPRESENTATION(" + Ref(context) + ",'Body','SweptSolid',(" + Ref(solid) + "))"));
            }
            else
                representations.Add(Add("IFCSHAPEREPRESENTATION(" + Ref(context) + ",'FootPrint','Curve2D',(" + Ref(polyline) + "))"));
            int shape = Add("IFCPRODUCTDEFINITIONSHAPE($,$," + List(representations) + ")");
            string head = Root(member.Id) + Str(member.Name ?? member.Id) + ",$,$," + Ref(placement) + "," + Ref(shape) + "," + Str(member.Id);
            switch (member.Use)
            {
                case IsmSurfaceMemberUse.BEARING_WALL: return Add("IFCWALL(" + head + ")");
                case IsmSurfaceMemberUse.FOUNDATION: return Add("IFCFOOTING(" + head + ",.PAD_FOOTING.)");
                default: return Add("IFCSLAB(" + head + ",.FLOOR.)");
            }
        }
    }
}
