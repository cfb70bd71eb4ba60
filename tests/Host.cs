using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Tekla.Structures.Model;
using Xunit;

// The open model, the model folder and standard input are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dynamic_Joist.Tests
{
    /// <summary>
    /// Runs the plug-in through the example, as the host does, in a new model folder that holds
    /// the given files, and reads what it left in the open model.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// Picks (0 0 0) and (span 0 0). Files come as pairs of name and text, the name relative
        /// to the model folder.
        /// </summary>
        public static void Run(double span, string[] attributes, params string[] files)
        {
            string folder = Path.Combine(Path.GetTempPath(), "Dynamic_Joist.Tests");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(Path.Combine(folder, "PRIBEVEX"));
            for (int i = 0; i < files.Length; i += 2)
            {
                File.WriteAllText(Path.Combine(folder, files[i]), files[i + 1]);
            }
            Directory.SetCurrentDirectory(folder);

            Model.Objects.Clear();
            Console.SetIn(new StringReader("0 0 0\n" + span.ToString(CultureInfo.InvariantCulture) + " 0 0\n"));
            Console.SetOut(TextWriter.Null);
            Assert.Equal(0, Example.Program.Main(attributes));
        }

        public static List<Part> Parts(string name)
        {
            return Model.Objects.OfType<Part>().Where(part => part.Name == name).ToList();
        }

        public static Part Part(string name)
        {
            return Parts(name).Single();
        }
    }
}
