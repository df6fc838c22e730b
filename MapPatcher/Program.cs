/*
 * Scans the Maps folder beside the executable and rewrites each .xml map that lacks a LightParams
 * element, inserting a default lighting block after every line that closes a Height element. Main
 * prints the status string that Patch returns for each file.
 */
using System;
using System.IO;
using System.Text;
using ParadigmCommon;

namespace MapPatcher
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Patching all maps in current directory...");
            var path = FileHelper.GetAssemblyDirectory() + "//Maps//";
            var files = Directory.GetFiles(path);

            foreach (string file in files)
            {
                // The extension check ignores case, so .XML files are patched too.
                if (Path.GetExtension(file).ToLower() == ".xml")
                {
                    Console.WriteLine("Patching " + file);
                    Console.WriteLine(Patch(file));
                }
            }
            Console.WriteLine("Done!");

            Console.ReadLine();
        }

        static string Patch(string fileName)
        {
            bool upToDate = false;
            var newFile = new StringBuilder();
            string result;

            try
            {
                var lines = File.ReadAllLines(fileName);
                foreach (string line in lines)
                {
                    // Each line is copied before the checks, so the marker line stays in the
                    // output, and every line ends in CRLF.
                    newFile.Append(line + "\r\n");
                    if (line.Contains("<LightParams>"))
                    {
                        upToDate = true;
                        // Stopping early is harmless, because an up-to-date file is never
                        // rewritten and the partial buffer is dropped.
                        break;
                    }

                    // Every line containing </Height> gets its own default block.
                    if (line.Contains("</Height>"))
                    {
                        newFile.Append("    <LightParams>\r\n");
                        newFile.Append("      <AmbientColor>1 1 1 1</AmbientColor>\r\n");
                        newFile.Append("      <AmbientBrightness>1</AmbientBrightness>\r\n");
                        newFile.Append("      <Boost>3</Boost>\r\n");
                        newFile.Append("    </LightParams>\r\n");
                        newFile.Append("    <LightList />\r\n");
                    }
                }

                if (!upToDate)
                {
                    // The backup is made before writing. File.Copy throws if the .bak file already
                    // exists, so the map is then left unchanged and the error message is returned.
                    File.Copy(fileName, fileName + ".bak");
                    File.WriteAllText(fileName, newFile.ToString(), Encoding.UTF8);
                    result = "File Patched";
                }
                else
                {
                    result = "File already up to date";
                }
            }
            catch (Exception)
            {
                result = "Error occured while patching.";
            }
            
            return result;
        }
    }
}
