#region Using Statements
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
#endregion

namespace ParadigmCommon
{
    /// <summary>
    /// Brings source files into its output folder, where the ContentManager loads them as assets:
    /// a PNG stays a PNG, every other file (XML, sprite font, effect) is read as XML.
    /// </summary>
    public class ContentBuilder
    {
        private List<string> references;
        private string outputDirectory;
        private int assetCount = 0;

        public string OutputDirectory
        {
            get { return outputDirectory; }
        }

        public ContentBuilder(List<string> references)
        {
            this.references = references;
            // Each process gets its own folder, so several running editors do not share files. The
            // folder is reused if it already exists.
            outputDirectory = Path.Combine(Path.GetTempPath(), "ParadigmContent", Process.GetCurrentProcess().Id.ToString());
            Directory.CreateDirectory(outputDirectory);
        }

        /// <summary>
        /// Copies the file into the output folder and returns its new asset name.
        /// </summary>
        public string Build(string file)
        {
            // The counter keeps names unique within this builder. Building "grass.png" twice gives
            // "grass_0" and then "grass_1".
            string assetName = Path.GetFileNameWithoutExtension(file) + "_" + assetCount++;
            string extension = Path.GetExtension(file).ToLower() == ".png" ? ".png" : ".xml";
            // A file of the same name left in the folder is overwritten.
            File.Copy(file, Path.Combine(outputDirectory, assetName + extension), true);
            return assetName;
        }
    }
}
