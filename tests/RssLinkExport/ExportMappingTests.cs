using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Tests.RssLinkExport
{
    /// <summary>One CreateRepository of examples/input/ExportFrame.rss with the default options.</summary>
    public sealed class ExportedFrame : IDisposable
    {
        internal readonly ExportRun Run = new ExportRun();
        internal readonly XDocument Repository;

        public ExportedFrame()
        {
            ExportRun.SetOptions();
            Assert.Equal(1, Run.CreateRepository(withGui: true));
            Repository = Run.Read();
        }

        internal XElement Object(string id) => Repository.Root.Elements().Single(e => (string)e.Attribute("Id") == id);

        /// <summary>The repository object the export made of the model element of this uid.</summary>
        internal XElement Exported(int uid) => Object(Run.IsmId(uid));

        internal XElement Referenced(XElement obj, string reference) => Object((string)obj.Attribute(reference));

        internal static string Polygon(XElement obj, string geometry = "Boundary") => obj.Element(geometry).Value.Trim();

        public void Dispose() => Run.Dispose();
    }

    // The mappings the export rests on, read from the repository written.
    [Collection("UserOptions")]
    public class ExportMappingTests : IClassFixture<ExportedFrame>
    {
        readonly ExportedFrame m_Frame;

        public ExportMappingTests(ExportedFrame frame) { m_Frame = frame; }

        // Steel shapes become table sections of the master table's organization, one per shape.
        [Fact]
        public void SteelSectionsAreTableShapesOfTheMasterTablesOrganization()
        {
            var sections = ExportRun.Objects(m_Frame.Repository, "TableSection").ToList();
            Assert.Equal(new[] { "HSS6X6X3/8", "W10X33", "W12X26", "W14X22" }, sections.Select(s => (string)s.Attribute("SectionName")).OrderBy(n => n, StringComparer.Ordinal));
            Assert.All(sections, s => Assert.Equal("AISC", (string)s.Attribute("StandardsOrganization")));
            Assert.Equal((string)m_Frame.Exported(26).Attribute("Section"), (string)m_Frame.Exported(35).Attribute("Section"));
        }

        // Concrete rectangles become solid rectangles, depth then width; members of one property share it.
        [Fact]
        public void ConcreteSectionsAreSolidRectanglesOfDepthAndWidth()
        {
            var column = m_Frame.Referenced(m_Frame.Exported(10), "Section");
            var beam = m_Frame.Referenced(m_Frame.Exported(13), "Section");
            Assert.Equal(new[] { "ISM_SOLID_RECTANGLE", "16 16", "C16x16" }, new[] { (string)column.Attribute("Kind"), (string)column.Attribute("Dimensions"), (string)column.Attribute("Name") });
            Assert.Equal(new[] { "ISM_SOLID_RECTANGLE", "24 12", "B12x24" }, new[] { (string)beam.Attribute("Kind"), (string)beam.Attribute("Dimensions"), (string)beam.Attribute("Name") });
            Assert.Equal((string)m_Frame.Exported(10).Attribute("Section"), (string)m_Frame.Exported(12).Attribute("Section"));
        }

        // Materials of equal properties become one repository material named after its strength.
        [Fact]
        public void MaterialsOfEqualPropertiesAreOneNamedAfterTheStrength()
        {
            var concrete = m_Frame.Referenced(m_Frame.Exported(13), "Material");
            Assert.Equal(new[] { "5 ksi", "5", "4030", "0.2" }, new[] { "Name", "CompressiveStrength", "SpecifiedElasticModulus", "PoissonsRatio" }.Select(a => (string)concrete.Attribute(a)));
            Assert.Equal(concrete, m_Frame.Referenced(m_Frame.Exported(14), "Material"));
            var steel = m_Frame.Referenced(m_Frame.Exported(20), "Material");
            Assert.Equal(new[] { "50 ksi", "50" }, new[] { (string)steel.Attribute("Name"), (string)steel.Attribute("YieldStress") });
            Assert.Equal(steel, m_Frame.Referenced(m_Frame.Exported(23), "Material"));
            Assert.Equal("46", (string)m_Frame.Referenced(m_Frame.Exported(35), "Material").Attribute("YieldStress"));
        }

        // The composite deck's type is mapped to a table steel deck and filled with its concrete; the
        // concrete slab is a two-way surface of its thickness and concrete.
        [Fact]
        public void DecksAreSuspendedSurfacesOfTheirMappedDeckOrSlab()
        {
            var roof = ExportRun.Objects(m_Frame.Repository, "SurfaceMember").Single(s => (string)s.Attribute("Name") == "3VLI");
            Assert.Equal(new[] { "SUSPENDED", "OneWay", "3.25" }, new[] { (string)roof.Attribute("Use"), (string)roof.Attribute("BendingBehavior"), (string)roof.Attribute("Thickness") });
            var composite = m_Frame.Referenced(roof, "Material");
            Assert.Equal("CompositeDeck", composite.Name.LocalName);
            var steelDeck = m_Frame.Referenced(composite, "SteelDeck");
            Assert.Equal(new[] { "SDI", "2017", "3VLI-20", "0.0358" }, new[] { "Organization", "Revision", "ProfileName", "Thickness" }.Select(a => (string)steelDeck.Attribute(a)));
            Assert.Equal("4", (string)m_Frame.Referenced(composite, "Concrete").Attribute("CompressiveStrength"));
            Assert.Equal("288 240 288; 0 240 288; 0 0 288; 288 0 288", ExportedFrame.Polygon(roof));

            var slab = ExportRun.Objects(m_Frame.Repository, "SurfaceMember").Single(s => (string)s.Attribute("Name") == "8 in slab");
            Assert.Equal(new[] { "SUSPENDED", "TwoWay", "8" }, new[] { (string)slab.Attribute("Use"), (string)slab.Attribute("BendingBehavior"), (string)slab.Attribute("Thickness") });
            Assert.Equal("4", (string)m_Frame.Referenced(slab, "Material").Attribute("CompressiveStrength"));
        }

        // The wall is a polygon in its own plane from its bottom to its story; its opening a polygon of
        // the opening's place and size in that plane.
        [Fact]
        public void WallAndItsOpeningArePolygonsInTheWallsPlane()
        {
            var wall = m_Frame.Exported(14);
            Assert.Equal(new[] { "BEARING_WALL", "8" }, new[] { (string)wall.Attribute("Use"), (string)wall.Attribute("Thickness") });
            Assert.Equal("0 240 144; 288 240 144; 288 240 0; 0 240 0", ExportedFrame.Polygon(wall));
            var opening = ExportRun.Objects(m_Frame.Repository, "SurfaceMemberOpening").Single();
            Assert.Equal(wall.Attribute("Id").Value, (string)opening.Attribute("SurfaceMember"));
            Assert.Equal("96 240 0; 132 240 0; 132 240 84; 96 240 84", ExportedFrame.Polygon(opening));
        }

        // Footings: an isolated one is its plan rectangle around its point, a continuous one its line
        // lengthened at the ends and widened to both sides; both rest on the story below.
        [Fact]
        public void FootingsAreFoundationSurfacesOfTheirPlan()
        {
            var isolated = m_Frame.Exported(16);
            Assert.Equal(new[] { "FOUNDATION", "24", "Base" }, new[] { (string)isolated.Attribute("Use"), (string)isolated.Attribute("Thickness"), (string)isolated.Attribute("LoadResistance") });
            Assert.Equal("-30 -30 0; 30 -30 0; 30 30 0; -30 30 0", ExportedFrame.Polygon(isolated));
            Assert.Equal("-12 255 0; -12 225 0; 300 225 0; 300 255 0", ExportedFrame.Polygon(m_Frame.Exported(18)));
            Assert.Equal("Base", (string)m_Frame.Referenced(isolated, "Story").Attribute("Name"));
        }

        // Each load goes to the closest member, downwards with its dead and live load together, in a load case
        // named after its live-load type.
        [Fact]
        public void LoadsGoToTheirMembersInALoadCasePerType()
        {
            var line = ExportRun.Objects(m_Frame.Repository, "CurveForceMemberLoad").Single();
            var point = ExportRun.Objects(m_Frame.Repository, "PointForceMemberLoad").Single();
            var surface = ExportRun.Objects(m_Frame.Repository, "SurfaceForceMemberLoad").Single();
            Assert.Equal(new[] { "UnreducibleLive", "StorageLive", "RoofLive" }, new[] { line, point, surface }.Select(l => (string)m_Frame.Referenced(l, "LoadCase").Attribute("Name")));
            Assert.Equal(m_Frame.Run.IsmId(13), (string)line.Attribute("Member"));
            Assert.Equal("24 0 144; 264 0 144", ExportedFrame.Polygon(line, "Location"));
            Assert.Equal("0 0 -0.5", ExportedFrame.Polygon(line, "Force"));
            Assert.Equal("0 0 -3", ExportedFrame.Polygon(point, "Force"));
            Assert.Equal("3VLI", (string)m_Frame.Referenced(surface, "Member").Attribute("Name"));
            Assert.Equal("0 0 -0.035", ExportedFrame.Polygon(surface, "Force"));
        }
    }
}
