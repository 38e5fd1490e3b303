/*
 * Exercises the GenericoAlterar helpers in VariaveisGlobais against a VectorDraw document that
 * each test builds from scratch. Each check looks at the effect on the document: inserted blocks,
 * figures, extended data, finish strings, layer materials and budget rows. Tests that need the
 * main window switch the current directory to the data folder's parent while the window lives, and
 * restore it in finally. Dialogs and message boxes are answered by steps handed to
 * ComponentesTests.Passos before the call that opens them, and the step failures collected in a
 * list are checked afterwards. The last tests use the real screen: they paint the canvas to a
 * bitmap, move the pointer with xdotool and find a started process through /proc.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLLControleUsuarioAplicacao;
using GenericoAlterar;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace Tests
{
    /// <summary>GenericoAlterar: the CAD helpers on a document set as the program sets it.</summary>
    public class DesenhoTests
    {
        /// <summary>
        /// A new document for each test, since xUnit builds a new instance of the class for every
        /// test; the constructor makes it the global active drawing.
        /// </summary>
        private readonly vdDocument doc = new vdDocument();

        public DesenhoTests()
        {
            // VariaveisGlobais.DesenhoAtivo is static, so helpers that read it instead of taking a
            // document act on this test's drawing.
            VariaveisGlobais.DesenhoAtivo = doc;
            VariaveisGlobais.IniciarCad(doc);
        }

        [Fact]
        public void InserirDesenhoComoBloco()
        {
            // A folder named by a GUID keeps runs apart; the empty balcao.vdf only has to exist
            // under that name.
            string pasta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            File.WriteAllText(Path.Combine(pasta, "balcao.vdf"), "");
            var cor = new vdColor { ColorIndex = 3 };
            // The path is passed without its extension, and the block takes the bare file name,
            // balcao.
            vdInsert insert = VariaveisGlobais.InserirDesenho(pasta + "\\balcao", doc, new gPoint(100, 50), false, false, true, 1.5, false, "mobil_3d", cor, 2, 3, 1);
            Assert.Equal("balcao", insert.Block.Name);
            Assert.Equal(100, insert.InsertionPoint.x);
            Assert.Equal(1.5, insert.Rotation);
            // The x scale comes back as -2 from the 2 passed, so the flags given negate the x
            // axis, while rotation 1.5 and the layer name pass through unchanged.
            Assert.Equal(-2, insert.Xscale);
            Assert.Equal("mobil_3d", insert.Layer.Name);
            // Same, not Equal: the insert keeps the very vdColor instance it was given.
            Assert.Same(cor, insert.PenColor);
            Assert.Contains(insert, doc.ActiveLayOut.Entities);
        }

        [Fact]
        public void TrocarFormatoDaFolha()
        {
            // The drawings folder and the legend block as the start sets them from App.config.
            string raiz = Path.GetDirectoryName(Bancos.Pasta().TrimEnd('\\'));
            // The files are written empty because only the names A3, A1 and legenda are looked up
            // under the drawings folder.
            Directory.CreateDirectory(Path.Combine(raiz, "desenhos"));
            foreach (string bloco in new[] { "A3", "A1", "legenda" })
                File.WriteAllText(Path.Combine(raiz, "desenhos", bloco + ".vdf"), "");
            string anterior = Environment.CurrentDirectory;
            // The main window resolves the drawings folder relative to the current directory, so
            // the directory is switched here and restored in finally even when an assertion fails.
            Environment.CurrentDirectory = raiz;
            try
            {
                // Creating the window sets up the globals, so DesenhoAtivo is read inside this
                // block.
                using (new Arquitetura3d.frmArquitetura3D())
                {
                    vdDocument desenho = VariaveisGlobais.DesenhoAtivo;
                    vdInsert folha = VariaveisGlobais.InserirDesenho(VariaveisGlobais.Wcaminho + "A3", desenho, new gPoint(0, 0), false, false, false, 0, false, "formato", new vdColor(), 1, 1, 1);
                    vdInsert legenda = VariaveisGlobais.InserirDesenho(VariaveisGlobais.Wcaminho + "legenda", desenho, new gPoint(300, 0), false, false, false, 0, false, "zalrinex_legenda", new vdColor(), 1, 1, 1);
                    var falhas = new System.Collections.Generic.List<string>();
                    // The step runs while TrocarFormato shows its dialog: it throws AindaNao until
                    // a form titled Troca de Formato is open, expects the box to show 3 for the A3
                    // sheet, types 1 and clicks OK.
                    ComponentesTests.Passos(falhas, () =>
                    {
                        Form caixa = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == "Troca de Formato");
                        if (caixa == null) throw new ComponentesTests.AindaNao();
                        Assert.Equal("3", caixa.Controls.OfType<TextBox>().Single().Text);
                        caixa.Controls.OfType<TextBox>().Single().Text = "1";
                        caixa.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    });
                    VariaveisGlobais.TrocarFormato(folha, null);
                    Assert.Empty(falhas);
                    // The old sheet may stay in the collection flagged Deleted, so only the live
                    // insert on layer formato is taken; its block must now be A1.
                    Assert.Equal("A1", desenho.ActiveLayOut.Entities.OfType<vdInsert>().Single(i => !i.Deleted && i.Layer.Name == "formato").Block.Name);
                    // The legend moves only along x, to 300 + 841 - 420 = 721, a shift of 421,
                    // while y stays 0.
                    Assert.Equal(300 + 841 - 420, legenda.InsertionPoint.x);
                    Assert.Equal(0, legenda.InsertionPoint.y);
                }
            }
            finally
            {
                Environment.CurrentDirectory = anterior;
            }
        }

        [Fact]
        public void TrocarNumerosDosItens()
        {
            // Three inserts share layer gondolas, and each gets the XProperties G1, a number and
            // x, so the number sits at index 1: 5, 5 and 7.
            vdInsert[] itens = Enumerable.Range(0, 3).Select(i => new vdInsert { Layer = doc.Layers.Add("gondolas") }).ToArray();
            foreach (vdInsert item in itens)
            {
                doc.ActiveLayOut.Entities.AddItem(item);
                foreach (string valor in new[] { "G1", item == itens[2] ? "7" : "5", "x" })
                    item.XProperties.Add("zalrinex").PropValue = valor;
            }
            // Item 1 loses all its properties, so TrocarNumeros has to step over a module with
            // nothing at index 1.
            itens[1].XProperties.RemoveAll();
            // The return counts the modules changed. After item 1 is cleared only item 0 holds 5,
            // and item 2 holds 7, giving 1.
            Assert.Equal(1, VariaveisGlobais.TrocarNumeros("gondolas", "5", "9", 1, 2));
            // Item 2 keeps 7, so only exact matches of the old value are replaced.
            Assert.Equal(new object[] { "9", "7" }, new[] { itens[0], itens[2] }.Select(i => i.XProperties[1].PropValue));
        }

        [Fact]
        public void DireitosDosModulosPeloCliente()
        {
            // The results depend on the module name and the code string: 1010-0001 allows ARM,
            // 1080-0000 allows PARC, TUB and GOND but not ARM, and 1095-0000 refuses GOND.
            Assert.True(VariaveisGlobais.TratarDireitosModulos("ARM", "1010-0001"));
            Assert.Equal(new[] { true, true, true, false }, new[] { "PARC", "TUB", "GOND", "ARM" }.Select(m => VariaveisGlobais.TratarDireitosModulos(m, "1080-0000")));
            Assert.False(VariaveisGlobais.TratarDireitosModulos("GOND", "1095-0000"));
            // VerificarPermissao matches whole entries between bars: TU is refused even though it
            // is the start of TUB.
            VariaveisGlobais.permissoes = "|GOND|TUB|";
            Assert.Equal(new[] { true, false, true }, new[] { "TUB", "TU", "GOND" }.Select(VariaveisGlobais.VerificarPermissao));
        }

        [Fact]
        public void PainelComAbertura()
        {
            // BlocoFurado returns null yet adds one insert. Its block name joins 300, the distance
            // between the two points, with the six numbers passed, in the same order.
            Assert.Null(VariaveisGlobais.BlocoFurado(doc, new gPoint(0, 0), new gPoint(0, 300), 250, 15, 50, 90, 120, 100));
            vdInsert painel = doc.ActiveLayOut.Entities.OfType<vdInsert>().Single();
            Assert.Equal("wbcbl_300_250_15_50_90_120_100", painel.Block.Name);
            // The points run from (0,0) to (0,300), straight up the y axis, so the rotation is
            // π/2, compared to 9 decimals.
            Assert.Equal(Math.PI / 2, painel.Rotation, 9);
            // The block holds only 3D faces, 16 of them; Cast would throw on any other figure
            // type.
            Assert.Equal(16, painel.Block.Entities.Cast<vd3DFace>().Count());
            Assert.Contains(painel.Block.Entities.Cast<vd3DFace>(), f => f.VertexList.Any(p => p.x == 150 && p.z == 210));
        }

        [Fact]
        public void ApagarBlocosSobrepostosEO3D()
        {
            doc.Blocks.AddItem(new vdBlock { Name = "caixa" });
            // Two inserts of block caixa at x 0 overlap exactly, and the third at x 10 does not.
            vdInsert[] blocos = new[] { 0, 0, 10 }.Select(x => new vdInsert { Block = doc.Blocks.FindName("caixa"), InsertionPoint = new gPoint(x, 0) }).ToArray();
            foreach (vdInsert bloco in blocos)
                doc.ActiveLayOut.Entities.AddItem(bloco);
            var falhas = new System.Collections.Generic.List<string>();
            string aviso = null;
            // The message box that LocalizarBlocosSobrepostos shows is answered with OK, and its
            // text is kept in aviso.
            ComponentesTests.Passos(falhas, () => aviso = TelasOrcamentoTests.Responder(DialogResult.OK));
            VariaveisGlobais.LocalizarBlocosSobrepostos();
            Assert.Empty(falhas);
            Assert.Contains("Localizado[s] 1 blocos sobrepostos de um total de 3", aviso);
            // Of the pair at x 0 the first is kept and the second leaves the entities, so the
            // order is blocos[0], blocos[2].
            Assert.Equal(new[] { blocos[0], blocos[2] }, doc.ActiveLayOut.Entities.OfType<vdInsert>());

            vdLine parede = VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(5, 0), "paredes", null);
            VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(5, 0), "mobil_3d", null);
            // Apagar3d works on the global active drawing: the line on mobil_3d goes and the one
            // on paredes stays. The check filters on Deleted, so it holds whether figures are
            // removed or only flagged.
            new VariaveisGlobais().Apagar3d();
            Assert.Equal(new vdFigure[] { blocos[0], blocos[2], parede }, doc.ActiveLayOut.Entities.Where(f => !f.Deleted));
        }

        [Fact]
        public void GradeParaOExcel()
        {
            // AllowUserToAddRows false keeps the grid at exactly the two rows added, with no empty
            // new row at the end.
            var grade = new DataGridView { ColumnCount = 3, AllowUserToAddRows = false };
            grade.Rows.Add("x", "P100", "Prateleira");
            grade.Rows.Add("y", "P200", "Montante");
            doc.FileName = Path.Combine(Path.GetTempPath(), "loja.vdf");
            // Grid column 0 is not exported. Row 0 lands on sheet row 1 with P100 in column 2 and
            // Prateleira in column 3, column 1 stays empty, and Excel is left visible.
            new VariaveisGlobais().GerarDataGridViewExcell(grade, "itens", 1);
            // The sheet is the active one of the only workbook of the last application listed in
            // ApplicationClass.Abertas.
            var excel = Microsoft.Office.Interop.Excel.ApplicationClass.Abertas.Last();
            var folha = (Microsoft.Office.Interop.Excel.Worksheet)excel.Workbooks.Single().ActiveSheet;
            Assert.True(excel.Visible);
            Assert.Equal(new object[] { null, "P100", "Prateleira", "Montante" }, new[] { folha.Cells[1, 1], folha.Cells[1, 2], folha.Cells[1, 3], folha.Cells[2, 3] });
        }

        [Fact]
        public void CoresDosAcabamentos()
        {
            // Groups are split at | and their fields at ¨, and the first field names the group.
            string acabamentos = "LAT¨PR¨3|TAMPO¨BR";
            // Without the flag the second field is returned, and a group absent from the string,
            // BASE, gives PAD.
            Assert.Equal(new[] { "PR", "BR", "PAD" }, new[] { "LAT", "TAMPO", "BASE" }.Select(g => VariaveisGlobais.RetornarCorAcabamento(acabamentos, g)));
            // With the flag everything after the group name comes back, PR¨3. TAMPO has no third
            // field and yields PAD.
            Assert.Equal(new[] { "PR¨3", "PAD" }, new[] { "LAT", "TAMPO" }.Select(g => VariaveisGlobais.RetornarCorAcabamento(acabamentos, g, true)));
        }

        [Fact]
        public void MateriaisETransparencia()
        {
            vdLine vidro = VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(5, 0), "vidro", null);
            // The layer gets the image, a matrix that maps (1,1) to (2,4,0), and an RGBA colour
            // with alpha 128 and the blue of palette entry 5. The line shares the layer's matrix
            // object.
            new VariaveisGlobais().SetActiveLayer("vidro", 5, "azulejo.jpg", 2, 4, false, 128, doc, vidro);
            vdLayer camada = doc.Layers.FindName("vidro");
            Assert.Equal("azulejo.jpg", camada.PenColor.MaterialImage.Name);
            Assert.Equal("2 4 0", camada.PenColor.MaterialMatrix.Transform(new gPoint(1, 1)).ToString());
            Assert.Same(camada.PenColor.MaterialMatrix, vidro.PenColor.MaterialMatrix);
            Assert.Equal(new object[] { vdColor.ColorType.ByRGBA, (byte)128, doc.Palette[5].Blue }, new object[] { camada.PenColor.ColorFlag, camada.PenColor.AlphaBlending, camada.PenColor.Blue });

            // The figure's own matrix takes the reciprocals 1/2 and 1/4, so (1,1) maps to
            // (0.5,0.25,0). Colour index 3 and alpha 200 are set, and the image object is reused
            // from the layer.
            new VariaveisGlobais().SetMaterialFigure("azulejo.jpg", 2, 4, 200, doc, vidro, 3);
            Assert.Equal("0.5 0.25 0", vidro.PenColor.MaterialMatrix.Transform(new gPoint(1, 1)).ToString());
            Assert.Equal(new object[] { (short)3, (byte)200 }, new object[] { vidro.PenColor.ColorIndex, vidro.PenColor.AlphaBlending });
            Assert.Same(camada.PenColor.MaterialImage, vidro.PenColor.MaterialImage);

            // Even with empty image names, palette entry 4 takes alpha 100.
            new VariaveisGlobais().SetarMaterialCor("", 4, "", 1, 1, 100, doc);
            Assert.Equal(100, doc.Palette[4].AlphaBlending);
        }

        [Fact]
        public void ItemNaEdicaoDoModulo()
        {
            var modulo = new vdInsert();
            doc.ActiveLayOut.Entities.AddItem(modulo);
            foreach (string valor in new[] { "a", "b", "c", "d", "e", "f" })
                modulo.XProperties.Add("zalrinex").PropValue = valor;
            // The grid's Tag names the module by its handle after modulo|, and IncluirItemEdicao
            // uses it to reach the insert.
            var dados = new PropertyGridEx.PropertyGridEx { Tag = "modulo|" + modulo.Handle.ToStringValue() };
            VariaveisGlobais.InserirItemLista("Cor", "BR", "Acabamento", new[] { "BR", "PR" }, dados, false, "cor");
            PropertyGridEx.CustomProperty item = dados.Item.Single();
            // The property is read-only, shows BR and carries cor as its tag, and the list BR, PR
            // becomes its data source.
            Assert.Equal(new object[] { true, "BR", "cor" }, new object[] { item.IsReadOnly, item.DisplayMember, item.Tag });
            Assert.Equal(new[] { "BR", "PR" }, item.Datasource);

            new VariaveisGlobais().IncluirItemEdicao(dados, "novo");
            // The new value goes in at index 2 and the rest shift down: a, b, novo, c, d, e, f.
            Assert.Equal(new[] { "a", "b", "novo", "c", "d", "e", "f" }, modulo.XProperties.Select(p => p.PropValue));
        }

        [Fact]
        public void AcabamentosDoEquipamento()
        {
            var tabela = new DataTable("acabamentos");
            // The dotted names are the columns the finishes code reads, kept as they stand.
            foreach (string coluna in new[] { "nome_eqpto", "gen_rel_grp_acab_cor.nome_grupo", "gen_rel_grp_acab_cor.idordem", "sigla_grupo", "cor_cad", "nome_cor", "cor_padrao", "sigla" })
                tabela.Columns.Add(coluna);
            tabela.Rows.Add("BALCAO", "Lateral", "1", "LAT", "3", "Preto", "Branco", "PR");
            tabela.Rows.Add("BALCAO", "Lateral", "1", "LAT", "7", "Branco", "Branco", "BR");
            tabela.Rows.Add("BALCAO", "Tampo", "2", "TAMPO", "5", "Azul", "", "AZ");
            tabela.Rows.Add("MESA", "Pes", "1", "PES", "1", "Cromo", "", "CR");
            // The grid has four columns: group name, a combo of colour names, sigla, and a check
            // box.
            var grade = new DataGridView { AllowUserToAddRows = false };
            grade.Columns.Add("grupo", "Grupo");
            grade.Columns.Add(new DataGridViewComboBoxColumn());
            grade.Columns.Add("sigla", "Sigla");
            grade.Columns.Add(new DataGridViewCheckBoxColumn());

            // Only BALCAO rows are used, one grid row per group. Lateral takes cor_padrao Branco
            // and its sigla BR; Tampo has an empty cor_padrao and gets its only colour, Azul, with
            // AZ.
            VariaveisGlobais.SetarAcabamentos("BALCAO", grade, tabela.DefaultView);
            Assert.Equal(new object[] { "Lateral", "Branco", "BR", "Tampo", "Azul", "AZ" }, grade.Rows.Cast<DataGridViewRow>().SelectMany(r => new[] { r.Cells[0].Value, r.Cells[1].Value, r.Cells[2].Value }));
            // The combo lists Branco before Preto, although the table holds them the other way
            // round.
            Assert.Equal(new[] { "Branco", "Preto" }, ((DataGridViewComboBoxCell)grade.Rows[0].Cells[1]).Items.Cast<string>());
            // RetornaAcabamentos joins group¨sigla pairs from the grid rows with |.
            Assert.Equal("LAT¨BR|TAMPO¨AZ", VariaveisGlobais.RetornaAcabamentos(grade));

            var nomes = new DataTable();
            nomes.Columns.Add("sigla");
            nomes.Columns.Add("gen_acab.nome");
            nomes.Rows.Add("BR", "Branco neve");
            var modulo = new vdInsert();
            foreach (string valor in new[] { "LAT¨BR|TAMPO¨AZ", "v", "t", "u" })
                modulo.XProperties.Add("zalrinex").PropValue = valor;
            var copia = new vdInsert();
            // Each group in the module's first property becomes an attribute. BR is found in nomes
            // as Branco neve, while AZ is absent and leaves an empty value.
            VariaveisGlobais.IncluirAtributosAcabamentos(modulo, copia, nomes.DefaultView);
            Assert.Equal(new[] { "LAT=Branco neve", "TAMPO=" }, copia.Attributes.Select(a => a.TagString + "=" + a.ValueString));

            modulo.Layer = doc.Layers.Add("mobil");
            doc.ActiveLayOut.Entities.AddItem(modulo);
            modulo.XProperties[0].PropValue = "LAT¨PR";
            // Cliques is given this selection, which holds the module, as its Escolha.
            var escolha = doc.Selections.Add("clique");
            escolha.AddItem(modulo, false);
            doc.ActionUtility = new ArquiteturaTests.Cliques { Escolha = escolha };
            VariaveisGlobais.BuscarAcabamentos("mobil", grade, tabela.DefaultView);
            // The picked module's LAT¨PR turns the Lateral row into Preto, PR. Tampo keeps Azul,
            // AZ, because the module has no TAMPO entry.
            Assert.Equal(new object[] { "Preto", "PR", "Azul", "AZ" }, grade.Rows.Cast<DataGridViewRow>().SelectMany(r => new[] { r.Cells[1].Value, r.Cells[2].Value }));
            // A pick cancelled in the drawing leaves the grid as it is.
            doc.ActionUtility = new ArquiteturaTests.Cliques();
            VariaveisGlobais.BuscarAcabamentos("mobil", grade, tabela.DefaultView);
            Assert.Equal("PR", grade.Rows[0].Cells[2].Value);
        }

        [Fact]
        public void TrocarAcabamentosDosModulos()
        {
            var modulo = new vdInsert { Layer = doc.Layers.Add("gondolas") };
            doc.ActiveLayOut.Entities.AddItem(modulo);
            // There are eleven properties of -, except index 7, which holds LAT¨BR¨1|TAMPO¨AM¨2:
            // group, sigla and a third field.
            for (int i = 0; i < 11; i++)
                modulo.XProperties.Add("zalrinex").PropValue = i == 7 ? "LAT¨BR¨1|TAMPO¨AM¨2" : "-";
            var grade = new DataGridView { ColumnCount = 4, AllowUserToAddRows = false };
            grade.Rows.Add("Lateral", "", "PR", false);
            grade.Rows.Add("Tampo", "", "BR", true);
            // The column 0 tags carry the group codes, and the Lateral row's Tag, 3, becomes the
            // third field written for that group.
            grade.Rows[0].Cells[0].Tag = "LAT";
            grade.Rows[0].Tag = "3";
            grade.Rows[1].Cells[0].Tag = "TAMPO";

            // With a row ticked to keep, only the other finishes change in each module.
            VariaveisGlobais.TrocarAcabamentos(grade, true, "gondolas");
            // LAT¨BR¨1 becomes LAT¨PR¨3 from the row's sigla and tag, while the ticked Tampo row
            // keeps AM¨2.
            Assert.Equal("LAT¨PR¨3|TAMPO¨AM¨2", modulo.XProperties[7].PropValue);
            grade.Rows[1].Cells[3].Value = false;
            VariaveisGlobais.TrocarAcabamentos(grade, true, "gondolas");
            // Once unticked, Tampo takes BR, and with no row Tag its third field is empty.
            Assert.Equal("LAT¨PR¨3|TAMPO¨BR¨", modulo.XProperties[7].PropValue);
        }

        [Fact]
        public void PrimitivasComDadosEstendidos()
        {
            // Wusuario ends up as the last extended property of the line inserted next.
            VariaveisGlobais.Wusuario = "ana";
            vdLine linha = VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(10, 0), "paredes", new[] { "a", null });
            // The data given comes first, with null stored as empty, followed by VersaoGondolas.
            Assert.Equal(new object[] { "a", "", VariaveisGlobais.VersaoGondolas }, linha.XProperties.Take(3).Select(p => p.PropValue));
            Assert.Equal("ana", linha.XProperties.Last().PropValue);
            vdText texto = VariaveisGlobais.InserirTexto(doc, "Caixa 1", new gPoint(5, 5), "textos", 0, 2.5, null, VdConstHorJust.VdTextHorLeft, VdConstVerJust.VdTextVerBottom);
            Assert.Equal(2.5, texto.Height);
            // Vertices at z 7 are flattened to z 0, and the 3-4 legs give length 5.
            vdPolyline poli = VariaveisGlobais.InserirPolilinha(doc, new gPoints { new gPoint(0, 0, 7), new gPoint(3, 4, 7) }, "p", null);
            Assert.Equal(5, poli.Length());
            Assert.Equal(0, poli.VertexList[1].z);
            Assert.Equal(2, VariaveisGlobais.GerarPolyline(doc, new gPoints { new gPoint(0, 0), new gPoint(1, 1) }, "p", 5, 0.5, null).VertexList.Count);
            Assert.Equal(4, VariaveisGlobais.InserirCirculo(doc, new gPoint(0, 0), 4, "c", null).Radius);
            vd3DFace face = VariaveisGlobais.Gerar3Dface(doc, new gPoints { new gPoint(0, 0), new gPoint(1, 0), new gPoint(1, 1), new gPoint(0, 1) }, "mobil_3d", 80, null);
            Assert.Equal(1, face.VertexList[2].y);
            // Six figures so far: the line, the text, two polylines, the circle and the face.
            Assert.Equal(6, doc.ActiveLayOut.Entities.Count);

            // The tolerance sizes a window around the point, and (10,0) is the line's end.
            var sel = VariaveisGlobais.BuscarObjetosPonto(new gPoint(10, 0), doc, "paredes", "vdLine", 1.0);
            Assert.Same(linha, sel.Cast<vdFigure>().Single());
            Assert.Empty(VariaveisGlobais.BuscarObjetosPonto(new gPoint(50, 50), doc, "paredes", "vdLine", 1.0).Cast<vdFigure>());
            // The figure itself must touch the window, not only its box.
            vdLine diagonal = VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(100, 100), "diagonais", null);
            // The point (90,10) is inside the diagonal's box but about 56.6 from the line, so
            // nothing is found. The point (50,52) is 2/√2 ≈ 1.41 away, within 3.
            Assert.Empty(VariaveisGlobais.BuscarObjetosPonto(new gPoint(90, 10), doc, "diagonais", "vdLine", 3.0).Cast<vdFigure>());
            Assert.Same(diagonal, VariaveisGlobais.BuscarObjetosPonto(new gPoint(50, 52), doc, "diagonais", "vdLine", 3.0).Cast<vdFigure>().Single());
            vdCircle circulo = VariaveisGlobais.InserirCirculo(doc, new gPoint(200, 200), 30, "circulos", null);
            // For the circle of radius 30 at (200,200): (228,228) is about 39.6 from the centre,
            // 9.6 outside the curve, and the centre itself is 30 from it. (222,222) is about 31.1
            // from the centre, so 1.1 off the curve and within 3.
            Assert.Empty(VariaveisGlobais.BuscarObjetosPonto(new gPoint(228, 228), doc, "circulos", "vdCircle", 3.0).Cast<vdFigure>());
            Assert.Empty(VariaveisGlobais.BuscarObjetosPonto(new gPoint(200, 200), doc, "circulos", "vdCircle", 3.0).Cast<vdFigure>());
            Assert.Same(circulo, VariaveisGlobais.BuscarObjetosPonto(new gPoint(222, 222), doc, "circulos", "vdCircle", 3.0).Cast<vdFigure>().Single());
            vd3DFace quadro = VariaveisGlobais.Gerar3Dface(doc, new gPoints { new gPoint(300, 0), new gPoint(310, 0), new gPoint(310, 10), new gPoint(300, 10) }, "quadros", 80, null);
            // The point (305,5) is 5 from every edge of the face, so only a point on an edge,
            // (300,5), finds it.
            Assert.Empty(VariaveisGlobais.BuscarObjetosPonto(new gPoint(305, 5), doc, "quadros", "vd3DFace", 1.0).Cast<vdFigure>());
            Assert.Same(quadro, VariaveisGlobais.BuscarObjetosPonto(new gPoint(300, 5), doc, "quadros", "vd3DFace", 1.0).Cast<vdFigure>().Single());
        }

        [Fact]
        public void DadosDoProjetoNoDesenho()
        {
            // Without a document the answer is the single marker SEMDOC.
            Assert.Equal(new[] { "SEMDOC" }, VariaveisGlobais.RetornaDadosprojeto(null));
            var config = new vdLayout { Name = "Config" };
            doc.LayOuts.AddItem(config);
            // The data is the text of an MText on layer zalrinex_dados_projeto in the layout named
            // Config, split at |.
            config.Entities.AddItem(new vdMText { TextString = "Loja Centro|São Paulo|2026", Layer = new vdLayer { Name = "zalrinex_dados_projeto" } });
            Assert.Equal(new[] { "Loja Centro", "São Paulo", "2026" }, VariaveisGlobais.RetornaDadosprojeto(doc));
        }

        [Fact]
        public void FiltrosDeTeclasEInterpolacao()
        {
            // 150 is halfway from 100 to 200, so the result is halfway from 10 to 20.
            Assert.Equal(15, VariaveisGlobais.Interpolar(10, 20, 100, 200, 150));
            var letra = new KeyPressEventArgs('a');
            // Handled true swallows the key, so the letter is rejected and the digit is let
            // through.
            VariaveisGlobais.AceitarSomenteNumeros(null, letra);
            Assert.True(letra.Handled);
            var digito = new KeyPressEventArgs('7');
            VariaveisGlobais.AceitarSomenteNumeros(null, digito);
            Assert.False(digito.Handled);
            var ponto = new KeyPressEventArgs('.');
            // AceitarNumerosPonto also lets the dot through.
            VariaveisGlobais.AceitarNumerosPonto(null, ponto);
            Assert.False(ponto.Handled);
            Assert.False(VariaveisGlobais.RetornarSentidoAngulo(-Math.PI / 2, Math.PI));
        }

        [Fact]
        public void LinhaDoOrcamentoAPartirDoDesenho()
        {
            string dados = Bancos.Pasta();
            BusPermissoes.DiretorioDados = dados;
            string orcamento = dados + "orcamento.mdb";
            // The two tables are read with the key values set just before, then renamed orcgrid
            // and orcdet, the names the rows are looked up by afterwards.
            var grid = new ZALNONO.Orcamentos.BusOrcGrid(orcamento) { Acessorio = " " }.DadosByChave().Tables[0];
            grid.TableName = "orcgrid";
            var det = new ZALNONO.Orcamentos.BusOrcdet(orcamento) { Orcdet_grupo = 0 }.DadosByChave().Tables[0];
            det.TableName = "orcdet";
            var ds = new DataSet();
            // Copies are added because a DataTable can belong to only one DataSet, and the tables
            // read already belong to theirs.
            ds.Tables.Add(grid.Copy());
            ds.Tables.Add(det.Copy());
            var produtos = new DataTable();
            produtos.Columns.Add("produto");
            produtos.Columns.Add("descricao");
            produtos.Columns.Add("cor_padrao");
            produtos.Rows.Add("G100", "Gôndola", "BR");
            // The product G100 is looked up in produtos: its descricao fills acessorio, its
            // cor_padrao BR replaces the PAD passed, and 77 goes to id_cad.
            new VariaveisGlobais().RecebeDadosOrcamento(new CriarOrcamento.BusCriarOrcamento(), ds, 3, "A", "77", 2, "G100", "PAD", 900, 1800, 400, "10", "01", "Mercearia", "S1", "U1", false, false, 0, 0, 0, false, "", "", "CAD", produtos.DefaultView, "");
            DataRow linha = ds.Tables["orcgrid"].Rows.Cast<DataRow>().Single();
            Assert.Equal("Gôndola", linha["acessorio"]);
            Assert.Equal("BR", linha["cor"]);
            Assert.Equal("77", linha["id_cad"]);
            // Exactly one detail row is expected in orcdet after the call.
            Assert.Single(ds.Tables["orcdet"].Rows);
        }

        /// <summary>
        /// The budget-detail stand-in, installed as the README says, is started from its folder with
        /// the ciphered argument.
        /// </summary>
        [Fact]
        public void AbrirProgramaDeDetalhesDoOrcamento()
        {
            // The folder is put first on PATH, which is split at ':' on Linux, so the program is
            // found there.
            const string instalado = "/WorkBench/ZALRINEXOrcamentoDetalhe\\";
            Environment.SetEnvironmentVariable("PATH", instalado + ":" + Environment.GetEnvironmentVariable("PATH"));
            VariaveisGlobais.CaminhoOrcamento = Bancos.Pasta();
            VariaveisGlobais.NumeroOrcamento = "orcamento";
            BusPermissoes.UsuarioLogin = "ana";
            BusPermissoes.UsuarioSenha = "s";
            BusPermissoes.Perfil = "ADM";
            BusPermissoes.Linguagem = "pt";
            BusPermissoes.DiretorioAplicacao = ".\\";
            // The expected argument is the pipe-joined session values passed through Cifra, and it
            // is compared as an opaque string.
            string argumento = new FuncoesUteis.Funcoes().Cifra("0|ana|s|ADM|pt|frmOrcamentosDetalhes|.\\|orcamento|1");
            new VariaveisGlobais().IniciarTelaOrcamentos(true);
            string processo = null;
            // /proc is polled up to 100 times, 100 ms apart, about ten seconds in all, for a
            // process whose command line names ZALRINEXOrcamentoDetalhe.exe.
            for (int i = 0; i < 100 && processo == null; i++, System.Threading.Thread.Sleep(100))
                processo = Directory.GetDirectories("/proc").FirstOrDefault(d => Lido(d + "/cmdline").Contains("ZALRINEXOrcamentoDetalhe.exe"));
            Assert.NotNull(processo);
            // In /proc cmdline the arguments are separated by NUL characters.
            string[] linha = Lido(processo + "/cmdline").Split('\0');
            System.Threading.Thread.Sleep(1000);
            // The process is killed so it does not outlive the test.
            System.Diagnostics.Process.GetProcessById(int.Parse(Path.GetFileName(processo))).Kill();
            // The argument right after the program name must be the ciphered string.
            Assert.Equal(argumento, linha[Array.IndexOf(linha, "ZALRINEXOrcamentoDetalhe.exe") + 1]);
        }

        private static string Lido(string arquivo)
        {
            // A /proc entry can vanish or refuse reading between listing and reading, so any
            // failure counts as empty text.
            try { return File.ReadAllText(arquivo); } catch (Exception) { return ""; }
        }

        [Fact]
        public void JanelaPrincipalMostraODesenho()
        {
            string dados = Bancos.Pasta();
            string anterior = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetDirectoryName(dados.TrimEnd('\\'));
            try
            {
                using (var janela = new Arquitetura3d.frmArquitetura3D())
                {
                    // Show runs the layout, so the item sizes and placements below are real ones.
                    janela.Show();
                    // At the default size every measure is on the strip, and the layers combo stays in its slot.
                    var barra = (ToolStrip)janela.Controls.Cast<Control>().Single(c => c.Name == "tsArquitetura");
                    Assert.All(barra.Items.Cast<ToolStripItem>(), i => Assert.Equal(ToolStripItemPlacement.Main, i.Placement));
                    // Item 0 hosts a control. The item must be at least 240 pixels wide, and the
                    // control no wider than the gap up to item 1's left edge.
                    Assert.True(barra.Items[0].Width >= 240);
                    Assert.True(((ToolStripControlHost)barra.Items[0]).Control.Width <= barra.Items[1].Bounds.Left - barra.Items[0].Bounds.Left);
                    Assert.Equal(".\\desenhos\\", VariaveisGlobais.Wcaminho);
                    // WbancoMobilias, taken from the configuration, must point at ixtelix.mdb.
                    Assert.Contains("ixtelix.mdb", VariaveisGlobais.WbancoMobilias);
                    Control tela = janela.Controls.Cast<Control>().Single(c => c is VectorDraw.Professional.Control.vdCanvas);
                    // Before any figure the canvas paints nothing but white; one line on paredes
                    // and a redraw give more than 50 other pixels.
                    Assert.Equal(0, Pintados(tela));
                    VariaveisGlobais.InserirLinha(VariaveisGlobais.DesenhoAtivo, new gPoint(0, 0), new gPoint(100, 100), "paredes", null);
                    VariaveisGlobais.DesenhoAtivo.Redraw(true);
                    Assert.True(Pintados(tela) > 50);
                }
            }
            finally
            {
                Environment.CurrentDirectory = anterior;
            }
        }

        [Fact]
        public void ParedeComDoisCliquesDepoisDoMenu()
        {
            // The command chosen from the menu with the mouse, as a user does: the first click on the canvas starts the wall.
            string dados = Bancos.Pasta();
            string anterior = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetDirectoryName(dados.TrimEnd('\\'));
            var falhas = new System.Collections.Generic.List<string>();
            try
            {
                using (var janela = new Arquitetura3d.frmArquitetura3D())
                {
                    // Campo reaches the window's private menu items by field name.
                    var menu = TelasOrcamentoTests.Campo<ToolStripMenuItem>(janela, "tsmiArquitetura");
                    var parede = TelasOrcamentoTests.Campo<ToolStripMenuItem>(janela, "tsmiParede");
                    Control tela = janela.Controls.OfType<VectorDraw.Professional.Control.vdCanvas>().Single();
                    // The steps run while ShowDialog holds the window. They open the Arquitetura
                    // menu, wait until the Parede item is visible and click it, click two canvas
                    // points 400 pixels apart for the wall's ends, press Escape to end the
                    // command, then close the window.
                    ComponentesTests.Passos(falhas,
                        () => Clicar(menu.Owner.PointToScreen(new Point(menu.Bounds.X + 10, menu.Bounds.Y + 10)), "click 1"),
                        () =>
                        {
                            if (!parede.Visible) throw new ComponentesTests.AindaNao();
                            Clicar(parede.Owner.PointToScreen(new Point(parede.Bounds.X + 20, parede.Bounds.Y + 10)), "click 1");
                        },
                        () => Clicar(tela.PointToScreen(new Point(100, 300)), "click 1"),
                        () => Clicar(tela.PointToScreen(new Point(500, 300)), "click 1"),
                        () => Clicar(tela.PointToScreen(new Point(300, 200)), "key Escape"),
                        () => janela.Close());
                    // ShowDialog returns only after the last step closes the window.
                    janela.ShowDialog();
                }
            }
            finally
            {
                Environment.CurrentDirectory = anterior;
            }
            Assert.Empty(falhas);
            // The wall is exactly one vdLine on layer ZALRINEX_PAREDES.
            Assert.Single(VariaveisGlobais.DesenhoAtivo.ActiveLayOut.Entities.OfType<vdLine>().Where(l => l.Layer.Name == "ZALRINEX_PAREDES"));
        }

        /// <summary>The real pointer (xdotool) at a point of the screen, then the given action.</summary>
        private static void Clicar(Point ponto, string acao)
        {
            // xdotool runs mousemove and the action in one call, and waiting for it to exit keeps
            // each click finished before the next step.
            using (var xdotool = System.Diagnostics.Process.Start("xdotool", "mousemove " + ponto.X + " " + ponto.Y + " " + acao))
                xdotool.WaitForExit();
        }

        /// <summary>How many pixels of the control differ from its white background.</summary>
        private static int Pintados(Control tela)
        {
            // Every pixel is read with GetPixel, width times height calls, and a wholly white
            // canvas of any size gives 0.
            using (var imagem = new Bitmap(tela.Width, tela.Height))
            {
                tela.DrawToBitmap(imagem, new Rectangle(0, 0, tela.Width, tela.Height));
                int n = 0;
                for (int x = 0; x < imagem.Width; x++)
                    for (int y = 0; y < imagem.Height; y++)
                        if (imagem.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) n++;
                return n;
            }
        }
    }
}
