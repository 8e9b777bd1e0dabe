/*
 * Loads the structure filter the way the link does, by assembly path and full class name, while
 * reading a small repository, then checks which object ids survive the filter. The same repository
 * text is written to a new temp file for each read, so every test starts from identical input.
 * These tests join the UserOptions collection because the kept ids depend on the ExportRebar
 * registry value, which other tests also change.
 */
using System.IO;
using System.Linq;
using Bentley.Structural.Ism.Api_3_0;
using Microsoft.Win32;
using Xunit;

namespace Tests.IsmRssLinkModelFilter
{
    // Runs alone: one test changes the user option in the registry that the link reads too.
    [CollectionDefinition("UserOptions", DisableParallelization = true)]
    public class UserOptionsCollection { }

    // The filter as the link loads it: by DLL path and class name, applied while a repository is read.
    [Collection("UserOptions")]
    public class IsmStructureFilterTests
    {
        /// <summary>
        /// M1 uses S-USED. S-FEATURE and S-PLAIN are used by nothing and differ only in
        /// IsFeatureMaterial. The two feature additions differ only in Use. R1 references M1 and
        /// exists to test the rebar option.
        /// </summary>
        const string Repository = @"<IsmRepository version='3.0'>
  <CurveMember Id='M1' Material='S-USED' Use='Beam'><Location><LineSegment3D>0 0 0; 120 0 0</LineSegment3D></Location></CurveMember>
  <Steel Id='S-USED' IsFeatureMaterial='true' Name='used feature steel' />
  <Steel Id='S-FEATURE' IsFeatureMaterial='true' Name='unused feature steel' />
  <Steel Id='S-PLAIN' IsFeatureMaterial='false' Name='unused steel' />
  <FeatureAddition Id='F-LOAD' Member='M1' Use='LoadResistingSystemEnum' />
  <FeatureAddition Id='F-STIFFENER' Member='M1' Use='OtherWebStiffener' />
  <CircleTieRebar Id='R1'><Members><Ref>M1</Ref></Members></CircleTieRebar>
</IsmRepository>";

        static string[] KeptIds()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, Repository);
                BackgroundIsmStartup.Startup("Tests");
                // The filter's DLL is located through a type from its own assembly. Only the
                // objects the filter keeps end up in the returned model.
                var model = BackgroundIsmStartup.IsmApi.ReadRepositoryWithoutUi(path,
                    typeof(global::IsmRssLinkModelFilter.IsmStructureFilter).Assembly.Location, "IsmRssLinkModelFilter.IsmStructureFilter", "");
                return model.GetObjects().Select(o => o.Id).ToArray();
            }
            finally
            {
                // The temp file is removed even when the read throws.
                File.Delete(path);
            }
        }

        [Fact]
        public void SteelIsKeptWhenUsedByAMemberOrNotFeatureMaterial()
        {
            var kept = KeptIds();
            Assert.Contains("M1", kept);
            Assert.Contains("S-USED", kept);
            Assert.Contains("S-PLAIN", kept);
            // S-FEATURE is the only steel dropped: it is a feature material that no member uses.
            Assert.DoesNotContain("S-FEATURE", kept);
        }

        [Fact]
        public void OnlyLoadResistingFeatureAdditionsAreKept()
        {
            var kept = KeptIds();
            Assert.Contains("F-LOAD", kept);
            Assert.DoesNotContain("F-STIFFENER", kept);
        }

        // The rebar kinds are registered only while the user option ExportRebar is not 0.
        [Fact]
        public void RebarIsKeptOnlyWithTheRebarExportOption()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Bentley\IsmRssLink\Options"))
            {
                object saved = key.GetValue("ExportRebar");
                try
                {
                    // Each read consults the option again, so the same repository yields different
                    // results within one test.
                    key.SetValue("ExportRebar", 0);
                    Assert.DoesNotContain("R1", KeptIds());
                    key.SetValue("ExportRebar", 1);
                    Assert.Contains("R1", KeptIds());
                }
                finally
                {
                    // The earlier value, or its absence, is restored so that other tests in the
                    // collection see the user's own setting.
                    if (saved == null)
                        key.DeleteValue("ExportRebar", false);
                    else
                        key.SetValue("ExportRebar", saved);
                }
            }
        }
    }
}
