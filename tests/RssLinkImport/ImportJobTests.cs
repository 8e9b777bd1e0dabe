using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Tests.RssLink;
using Xunit;

namespace Tests.RssLinkImport
{
    // The import jobs as the analysis program calls them (see examples/RssLink.cs), on the repository written
    // by hand in examples/input; the dialogs a job opens are accepted by the test.
    [Collection("UserOptions")]
    public class ImportJobTests : IDisposable
    {
        const string OptionsKey = @"Software\Bentley\IsmRssLink\Options";
        static readonly string Input = FindInput("examples/input/TwoStory.ism.dgn");
        readonly string m_Dir = Path.Combine(Path.GetTempPath(), "rsslink-import-" + Guid.NewGuid().ToString("N"));

        public ImportJobTests()
        {
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        static string FindInput(string relative)
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, relative)))
                    return Path.Combine(dir.FullName, relative);
            throw new FileNotFoundException(relative);
        }

        string Repository(Func<string, string> edit = null)
        {
            string path = Path.Combine(m_Dir, Guid.NewGuid().ToString("N") + ".ism.dgn");
            string text = File.ReadAllText(Input);
            File.WriteAllText(path, edit == null ? text : edit(text));
            return path;
        }

        // Accepts the master-table dialog and the mapping dialog and carries on past the unmapped-items
        // question, whichever of them the job opens; returns the status the host window received. A
        // person's edits in the mapping dialog, if given, come first.
        static int RunJob(LinkHost host, Func<Bentley.IsmRssLink.IsmRssLink, string> call, Action<Form> edit = null)
        {
            var done = new System.Threading.ManualResetEventSlim();
            var answerer = System.Threading.Tasks.Task.Run(() =>
            {
                // A press that comes before the dialog is ready is lost, so a dialog still open a while
                // after its press is pressed again; the question is answered first.
                var next = new System.Collections.Generic.Dictionary<Form, DateTime>();
                while (!done.Wait(200))
                {
                    Form[] open;
                    try { open = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.IsHandleCreated).ToArray(); }
                    catch (InvalidOperationException) { continue; }
                    var question = open.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    var form = question ?? open.LastOrDefault(f => f.GetType().Name == "MasterTableSelectionForm" || f.GetType().Name == "ManualMappingDialog");
                    if (form == null)
                        continue;
                    if (edit != null && form.GetType().Name == "ManualMappingDialog")
                    {
                        System.Threading.Thread.Sleep(400);
                        edit(form);
                        edit = null;
                        continue;
                    }
                    if (!next.ContainsKey(form))
                        next[form] = DateTime.Now.AddMilliseconds(400);
                    if (DateTime.Now < next[form])
                        continue;
                    next[form] = DateTime.Now.AddSeconds(3);
                    try { form.BeginInvoke(new Action(() => Press(form, form == question ? "Yes" : "OK"))); }
                    catch (Exception) { /* closed meanwhile */ }
                }
            });
            Assert.Equal("", host.Call(call));
            int status = host.WaitForStatus();
            done.Set();
            answerer.Wait();
            if (status < 0)
                throw new TimeoutException("no status; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().ToArray().Select(f => f.GetType().Name + " '" + f.Text + "' " + f.Visible)));
            return status;
        }

        static void Press(Form form, string text)
        {
            LinkHost.AllControls(form).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == text)?.PerformClick();
        }

        static XElement Model(string rss)
        {
            // The model file writes the characters XML does not allow as character references.
            using (var reader = System.Xml.XmlReader.Create(rss, new System.Xml.XmlReaderSettings { CheckCharacters = false }))
                return XDocument.Load(reader).Root;
        }

        static string[] Labels(XElement model, string element)
        {
            return model.Descendants(element).Select(e => (string)e.Attribute("strSectionLabel") ?? "").OrderBy(s => s).ToArray();
        }

        // A new model in the units asked for, with the repository's stories (heights from the reference
        // elevations), grid, members with their sections and materials, and the slab with its opening.
        [Theory]
        [InlineData(0, "eUnitsEnglish")]
        [InlineData(1, "eUnitsSI")]
        [InlineData(2, "eUnitsMetric")]
        public void CreateFromRepositoryBuildsTheModel(int units, string written)
        {
            string repository = Repository(), rss = Path.Combine(m_Dir, "New.rss");
            using (var host = new LinkHost())
            {
                Assert.Equal(1, RunJob(host, l => { string m = ""; l.CreateFromRepository(host.Hwnd, rss, repository, units, ref m); return m; }));
            }
            var model = Model(rss);
            Assert.Equal(written, (string)model.Attribute("eUnits"));
            Assert.Equal(new[] { "Level 1:144", "Level 2:144" }, model.Descendants("Story").Select(s => (string)s.Attribute("strLabel") + ":" + (string)s.Attribute("dFlrHeight")).ToArray());
            Assert.Equal(new[] { "1", "2", "A", "B" }, model.Descendants("ModelGrid").Select(g => (string)g.Attribute("strLabel")).OrderBy(s => s).ToArray());
            Assert.Equal(new[] { "", "", "W10X33", "W10X33" }, Labels(model, "Column"));
            Assert.Equal(new[] { "W12X26" }, Labels(model, "Beam"));
            Assert.Equal("C16x16", (string)model.Descendants("ConcSectProp").Single().Attribute("strLabel"));
            Assert.Equal(2, model.Descendants("Material").Count(m => (string)m.Attribute("dFpc") == "4"));
            Assert.Equal(3, model.Descendants("Material").Count(m => (string)m.Attribute("dFy") == "50"));
            Assert.Single(model.Descendants("Deck"));
            Assert.Equal(4, model.Descendants("SlabOpeningEdges").Single().Elements("SlabEdge").Count());
        }

        // After the model is made from the repository, a beam added there, a material changed and a beam
        // removed reach the model through the Added / Modified / Removed lists; what did not change there
        // keeps its uid, and the removed beam's material goes with it.
        [Fact]
        public void UpdateFromRepositoryBringsAddedModifiedAndRemovedObjects()
        {
            string repository = Repository(), rss = Path.Combine(m_Dir, "Model.rss");
            using (var host = new LinkHost())
                Assert.Equal(1, RunJob(host, l => { string m = ""; l.CreateFromRepository(host.Hwnd, rss, repository, ref m); return m; }));
            Func<XElement, string[]> uids = x => x.Descendants().Where(e => e.Name == "Column" || e.Name == "Deck" || e.Name == "SlabEdge").Select(e => (string)e.Attribute("lUID")).ToArray();
            var before = Model(rss);
            using (var host = new LinkHost())
            {
                File.WriteAllText(repository, File.ReadAllText(repository)
                    .Replace("CompressiveStrength=\"4\"", "CompressiveStrength=\"5\"")
                    .Replace("0 0 288; 240 0 288", "0 240 288; 240 240 288").Replace("Id=\"BM-1\"", "Id=\"BM-2\""));
                Assert.Equal(1, RunJob(host, l => { string m = ""; l.UpdateFromRepository(host.Hwnd, rss, repository, ref m); return m; }));
            }
            var model = Model(rss);
            var beam = model.Descendants("Beam").Single();
            Assert.Equal(new[] { "240", "240" }, new[] { (string)beam.Attribute("y1"), (string)beam.Attribute("y2") });
            Assert.Equal("BM-2", beam.Elements("Value").Single(v => (string)v.Attribute("name") == "IsmId").Value);
            var concrete = model.Descendants("Column").Where(c => (string)c.Attribute("eMaterial") == "EConcreteMat")
                .Select(c => model.Descendants("Material").Single(m => (string)m.Attribute("lUID") == (string)c.Attribute("lMaterialID")));
            Assert.All(concrete, m => Assert.Equal("5", (string)m.Attribute("dFpc")));
            Assert.Equal(uids(before), uids(model));
            Assert.Equal(5, model.Descendants("Material").Count());
        }

        // Missing target: copied as it is without the GUI, written with it from the source read through the
        // filter. Existing target: the source, read through the named filter, merged into it. With rebar
        // export off the filter drops the source's rebar on read.
        [Fact]
        public void UpdateRepository2CopiesCreatesOrMergesThroughTheFilter()
        {
            string source = Repository(t => t.Replace("Id=\"BM-1\"", "Id=\"BM-2\"")), copy = Path.Combine(m_Dir, "Copy.ism.dgn"), created = Path.Combine(m_Dir, "Created.ism.dgn");
            string target = Repository(t => t.Replace("<CircleTieRebar Id=\"TIE-A1\"><Members><Ref>COL-A1</Ref></Members></CircleTieRebar>", ""));
            string filter = typeof(global::IsmRssLinkModelFilter.IsmStructureFilter).Assembly.Location;
            Registry.CurrentUser.CreateSubKey(OptionsKey).SetValue("ExportRebar", 0);
            try
            {
                using (var host = new LinkHost())
                {
                    Assert.Equal("", host.Call(l => { string m = ""; l.UpdateRepository2(host.Hwnd, source, copy, false, ref m); return m; }));
                    Assert.Equal("", host.Call(l => { string m = ""; l.UpdateRepository2(host.Hwnd, source, created, true, ref m); return m; }));
                    Assert.Equal("", host.Call(l => { string m = ""; l.UpdateRepository2(host.Hwnd, filter, "IsmRssLinkModelFilter.IsmStructureFilter", "", source, target, false, ref m); return m; }));
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(OptionsKey, false);
            }
            Assert.Equal(File.ReadAllText(source), File.ReadAllText(copy));
            var ids = XDocument.Load(created).Root.Elements().Select(e => (string)e.Attribute("Id")).ToArray();
            Assert.Contains("BM-2", ids);
            Assert.DoesNotContain("TIE-A1", ids);
            ids = XDocument.Load(target).Root.Elements().Select(e => (string)e.Attribute("Id")).ToArray();
            Assert.Contains("BM-2", ids);
            Assert.DoesNotContain("BM-1", ids);
            Assert.DoesNotContain("TIE-A1", ids);
        }

        string CreateModel(string repository)
        {
            string rss = Path.Combine(m_Dir, Guid.NewGuid().ToString("N") + ".rss");
            using (var host = new LinkHost())
                Assert.Equal(1, RunJob(host, l => { string m = ""; l.CreateFromRepository(host.Hwnd, rss, repository, ref m); return m; }));
            return rss;
        }

        // A steel section takes the host table's shape of the same kind and dimensions, whatever its name
        // or kind of object; a table section whose dimensions are not the table's stays unmapped.
        [Fact]
        public void SteelSectionsMatchTheHostTableByShapeAndDimensions()
        {
            var model = Model(CreateModel(Repository(t => t
                .Replace("Dimensions=\"9.73 0.435 7.96 0.29\"", "Dimensions=\"10 0.5 8 0.3\"")
                .Replace("<TableSection Id=\"SEC-W12\" StandardsOrganization=\"AISC\" SectionName=\"W12X26\" Name=\"W12X26\"", "<ParametricSection Id=\"SEC-W12\" Name=\"Beam section\""))));
            Assert.Equal(new[] { "", "", "", "" }, Labels(model, "Column"));
            Assert.Equal(new[] { "W12X26" }, Labels(model, "Beam"));
        }

        // A steel column of a tee of the host's table (a copy of the table with a tee row) is a tee shape
        // to the host, not a double angle.
        [Fact]
        public void ASteelColumnOfATeeSectionIsATeeShape()
        {
            Assert.All(ColumnsOfATableRow("Tee\r\nWT5X11 1 5.09 0.24 5.75 0.36 0.66 3.24 6.88 1.72 3.05 5.71 1.99 3.05 0.119 0.091\r\n",
                    "WT5X11", "ISM_T_SHAPE", "5.09 0.36 5.75 0.24"),
                c => Assert.Equal("EStlTSection", (string)c.Attribute("eOptimizeShape")));
        }

        // A steel column of a double angle of the host's table (a copy of the table with an angle row) is a
        // double angle to the host, not a single angle.
        [Fact]
        public void ASteelColumnOfADoubleAngleIsADoubleAngleShape()
        {
            Assert.All(ColumnsOfATableRow("L\r\nL4X4X1/4 1 4 4 0.25 1.93 3.0 1.03 1.87 3.0 1.03 1.87 0.0438 0.0\r\n",
                    "2L4X4X1/4", "ISM_DOUBLE_L_SHAPE", "4 4 0.25 0"),
                c => Assert.Equal("EStlDoubleL", (string)c.Attribute("eOptimizeShape")));
        }

        // The two columns of a model made from the repository with their W10X33 section turned into the given
        // one, the host reading a copy of its table with the given rows appended.
        private List<XElement> ColumnsOfATableRow(string tableRows, string section, string kind, string dimensions)
        {
            string tables = Path.Combine(m_Dir, "Tables");
            Directory.CreateDirectory(tables);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RamDataAccessTables")))
                File.Copy(file, Path.Combine(tables, Path.GetFileName(file)));
            File.AppendAllText(Path.Combine(tables, "ramaisc.tab"), tableRows);
            Environment.SetEnvironmentVariable("RAMDATAACCESS_TABLES", tables);
            try
            {
                var model = Model(CreateModel(Repository(t => t.Replace("SectionName=\"W10X33\" Name=\"W10X33\" Kind=\"ISM_I_SHAPE\" Dimensions=\"9.73 0.435 7.96 0.29\"",
                    "SectionName=\"" + section + "\" Name=\"" + section + "\" Kind=\"" + kind + "\" Dimensions=\"" + dimensions + "\""))));
                var columns = model.Descendants("Column").Where(c => (string)c.Attribute("strSectionLabel") == section).ToList();
                Assert.Equal(2, columns.Count);
                return columns;
            }
            finally
            {
                Environment.SetEnvironmentVariable("RAMDATAACCESS_TABLES", null);
            }
        }

        // A section mapped by hand: Cancel asks once and No keeps the dialog open with the mapping; OK
        // saves it in the model (ids joined with 0x1E), and the next job reads the model back.
        [Fact]
        public void ASectionMappedByHandIsSavedAndReadBack()
        {
            string repository = Repository(t => t.Replace("Dimensions=\"9.73 0.435 7.96 0.29\"", "Dimensions=\"10 0.5 8 0.3\""));
            string rss = Path.Combine(m_Dir, "Mapped.rss");
            bool askedAgain = true, keptOpen = false;
            using (var host = new LinkHost())
                Assert.Equal(1, RunJob(host, l => { string m = ""; l.CreateFromRepository(host.Hwnd, rss, repository, ref m); return m; }, form =>
                {
                    LinkHost.AnswerLater("ManualSteelMappingForm", f =>
                    {
                        var shapes = LinkHost.Find<ListBox>(f, "lstShapes");
                        shapes.SelectedIndex = shapes.FindStringExact("W10X33");
                        LinkHost.Find<Button>(f, "btnOk").PerformClick();
                    });
                    form.Invoke(new Action(() =>
                    {
                        LinkHost.AllControls(form).OfType<ListView>().SelectMany(v => v.Items.Cast<ListViewItem>()).First(i => i.Text == "W10X33").Selected = true;
                        Press(form, "Map...");
                    }));
                    form.BeginInvoke(new Action(() => Press(form, "Cancel")));
                    LinkHost.Answer("MessageBoxForm", q => Press(q, "No"));
                    System.Threading.Thread.Sleep(1500);
                    askedAgain = LinkHost.Answer("MessageBoxForm", q => Press(q, "Yes"), 100);
                    keptOpen = form.Visible;
                }));
            Assert.False(askedAgain);
            Assert.True(keptOpen);
            Assert.Equal(new[] { "", "", "W10X33", "W10X33" }, Labels(Model(rss), "Column"));
            using (var host = new LinkHost())
                Assert.Equal(1, RunJob(host, l => { string m = ""; l.UpdateFromRepository(host.Hwnd, rss, repository, ref m); return m; }));
        }

        // Stories are made in the order of their elevations, each as high as the distance to the one
        // below; a story without an elevation is left out. Grid lines keep their axis and coordinate.
        [Fact]
        public void StoriesFollowTheirElevationsAndGridLinesTheirAxes()
        {
            var model = Model(CreateModel(Repository(t => t
                .Replace("<Story Id=\"ST1\" Name=\"Level 1\" ReferenceElevation=\"144\">", "<Story Id=\"ST1\" Name=\"Level 1\" ReferenceElevation=\"120\">")
                .Replace("<Story Id=\"ST0\" Name=\"Base\" ReferenceElevation=\"0\" />", "<Story Id=\"ST9\" Name=\"Roof\" ReferenceElevation=\"400\" /><Story Id=\"STX\" Name=\"Loose\" /><Story Id=\"ST0\" Name=\"Base\" ReferenceElevation=\"0\" />"))));
            Assert.Equal(new[] { "Level 1:120", "Level 2:168", "Roof:112" }, model.Descendants("Story").Select(s => (string)s.Attribute("strLabel") + ":" + (string)s.Attribute("dFlrHeight")).ToArray());
            Assert.Equal(new[] { "1:eGridAxisX:0", "2:eGridAxisX:240", "A:eGridAxisY:0", "B:eGridAxisY:240" }, model.Descendants("ModelGrid")
                .Select(g => (string)g.Attribute("strLabel") + ":" + (string)g.Attribute("eAxis") + ":" + (string)g.Attribute("dCoordinate_Angle")).OrderBy(x => x).ToArray());
        }

        // An opening moved in the repository (one removed, another added to the same slab) moves the
        // slab's opening edges in the model.
        [Fact]
        public void SlabOpeningsFollowTheRepositoryOnUpdate()
        {
            string repository = Repository();
            string rss = CreateModel(repository);
            File.WriteAllText(repository, File.ReadAllText(repository).Replace("Id=\"OPEN-1\"", "Id=\"OPEN-2\"")
                .Replace("96 96 144; 144 96 144; 144 144 144; 96 144 144", "24 24 144; 72 24 144; 72 60 144; 24 60 144"));
            using (var host = new LinkHost())
                Assert.Equal(1, RunJob(host, l => { string m = ""; l.UpdateFromRepository(host.Hwnd, rss, repository, ref m); return m; }));
            var edges = Model(rss).Descendants("SlabOpeningEdges").Single().Elements("SlabEdge").ToArray();
            Assert.Equal(4, edges.Length);
            Assert.Equal(new[] { 24.0, 72.0 }, edges.SelectMany(e => new[] { (double)e.Attribute("dStartX"), (double)e.Attribute("dEndX") }).Distinct().OrderBy(x => x).ToArray());
            Assert.Equal(new[] { 24.0, 60.0 }, edges.SelectMany(e => new[] { (double)e.Attribute("dStartY"), (double)e.Attribute("dEndY") }).Distinct().OrderBy(y => y).ToArray());
        }

        // The slab modified first (its material maps) keeps no deck property for the next: a wall turned into a
        // slab without material, modified after it, gets the default deck, not the first slab's former property.
        [Fact]
        public void ASlabModifiedAfterAnotherWithoutMaterialGetsTheDefaultDeck()
        {
            string wall = "<SurfaceMember Id=\"WALL-1\" Use=\"BEARING_WALL\" Thickness=\"8\" Material=\"C4\" PlacementSurface=\"Centroid\"><Boundary><Polyline3D closed=\"true\">0 240 288; 240 240 288; 240 240 144; 0 240 144</Polyline3D></Boundary></SurfaceMember>";
            string repository = Repository(t => t.Replace("</IsmRepository>", wall + "</IsmRepository>"));
            string rss = CreateModel(repository);
            File.WriteAllText(repository, File.ReadAllText(repository).Replace("Use=\"SUSPENDED\" Thickness=\"6\"", "Use=\"SUSPENDED\" Thickness=\"8\"")
                .Replace(wall, "<SurfaceMember Id=\"WALL-1\" Use=\"SUSPENDED\" Thickness=\"8\" PlacementSurface=\"LowerSurface\"><Boundary><Polyline3D closed=\"true\">0 0 288; 240 0 288; 240 240 288; 0 240 288</Polyline3D></Boundary></SurfaceMember>"));
            using (var host = new LinkHost())
                Assert.Equal(1, RunJob(host, l => { string m = ""; l.UpdateFromRepository(host.Hwnd, rss, repository, ref m); return m; }));
            var model = Model(rss);
            var deck = model.Descendants("Deck").Single(d => d.Descendants("Point").All(p => (string)p.Attribute("z") == "288"));
            var prop = model.Descendants().Single(e => e.Name.LocalName.EndsWith("Prop") && (string)e.Attribute("lUID") == (string)deck.Attribute("lPropID"));
            Assert.Equal("NonCompDeckProp Default deck ISM", prop.Name.LocalName + " " + (string)prop.Attribute("strLabel"));
        }

        // A repository that cannot be read ends the job as Exception, and the new model is not kept.
        [Fact]
        public void AnUnreadableRepositoryEndsCreateFromRepositoryWithoutAModel()
        {
            string repository = Repository(t => t.Substring(0, t.Length / 2)), rss = Path.Combine(m_Dir, "New.rss");
            using (var host = new LinkHost())
                Assert.Equal(3, RunJob(host, l => { string m = ""; l.CreateFromRepository(host.Hwnd, rss, repository, ref m); return m; }));
            Assert.False(File.Exists(rss));
        }

        // A window in a wall of the upper story becomes a raw opening measured from the wall's lower left
        // corner: its own width and height, its lower edge above the wall's base.
        [Fact]
        public void WallOpeningsKeepTheirPlaceInTheWall()
        {
            var model = Model(CreateModel(Repository(t => t.Replace("</IsmRepository>",
                "<SurfaceMember Id=\"WALL-1\" Use=\"BEARING_WALL\" Thickness=\"8\" Material=\"C4\" PlacementSurface=\"Centroid\"><Boundary><Polyline3D closed=\"true\">0 240 288; 240 240 288; 240 240 144; 0 240 144</Polyline3D></Boundary></SurfaceMember>" +
                "<SurfaceMemberOpening Id=\"WIN-1\" SurfaceMember=\"WALL-1\"><Boundary><Polyline3D closed=\"true\">60 240 180; 96 240 180; 96 240 228; 60 240 228</Polyline3D></Boundary></SurfaceMemberOpening></IsmRepository>"))));
            var opening = model.Descendants("Wall").Single().Descendants("RawWallOpening").Single();
            Assert.Equal(new[] { "DA_MEMBER_LOC_LOWER_LEFT", "60", "36", "36", "48" }, new[] { "eWallRefCorner", "dHorizontalLoc", "dVerticalLoc", "dOpeningWidth", "dOpeningHeight" }.Select(a => (string)opening.Attribute(a)).ToArray());
        }
    }
}
