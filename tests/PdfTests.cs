/*
 * Draws a line, a polyline and a text into a new drawing and exports the active layout to PDF. It
 * then checks the file with the poppler command-line tools: the text must be extractable, and the
 * rasterized page must be dark where the geometry falls and white elsewhere.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GenericoAlterar;
using RenderFormats;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;
using Xunit;

namespace Tests
{
    /// <summary>RenderFormats: the drawing exported to PDF as the File menu exports it.</summary>
    public class PdfTests
    {
        private static string Executar(string programa, string argumentos)
        {
            var processo = Process.Start(new ProcessStartInfo(programa, argumentos) { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is read to the end before WaitForExit, so a child that writes more than the
            // pipe buffer holds cannot block waiting for a reader.
            string saida = processo.StandardOutput.ReadToEnd();
            processo.WaitForExit();
            Assert.Equal(0, processo.ExitCode);
            return saida;
        }

        [Fact]
        public void ExportarDesenhoEmPdf()
        {
            var doc = new vdDocument();
            VariaveisGlobais.IniciarCad(doc);
            VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(400, 0), "paredes", null);
            VariaveisGlobais.InserirPolilinha(doc, new gPoints { new gPoint(0, 0), new gPoint(0, 200), new gPoint(400, 200) }, "paredes", null);
            VariaveisGlobais.InserirTexto(doc, "Caixa 1", new gPoint(150, 100), "textos", 0, 20, null, VdConstHorJust.VdTextHorLeft, VdConstVerJust.VdTextVerBottom);
            // A fresh file name per run keeps repeated runs apart.
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");

            Assert.True(new PdfRender().Exportar(doc.ActiveLayOut, pdf));

            Assert.Contains("Caixa 1", Executar("pdftotext", pdf + " -"));
            // The page (842 x 595 points) fits the 400 x 200 drawing with a 20 point margin: 2.005 points a unit, y down.
            Executar("pdftoppm", "-r 72 -gray " + pdf + " " + pdf);
            byte[] pgm = File.ReadAllBytes(pdf + "-1.pgm");
            // At -r 72 one pixel is one point, giving 842 x 595 grey bytes. The PGM header varies
            // in length, so the raster start is counted back from the end: length minus 842 * 595,
            // then y rows of 842 bytes and x columns.
            Func<int, int, byte> ponto = (x, y) => pgm[pgm.Length - 842 * 595 + y * 842 + x];
            // Drawing y = 0 lands at row 20 + 200 * 2.005 = 421. Five rows around it allow for
            // rounding, and a value under 200 counts as dark.
            Assert.True(Enumerable.Range(419, 5).Any(y => ponto(400, y) < 200), "the line at y = 0");
            Assert.True(Enumerable.Range(18, 5).Any(x => ponto(x, 300) < 200), "the polyline at x = 0");
            // Pixel (700, 300) is near drawing point (339, 60), inside the outline and away from
            // the text, so it must be pure white.
            Assert.Equal(255, ponto(700, 300));
        }
    }
}
