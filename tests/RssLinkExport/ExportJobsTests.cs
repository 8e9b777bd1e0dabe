using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

namespace Tests.RssLinkExport
{
    // The export jobs through IsmRssLink as the analysis program calls them (examples/RssLink.cs).
    [Collection("UserOptions")]
    public class ExportJobsTests
    {
        // Without the GUI the change description is asked first and written with the repository; the
        // repository holds every exported kind, the model keeps the Ism ids and the last repository,
        // and the MRU list names both files.
        [Fact]
        public void CreateRepositoryWritesTheRepositoryAndRecordsItInTheModel()
        {
            ExportRun.SetOptions();
            using (var run = new ExportRun())
            {
                Assert.Equal(1, run.CreateRepository(withGui: false));

                var repository = run.Read();
                Assert.Equal(ExportRun.ChangeDescription, (string)repository.Root.Attribute("description"));
                Assert.Equal(new[] { "Base", "Level 1", "Roof" }, ExportRun.Objects(repository, "Story").Select(s => (string)s.Attribute("Name")));
                Assert.Equal(4, ExportRun.Objects(repository, "CartesianGridLine").Count());
                var uses = ExportRun.Objects(repository, "CurveMember").GroupBy(m => (string)m.Attribute("Use")).ToDictionary(g => g.Key, g => g.Count());
                Assert.Equal(6, uses["Column"]);
                Assert.Equal(4, uses["GeneralBeam"]);
                Assert.Equal(6, ExportRun.Objects(repository, "SurfaceMember").Count());
                Assert.Single(ExportRun.Objects(repository, "SurfaceMemberOpening"));
                Assert.NotEmpty(ExportRun.Objects(repository, "Node"));
                var ids = repository.Root.Elements().Select(e => (string)e.Attribute("Id")).ToList();
                foreach (int uid in new[] { 1, 10, 13, 14, 16, 18, 23, 26, 35 })
                    Assert.Contains(run.IsmId(uid), ids);

                var lastUsed = run.Read(run.Rss).Descendants("PropertyDefinition").Single(d => (string)d.Attribute("strPropName") == "LastUsedIsmRepository");
                Assert.Equal(run.Repository, (string)lastUsed.Attribute("strDefault"));
                using (var mru = Registry.CurrentUser.OpenSubKey(ExportRun.MruKey))
                {
                    Assert.Equal(run.Rss, mru.GetValue("RssFilePath_0"));
                    Assert.Equal(run.Repository, mru.GetValue("IsmFilePath_0"));
                }
            }
        }

        // CreateRepository2 without the MRU entry: the repository is written, neither the MRU list
        // nor the model records it.
        [Fact]
        public void CreateRepository2WithGuiAndWithoutMruRecordsNothing()
        {
            using (var run = new ExportRun())
            {
                Assert.Equal(1, ExportRun.Job((l, hwnd) => { string m = ""; l.CreateRepository2(hwnd, run.Rss, run.Repository, false, true, ref m); return m; }));

                Assert.Equal(12, ExportRun.Objects(run.Read(), "CurveMember").Count());
                Assert.DoesNotContain(run.Read(run.Rss).Descendants("PropertyDefinition"), d => (string)d.Attribute("strPropName") == "LastUsedIsmRepository");
                using (var mru = Registry.CurrentUser.OpenSubKey(ExportRun.MruKey))
                    Assert.DoesNotContain(run.Rss, mru?.GetValueNames().Select(n => mru.GetValue(n)) ?? new object[0]);
            }
        }

