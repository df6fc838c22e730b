/*
 * Runs the MapPatcher console program in-process on the Maps folder beside the test assembly, then
 * checks its console report and the patched file. RunPatcher invokes the program's Main by
 * reflection with the console output captured. Before that single run, the test fills the folder
 * with three maps: one up to date, one with its lighting lines stripped, and one that cannot be
 * read.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
using ParadigmCommon;
using ParadigmEngine.TileEngine;
using Xunit;

namespace Paradigm.Tests
{
    public class MapPatcherTests
    {
        static string RunPatcher()
        {
            // Main is non-public and static, so it is reached by reflection and invoked with no
            // target and an empty argument array.
            MethodInfo main = Assembly.Load("MapPatcher").GetType("MapPatcher.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            StringWriter output = new StringWriter();
            TextWriter oldOut = Console.Out;
            Console.SetOut(output);
            // Input is an empty reader, so any read from the console finds no input instead of
            // waiting.
            Console.SetIn(new StringReader(""));
            try
            {
                main.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                // Output is restored in finally, so a Main that fails, surfacing as an exception
                // from Invoke, leaves later console output intact.
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        [Fact]
        public void PatchesOldMapsInMapsFolderAndSkipsUpToDateOnes()
        {
            string maps = FileHelper.GetAssemblyDirectory() + "//Maps//";
            foreach (string file in Directory.GetFiles(maps))
                File.Delete(file);

            string current = maps + "current.xml";
            string old = maps + "old.xml";
            EngineTests.WriteMap(EngineTests.SampleMap(), current);
            string[] lines = File.ReadAllLines(current);
            // Dropping every line that names a lighting field turns a copy of the current map into
            // one the patcher must treat as old.
            File.WriteAllLines(old, Array.FindAll(lines, line => !line.Contains("Light") && !line.Contains("AmbientColor")
                && !line.Contains("AmbientBrightness") && !line.Contains("Boost")));
            string broken = maps + "broken.xml";
            File.WriteAllText(broken, "<XnaContent />");
            File.WriteAllText(broken + ".bak", "");

            string output = RunPatcher();

            Assert.Contains("Patching " + current + Environment.NewLine + "File already up to date", output);
            Assert.Contains("Patching " + old + Environment.NewLine + "File Patched", output);
            Assert.Contains("Patching " + broken + Environment.NewLine + "Error occured while patching.", output);
            Assert.True(File.Exists(old + ".bak"));
            using (XmlReader reader = XmlReader.Create(old))
            {
                Map map = IntermediateSerializer.Deserialize<Map>(reader, null);
                Assert.Equal(3f, map.LightParams.Boost);
                Assert.Empty(map.LightList);
                Assert.Equal(3, map.Width);
            }
        }
    }
}
