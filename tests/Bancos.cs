using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Copies the databases the build made from the schema files into a folder of the test's own.</summary>
    public static class Bancos
    {
        /// <summary>A new folder holding dados/ with every database; returns the dados folder with a trailing '\'.</summary>
        public static string Pasta()
        {
            string raiz = Path.Combine(Path.GetTempPath(), "arq3d-" + Guid.NewGuid().ToString("N"));
            string dados = Path.Combine(raiz, "dados");
            Directory.CreateDirectory(dados);
            foreach (string banco in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bancos"), "*.mdb"))
                File.Copy(banco, Path.Combine(dados, Path.GetFileName(banco)));
            return dados + "\\";
        }
    }
}