        // A beam moved, one removed and one added reach the repository; the other members keep their
        // ids and an object the link does not export stays.
        [Fact]
        public void UpdateRepositoryMergesTheModelsChanges()
        {
            using (var run = new ExportRun())
            {
                Assert.Equal(1, run.CreateRepository(withGui: true));
                string kept = run.IsmId(23), moved = run.IsmId(25), removed = run.IsmId(24);

                var model = run.Read(run.Rss);
                var beams = model.Descendants("Beam").ToList();
                beams.Single(b => (string)b.Attribute("lUID") == "24").Remove();
                var beam25 = beams.Single(b => (string)b.Attribute("lUID") == "25");
                beam25.SetAttributeValue("x1", 240);
                beam25.SetAttributeValue("x2", 240);
                beam25.AddAfterSelf(new XElement("Beam", new XAttribute("lUID", 200), new XAttribute("eMaterial", "ESteelMat"), new XAttribute("lMaterialID", 56),
                    new XAttribute("strSectionLabel", "W12X26"), new XAttribute("x1", 0), new XAttribute("y1", 120), new XAttribute("x2", 288), new XAttribute("y2", 120)));
                model.Save(run.Rss);
                var repository = run.Read();
                repository.Root.Add(new XElement("FeatureAddition", new XAttribute("Id", "STIFFENER1"), new XAttribute("Use", "OtherWebStiffener"), new XAttribute("Member", kept)));
                repository.Save(run.Repository);

                Assert.Equal(1, ExportRun.Job((l, hwnd) => { string m = ""; l.UpdateRepository(hwnd, run.Rss, run.Repository, false, ref m); return m; }));

                repository = run.Read();
                var members = ExportRun.Objects(repository, "CurveMember").ToDictionary(m => (string)m.Attribute("Id"), m => m.Element("Location").Value.Trim());
                Assert.Equal(12, members.Count);
                Assert.Contains(kept, members.Keys);
                Assert.DoesNotContain(removed, members.Keys);
                Assert.Equal("240 0 288; 240 240 288", members[moved]);
                Assert.Equal("0 120 288; 288 120 288", members[run.IsmId(200)]);
                Assert.Single(ExportRun.Objects(repository, "FeatureAddition"), f => (string)f.Attribute("Id") == "STIFFENER1");
            }
        }

        // Two pieces of one beam (one Ism id) that both have zero length are left out; the export goes on.
        [Fact]
        public void ABeamOfZeroLengthPiecesIsLeftOut()
        {
            ExportRun.SetOptions();
            using (var run = new ExportRun())
            {
                string piece = " eMaterial=\"ESteelMat\" lMaterialID=\"56\" strSectionLabel=\"W12X26\" x1=\"0\" y1=\"120\" x2=\"0\" y2=\"120\"><Value name=\"IsmId\">PIECES</Value></Beam>";
                File.WriteAllText(run.Rss, File.ReadAllText(run.Rss).Replace("x1=\"288\" y1=\"0\" x2=\"288\" y2=\"240\" />",
                    "x1=\"288\" y1=\"0\" x2=\"288\" y2=\"240\" /><Beam lUID=\"201\"" + piece + "<Beam lUID=\"202\"" + piece));
                Assert.Equal(1, run.CreateRepository(withGui: true));
                Assert.Equal(12, ExportRun.Objects(run.Read(), "CurveMember").Count());
            }
        }

        // A deck whose points lie on one line has no plane, so its geometry cannot be read: the log reports
        // it against the deck instead of leaving it out unsaid, also after an update whose log window was closed.
        [Fact]
        public void ADeckWhoseGeometryCannotBeReadIsReportedAgainstTheDeck()
        {
            ExportRun.SetOptions();
            using (var run = new ExportRun())
            {
                Assert.Equal(1, run.CreateRepository());
                Assert.Equal(1, ExportRun.Job((l, hwnd) => { string m = ""; l.UpdateRepository(hwnd, run.Rss, run.Repository, false, ref m); return m; }, () =>
                {
                    var log = ExportRun.LastLog();
                    while (!log.IsDisposed)
                        log.Invoke(new Action(log.Close));
                }));
                File.Delete(run.Repository);
                File.WriteAllText(run.Rss, new Regex("</Decks>").Replace(File.ReadAllText(run.Rss), "<Deck lUID=\"28\" lPropID=\"81\"><Points><Point x=\"0\" y=\"120\" z=\"0\" />" +
                    "<Point x=\"144\" y=\"120\" z=\"0\" /><Point x=\"288\" y=\"120\" z=\"0\" /></Points></Deck></Decks>", 1));
                string[] errors = null;
                Assert.Equal(1, run.CreateRepository(withGui: true, done: () => errors = ExportRun.LogErrors()));
                Assert.Equal(new[] { "An error occurred while reading the geometry of a deck (Error message: Cannot calculate a plane when all the points are colinear) Element Id: 28" }, errors);
            }
        }

