/*
 * Tests Arquitetura3D on a new vdDocument that is set as the global active drawing. The tests
 * cover wall lines, their 3D faces and window models, ceilings, floors, mirroring, erasing and
 * layer textures. The constructor gives each test its own database copy from Bancos.Pasta and
 * points the global drawing folder and furniture-database connection at it. It also adds one
 * window row whose drawing is 'J1' and writes an empty J1-3D.vdf model file. User picks are
 * scripted through Cliques, which the document uses as its ActionUtility, so each point a method
 * asks for is dequeued in order. Methods that raise dialogs run inside a shown Form, with Passos
 * given the steps that answer them and close the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CamadaAcessoDados;
using GenericoAlterar;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;
using static Tests.ComponentesTests;

namespace Tests
{
    /// <summary>Arquitetura3D: walls, openings, ceilings and floors, as the main window calls them.</summary>
    public class ArquiteturaTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with an empty document,
        /// its own Arquitetura3D and its own database folder.
        /// </summary>
        private readonly vdDocument doc = new vdDocument();
        private readonly Arquitetura3D.Arquitetura3D arq = new Arquitetura3D.Arquitetura3D();
        /// <summary>
        /// Drawings folder next to the test's dados folder; the 3D window models are looked up
        /// under its 3D subfolder.
        /// </summary>
        private readonly string desenhos;
        /// <summary>
        /// Filled by Passos while a dialog test runs; those tests assert it is empty afterwards.
        /// </summary>
        private readonly List<string> falhas = new List<string>();

        /// <summary>The user's clicks, in order; null cancels.</summary>
        internal class Cliques : IActionUtility
        {
            /// <summary>
            /// Dequeue on an empty queue throws, so a test must queue at least as many picks as the
            /// code under test asks for. A queued null is handed back as the picked point.
            /// </summary>
            public readonly Queue<gPoint> Pontos = new Queue<gPoint>();
            /// <summary>
            /// Returned as is by getUserSelection; no test here sets it, so it stays null.
            /// </summary>
            public vdSelection Escolha;
            public vdSelection getUserSelection() { return Escolha; }
            public void getUserPoint(out gPoint ponto) { ponto = Pontos.Dequeue(); }
            /// <summary>
            /// The reference point is ignored: this returns the next queued point, exactly like
            /// getUserPoint.
            /// </summary>
            public void getUserRefPoint(gPoint referencia, out gPoint ponto) { ponto = Pontos.Dequeue(); }
        }

        private readonly Cliques cliques = new Cliques();

        public ArquiteturaTests()
        {
            string dados = Bancos.Pasta();
            // dados ends with '\', which is trimmed first so GetDirectoryName yields the temp root
            // rather than dados itself. For example, root\dados\ gives root, then root/desenhos.
            desenhos = Path.GetDirectoryName(dados.TrimEnd('\\')) + "/desenhos";
            Directory.CreateDirectory(desenhos + "/3D");
            VariaveisGlobais.Wcaminho = desenhos + "\\";
            VariaveisGlobais.WbancoMobilias = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dados + "ixtelix.mdb;";
            VariaveisGlobais.DesenhoAtivo = doc;
            doc.ActionUtility = cliques;
            // The only window in the catalog. Converter3dArquitetura finds its model through the
            // drawing 'J1' and takes 0.95 as the insert height.
            new AcessoDados(dados + "ixtelix.mdb").ExecutarSQL("insert into arq_janela_porta(tipo, descricao, desenho, medida_comprimento, medida_altura, Altura_peitoril) values('JANELA', 'Basculante', 'J1', 1.5, 1.2, 0.95)");
            // The file name is the catalog drawing plus "-3D.vdf"; the block inserted in the tests
            // is named J1-3D.
            File.WriteAllText(desenhos + "/3D/J1-3D.vdf", "");
        }

        /// <summary>
        /// Ten-unit horizontal wall line at height y on ZALRINEX_PAREDES. The eight measure
        /// strings, then the reference, then the type become the line's XProperties in that order;
        /// the 5 is not stored among them.
        /// </summary>
        private vdLine Parede(double y, string tipo, string referencia)
        {
            return arq.InserirLinha(doc, new gPoint(0, y), new gPoint(10, y), "ZALRINEX_PAREDES", "2.8", "0.15", "10", "2.1", "0.8", "1.2", "1.5", "0.9", referencia, 5, tipo);
        }

        [Fact]
        public void PontoDeInsercaoEDirecoes()
        {
            foreach (var p in new[] { new gPoint(10, 10), new gPoint(10, 20), new gPoint(0, 0), new gPoint(0, 10), new gPoint(-5, 0), null })
                cliques.Pontos.Enqueue(p);
            // Without the front pick, two clicks are used: (10,10) as the insertion point and
            // (10,20) as the direction. This gives π/2, with 0 as the last field.
            Assert.Equal("10 10 0|" + (Math.PI / 2) + "|0", VariaveisGlobais.BuscarInsercao(doc, 5, false));
            // With the front pick a third click is taken. (-5,0) seen from (0,0) gives π as the
            // last field, so this call uses three of the queued points.
            Assert.Equal("0 0 0|" + (Math.PI / 2) + "|" + Math.PI, VariaveisGlobais.BuscarInsercao(doc, 5, true));
            // PontoInsercao keeps the insertion point of the last call that completed.
            Assert.Equal("0 0 0", VariaveisGlobais.PontoInsercao.ToString());
            // The queued null ends the pick and the call returns "N".
            Assert.Equal("N", VariaveisGlobais.BuscarInsercao(doc, 5, true));
            // A front picked opposite the length gives -90°, whichever way the length points.
            foreach (var direcao in new[] { new gPoint(10, 0), new gPoint(0, 10), new gPoint(-10, 0), new gPoint(0, -10) })
            {
                // For direction (10,0) the front click is (-10,0), and for (0,10) it is (0,-10);
                // each time three points are queued and used.
                foreach (var p in new[] { new gPoint(0, 0), direcao, new gPoint(-direcao.x, -direcao.y) })
                    cliques.Pontos.Enqueue(p);
                Assert.EndsWith("|" + (-Math.PI / 2), VariaveisGlobais.BuscarInsercao(doc, 5, true));
            }
        }

        [Fact]
        public void LinhaDeParedeGuardaAsMedidas()
        {
            vdLine linha = Parede(0, "JANELA", "Basculante");
            Assert.Equal("ZALRINEX_PAREDES", linha.Layer.Name);
            Assert.Same(doc.Layers.FindName("ZALRINEX_PAREDES"), linha.Layer);
            // Wall lines get pen color index 4.
            Assert.Equal(4, linha.PenColor.ColorIndex);
            // The reference comes before the type here, although the type is the last argument of
            // InserirLinha.
            Assert.Equal(new object[] { "2.8", "0.15", "10", "2.1", "0.8", "1.2", "1.5", "0.9", "Basculante", "JANELA" }, linha.XProperties.Select(p => p.PropValue));
        }

        [Fact]
        public void ParedeEmTresDimensoesComJanelaDoCatalogo()
        {
            vdLine parede = Parede(0, "JANELA", "Basculante");
            Parede(0.15, "", " ");
            DataView janelas = arq.Retorna_Registro_arq_janela().Tables[0].DefaultView;
            DataView portas = arq.Retorna_Registro_arq_porta().Tables[0].DefaultView;
            arq.Converter3dArquitetura(parede, janelas, portas);

            // Everything the conversion generates goes on layer mobil_3d; entities without a layer
            // are skipped.
            var gerados = doc.ActiveLayOut.Entities.Where(f => f.Layer != null && f.Layer.Name == "mobil_3d").ToList();
            var faces = gerados.OfType<vd3DFace>().ToList();
            // One face runs from 2.1 up to 2.8 and the other from 0 up to 0.9, leaving the opening
            // between them.
            Assert.Equal(new[] { 2.1, 0.0 }, faces.Select(f => f.VertexList[0].z));
            Assert.Equal(new[] { 2.8, 0.9 }, faces.Select(f => f.VertexList[2].z));
            Assert.Equal(2, gerados.OfType<vdPolyface>().Count());
            vdInsert modelo = gerados.OfType<vdInsert>().Single();
            Assert.Equal("J1-3D", modelo.Block.Name);
            // The model sits at 0.95, the Altura_peitoril of the catalog row.
            Assert.Equal(0.95, modelo.InsertionPoint.z);

            // 'Inexistente' is not in the catalog, so no second model is inserted.
            arq.Converter3dArquitetura(Parede(5, "JANELA", "Inexistente"), janelas, portas);
            Assert.Single(doc.ActiveLayOut.Entities.OfType<vdInsert>());
            int antes = doc.ActiveLayOut.Entities.Count;
            arq.Converter3dArquitetura(arq.InserirLinha(doc, new gPoint(0, 9), new gPoint(1, 9), "ZALRINEX_PAREDES", "2.8", " ", "1", "", "", "", "", "", " ", 5, ""), janelas, portas);
            // A line with a blank type and blank measures yields exactly one new entity.
            Assert.Equal(antes + 1, doc.ActiveLayOut.Entities.Count);
        }

        [Fact]
        public void JanelaJuntoAUmCantoInsereUmModelo()
        {
            // Both lines of the window wall carry the window; a slanted side wall meets them at the corner.
            vdLine externa = Parede(0, "JANELA", "Basculante"), interna = Parede(0.15, "JANELA", "Basculante");
            // The slanted wall starts at (0,0), the corner where it meets the window wall at y=0.
            arq.InserirLinha(doc, new gPoint(0, 0), new gPoint(-5, 10), "ZALRINEX_PAREDES", "2.8", "0.15", "10", "", "", "", "", "", " ", 5, "");
            DataView janelas = arq.Retorna_Registro_arq_janela().Tables[0].DefaultView;
            DataView portas = arq.Retorna_Registro_arq_porta().Tables[0].DefaultView;
            arq.Converter3dArquitetura(externa, janelas, portas);
            arq.Converter3dArquitetura(interna, janelas, portas);
            // Converting both lines of the window wall still gives one model, not one per line.
            Assert.Single(doc.ActiveLayOut.Entities.OfType<vdInsert>());
        }

        [Fact]
        public void TetoEPisoPorQuatroPontos()
        {
            // A 4 by 3 rectangle, picked corner by corner.
            foreach (var p in new[] { new gPoint(0, 0), new gPoint(4, 0), new gPoint(4, 3), new gPoint(0, 3) })
                cliques.Pontos.Enqueue(p);
            arq.TetoPisoArquitetura("TETO", "2.8");
            vd3DFace teto = doc.ActiveLayOut.Entities.OfType<vd3DFace>().Single();
            Assert.Equal("ZALRINEX_TETOS", teto.Layer.Name);
            Assert.All(teto.VertexList, v => Assert.Equal(2.8, v.z));
            // Vertices keep the order in which the points were picked.
            Assert.Equal(new[] { 0.0, 4, 4, 0 }, teto.VertexList.Select(v => v.x));

            cliques.Pontos.Enqueue(new gPoint(0, 0));
            cliques.Pontos.Enqueue(new gPoint(1, 0));
            // The null ends the floor after two picks, so nothing is added and only the ceiling
            // remains.
            cliques.Pontos.Enqueue(null);
            arq.TetoPisoArquitetura("PISO", "2.8");
            Assert.Single(doc.ActiveLayOut.Entities);
        }

        [Fact]
        public void EspelharOModeloEscolhido()
        {
            vdLine parede = Parede(0, "JANELA", "Basculante");
            Parede(0.15, "", " ");
            arq.Converter3dArquitetura(parede, arq.Retorna_Registro_arq_janela().Tables[0].DefaultView, arq.Retorna_Registro_arq_porta().Tables[0].DefaultView);
            vdInsert modelo = doc.ActiveLayOut.Entities.OfType<vdInsert>().Single();
            // Kept so the sign change after mirroring can be checked.
            double escalaX = modelo.Xscale;
            using (var janela = new Form())
            {
                Passos(falhas,
                    () => TelasOrcamentoTests.Responder(DialogResult.Yes),
                    () => TelasOrcamentoTests.Responder(DialogResult.No),
                    () => janela.Close());
                // BeginInvoke delays espelharPorJan until the modal loop is running, so its
                // dialogs can be answered on the UI thread.
                janela.Shown += (o, e) => janela.BeginInvoke((Action)(() => arq.espelharPorJan(modelo, "1.5", "0.15", "0")));
                janela.ShowDialog();
            }
            Assert.Empty(falhas);
            Assert.Equal(1.5, modelo.InsertionPoint.x, 6);
            // Mirrored across the wall's axis: turned over, facing the same way.
            Assert.Equal(-escalaX, modelo.Xscale);
            Assert.Equal(0, Math.Sin(modelo.Rotation), 6);
            Assert.Equal(1, Math.Cos(modelo.Rotation), 6);
            // Mirroring moves the model only; the wall line stays where it was.
            Assert.Equal(0, parede.StartPoint.x);
        }

        [Fact]
        public void ApagarO3DMantemAsParedes()
        {
            vdLine parede = Parede(0, "JANELA", "Basculante");
            Parede(0.15, "", " ");
            arq.Converter3dArquitetura(parede, arq.Retorna_Registro_arq_janela().Tables[0].DefaultView, arq.Retorna_Registro_arq_porta().Tables[0].DefaultView);
            using (var janela = new Form())
            {
                // No, then a pick cancelled in the drawing, erases nothing; Yes erases the 3D.
                Passos(falhas, () => TelasOrcamentoTests.Responder(DialogResult.No), () => TelasOrcamentoTests.Responder(DialogResult.Yes), () => janela.Close());
                // Two calls in a row, each using one of the answers queued for Passos above, in
                // order.
                janela.Shown += (o, e) => janela.BeginInvoke((Action)(() => { arq.Apagar3dArq(); arq.Apagar3dArq(); }));
                janela.ShowDialog();
            }
            Assert.Empty(falhas);
            // Only the two wall lines remain, so the generated 3D entities were erased and the
            // walls were not.
            Assert.Equal(2, doc.ActiveLayOut.Entities.Count);
            Assert.All(doc.ActiveLayOut.Entities, f => Assert.Equal("ZALRINEX_PAREDES", f.Layer.Name));
        }

        [Fact]
        public void TexturaNaCamada()
        {
            Parede(0, "", " ");
            // The layer's material image must end up holding exactly these three bytes.
            File.WriteAllBytes(desenhos + "/exemplo.jpg", new byte[] { 1, 2, 3 });
            arq.InserirMaterial("ZALRINEX_PAREDES");
            vdColor cor = doc.Layers.FindName("ZALRINEX_PAREDES").PenColor;
            Assert.Equal(new byte[] { 1, 2, 3 }, cor.MaterialImage.Bytes.Bytes);
            // The material matrix maps (1,1) to x = 1500.
            Assert.Equal(1500, cor.MaterialMatrix.Transform(new gPoint(1, 1)).x);
        }

        [Fact]
        public void CatalogosEPontoMaisProximo()
        {
            // The row inserted by the constructor.
            Assert.Equal("Basculante", arq.Retorna_Registro_arq_janela().Tables[0].Rows[0]["descricao"]);
            Assert.Empty(arq.Retorna_Registro_arq_porta().Tables[0].Rows);
            Assert.NotNull(arq.RetornaRegistroFormatos().Tables[0]);
            Assert.NotNull(arq.Retorna_Registro_gond_perfil().Tables[0]);
            Assert.NotNull(arq.Retorna_Registro_corte_parametro2("X").Tables[0]);
            // Fields are joined with '|'; columns left unset in the inserted row come out empty
            // between separators.
            Assert.Equal("JANELA|Basculante|J1|1.5||1.2||0.95", arq.RetornaDadosTab("JANELA", arq.Retorna_Registro_arq_janela().Tables[0].DefaultView, null, "Basculante"));
            // (8,8) is √2 away from (9,9), against √162 for (0,0) and √202 for (20,0).
            gPoint perto = arq.RetornaPontoMaisProximo(new gPoint(9, 9), new gPoints { new gPoint(0, 0), new gPoint(8, 8), new gPoint(20, 0) });
            Assert.Equal(8, perto.x);
        }
    }
}
