/*
 * Runs Helper.HandleArguments on two command lines and checks the CtgEditorConfig it returns. Each
 * array starts with the path of the assembly that defines Helper, standing where the program's own
 * path would be. The first test passes that path alone, and the second adds every option.
 */
using System.IO;
using CtgEditor.Misc;
using Xunit;

namespace CtgEditor.Tests
{
    /// <summary>
    /// Helper.HandleArguments as App's start calls it with the command line.
    /// </summary>
    public class HandleArgumentsTests
    {
        /// <summary>
        /// The folder of this path is the RootPath that the standalone test expects.
        /// </summary>
        private static readonly string ExePath = typeof(Helper).Assembly.Location;

        [Fact]
        public void StandaloneStartUsesTheEmbeddedPresetsAndTheExeFolder()
        {
            var config = Helper.HandleArguments(new[] { ExePath });

            Assert.False(config.IsSimdesigner);
            Assert.False(config.UseToolwindow);
            Assert.Equal(Path.GetDirectoryName(ExePath), config.RootPath);
            // With no options, the server patterns come back as a complete XML document that
            // includes a pattern with the name "Late decelerations".
            Assert.StartsWith("<?xml", config.ServerPatterns);
            Assert.Contains("Name=\"Late decelerations\"", config.ServerPatterns);
        }

        [Fact]
        public void DesignerLaunchPutsEachOptionInItsField()
        {
            // Each value follows its option letters with no space between them, so
            // "-ic:/lib/local.xml" gives LocalPresetFile "c:/lib/local.xml". The "-heightabc"
            // after "-height300" has no number, and it leaves Height at 300.
            var config = Helper.HandleArguments(new[]
            {
                ExePath, "-ic:/lib/local.xml", "-oc:/sim/simulation.xml", "-tmpc:/sim/temp.xml", "-basc:/sim/baseline.txt",
                "-md", "-height300", "-heightabc", "-width800", "-top40", "-left50"
            });

            Assert.True(config.IsSimdesigner);
            Assert.True(config.UseToolwindow);
            Assert.True(config.ShowManagePresetsDirect);
            Assert.Equal("c:/lib/local.xml", config.LocalPresetFile);
            Assert.Equal("c:/sim/simulation.xml", config.SimulationPresetFile);
            Assert.Equal("c:/sim/temp.xml", config.TempFile);
            Assert.Equal("c:/sim/baseline.txt", config.TempBaselineFile);
            Assert.Equal(300, config.Height);
            Assert.Equal(800, config.Width);
            Assert.Equal(40, config.Top);
            Assert.Equal(50, config.Left);
        }
    }
}