        // A point or line load of dead and live load pushes down with both; each goes through its own wrapper.
        [Theory]
        [InlineData("strLabel=\"Equipment\" dLiveLoad=\"3\"", "strLabel=\"Equipment\" dDeadLoad=\"2\" dLiveLoad=\"3\"", "PointForceMemberLoad", "0 0 -5")]
        [InlineData("strLabel=\"Partition\" dDeadLoad=\"0.5\"", "strLabel=\"Partition\" dDeadLoad=\"0.5\" dLiveLoad=\"0.25\"", "CurveForceMemberLoad", "0 0 -0.75")]
        public void ALoadOfDeadAndLiveLoadIsExportedWithBoth(string load, string withDeadAndLive, string kind, string force)
        {
            ExportRun.SetOptions();
            using (var run = new ExportRun())
            {
                File.WriteAllText(run.Rss, File.ReadAllText(run.Rss).Replace(load, withDeadAndLive));
                Assert.Equal(1, run.CreateRepository(withGui: true));
                Assert.Equal(force, ExportedFrame.Polygon(ExportRun.Objects(run.Read(), kind).Single(), "Force"));
            }
        }

        // One IFC entity per exported curve and surface member; a concrete tee beam's profile has its depth,
        // flange width, web thickness and flange thickness.
        [Fact]
        public void ExportToIfcWritesOneEntityPerMember()
        {
            using (var run = new ExportRun())
            {
                string ifc = Path.Combine(run.Folder, "Frame.ifc");
                File.WriteAllText(run.Rss, File.ReadAllText(run.Rss).Replace("eShape=\"RECTANGLE\" dDepth=\"24\" dWebWidth=\"12\"",
                    "eShape=\"TEE\" dDepth=\"24\" dWebWidth=\"12\" dFlangeOverhangLeft=\"30\" dFlangeOverhangRight=\"30\" dFlangeThickLeft=\"6\" dFlangeThickRight=\"6\""));
                Assert.Equal(1, ExportRun.Job((l, hwnd) => { string m = ""; l.ExportToIfc(hwnd, run.Rss, ifc, ref m); return m; }));

                string text = File.ReadAllText(ifc);
                Assert.Matches(@"IFCTSHAPEPROFILEDEF\(\.AREA\.,'B12x24',#\d+,24\.,72\.,12\.,6\.,", text);
                var entities = Regex.Matches(text, @"=\s*(IFC[A-Z]+)\(").Cast<Match>().GroupBy(m => m.Groups[1].Value).ToDictionary(g => g.Key, g => g.Count());
                Assert.Equal(6, entities["IFCCOLUMN"]);
                Assert.Equal(4, entities["IFCBEAM"]);
                Assert.Equal(2, entities["IFCMEMBER"]);
                Assert.Equal(3, entities["IFCFOOTING"]);
                Assert.Equal(2, entities["IFCSLAB"]);
                Assert.Equal(1, entities["IFCWALL"]);
            }
        }

        // A write that fails (the target's folder does not exist) reaches the host as Exception, not Completed.
        [Fact]
        public void ExportToIfcReportsAFailedWrite()
        {
            using (var run = new ExportRun())
            {
                string ifc = Path.Combine(run.Folder, "missing", "Frame.ifc");
                Assert.Equal(3, ExportRun.Job((l, hwnd) => { string m = ""; l.ExportToIfc(hwnd, run.Rss, ifc, ref m); return m; }));
            }
        }

        // Rebar export off: no bars; reactions unfactored (the larger live-load combinations) times
        // the scale factor at the service limit state; reactions off: none.
        [Fact]
        public void UserOptionsDecideRebarAndBeamReactions()
        {
            try
            {
                ExportRun.SetOptions(("ExportRebar", 0), ("BeamReactionsExportFactored", 0), ("BeamReactionsExportScaleFactor", "2.0"));
                using (var run = new ExportRun())
                {
                    Assert.Equal(1, run.CreateRepository(withGui: true));
                    var repository = run.Read();
                    Assert.DoesNotContain(repository.Root.Elements(), e => e.Name.LocalName.Contains("Rebar"));
                    var beam = ExportRun.Objects(repository, "CurveMember").Single(m => (string)m.Attribute("Id") == run.IsmId(23));
                    Assert.Equal("14", (string)beam.Attribute("ReactionForceAtStart"));
                    Assert.Equal("16", (string)beam.Attribute("ReactionForceAtEnd"));
                    Assert.Equal("SLS", (string)beam.Attribute("ReactionLimitState"));
                }
                ExportRun.SetOptions(("BeamReactionsExportEnabled", 0));
                using (var run = new ExportRun())
                {
                    Assert.Equal(1, run.CreateRepository(withGui: true));
                    Assert.DoesNotContain(ExportRun.Objects(run.Read(), "CurveMember"), m => m.Attribute("ReactionForceAtStart") != null);
                }
            }
            finally
            {
                ExportRun.SetOptions();
            }
        }
    }
}
