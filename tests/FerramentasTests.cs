/*
 * Drives the filter form, the toolbar's layer combo, the shortcuts editor and the project
 * catalogue queries the way a user does. It sets private controls reached with Campo and clicks
 * their buttons. Each test gets a new document with layers paredes, cotas and textos, and the
 * globals point at the test data folder and its ixtelix.mdb. Contar is the common path through the
 * filter form: it queues a Passos step that answers the message boxes, clicks the update button
 * and returns the count the message reports, while the chosen figures land in the temp_filts
 * selection. Private members of the layer popup and of PropertyGrid are reached by reflection, so
 * their handlers run as on a real click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CriarFiltros;
using GenericoAlterar;
using MELBEVIK;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;
using static Tests.ComponentesTests;
using static Tests.TelasOrcamentoTests;

namespace Tests
{
    /// <summary>CriarFiltros and MELBEVIK: the drawing filters, the command shortcuts and the project catalogues, opened as the Tools menu opens them.</summary>
    public class FerramentasTests
    {
        /// <summary>
        /// The document each test works on, made the active drawing in the constructor.
        /// </summary>
        private readonly vdDocument doc = new vdDocument();
        /// <summary>
        /// Database and file names are appended to this path directly, as in dados + "ixtelix.mdb".
        /// </summary>
        private readonly string dados = Bancos.Pasta();
        /// <summary>
        /// Failures gathered by Passos steps; Contar and the shortcuts test check that it is empty.
        /// </summary>
        private readonly List<string> falhas = new List<string>();

        public FerramentasTests()
        {
            VariaveisGlobais.DesenhoAtivo = doc;
            VariaveisGlobais.IniciarCad(doc);
            // These three layers are the ones the filter form lists and the tests tick.
            foreach (string camada in new[] { "paredes", "cotas", "textos" })
                doc.Layers.Add(camada);
            VariaveisGlobais.Wcaminho = dados;
            // WbancoExpositor is a Jet OLE DB connection string to ixtelix.mdb in the data folder.
            VariaveisGlobais.WbancoExpositor = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dados + "ixtelix.mdb;";
        }

        private void Sql(string banco, params string[] comandos)
        {
            // Each statement opens its own AcessoDados on the named database.
            foreach (string sql in comandos)
                new CamadaAcessoDados.AcessoDados(dados + banco).ExecutarSQL(sql);
        }

        private frmCriarFiltros AbrirFiltros()
        {
            var tela = new frmCriarFiltros();
            // The form works on this document's temp_filts selection, which holds the filtered
            // figures afterwards.
            tela.Initialize(doc, doc.Selections.FindName("temp_filts"));
            tela.Show();
            return tela;
        }

        private static void Marcar(DataGridView grade, string texto)
        {
            // Single throws unless exactly one row's column 1 holds the text, and column 0 is the
            // tick.
            grade.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.Equals(texto)).Cells[0].Value = true;
        }

        /// <summary>Ticks the object row and gives it the condition, as the row's panel does.</summary>
        private static void Condicao(frmCriarFiltros tela, int linha, string operador, string valor)
        {
            var objetos = Campo<DataGridView>(tela, "dgObjeto");
            // The row is ticked and selected before the update button is clicked; the saved preset
            // test later finds such a condition stored in the row's Tag as operator@value.
            objetos.Rows[linha].Cells[0].Value = true;
            objetos.Rows[linha].Selected = true;
            Campo<ComboBox>(tela, "cbvalor").Text = operador;
            Campo<TextBox>(tela, "tbtotal").Text = valor;
            Campo<Button>(tela, "btatulizar2").PerformClick();
        }

        /// <summary>Clicks "Salvar", answers the messages it shows and gives back the count it reports.</summary>
        private string Contar(frmCriarFiltros tela)
        {
            string texto = null;
            // The step answers each message box with OK and throws AindaNao unless the text
            // contains Objetos; from that text it keeps the first word made only of digits.
            Passos(falhas, () =>
            {
                string mensagem = Responder(DialogResult.OK);
                if (!mensagem.Contains("Objetos")) throw new AindaNao();
                texto = mensagem.Split(' ').First(p => p.Length > 0 && p.All(char.IsDigit));
            });
            // The step is queued before the click, since the messages appear during it.
            Campo<Button>(tela, "btAtualiza").PerformClick();
            Assert.Empty(falhas);
            // Null if no message containing Objetos was seen.
            return texto;
        }

        [Fact]
        public void FiltrarPorCamadaTipoEComprimento()
        {
            VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(50, 0), "paredes", null);
            VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(5, 0), "paredes", null);
            VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(80, 0), "cotas", null);
            VariaveisGlobais.InserirCirculo(doc, new gPoint(0, 0), 4, "paredes", null);
            foreach (string nome in new[] { "pia", "mesa" })
            {
                doc.Blocks.AddItem(new vdBlock { Name = nome });
                doc.ActiveLayOut.Entities.AddItem(new vdInsert { Block = doc.Blocks.FindName(nome), Layer = doc.Layers.FindName("paredes") });
            }
            using (var tela = AbrirFiltros())
            {
                // Two lines, a circle and two inserts sit on paredes, while the line on cotas
                // falls outside the layer filter.
                Marcar(Campo<DataGridView>(tela, "dgCamada"), "paredes");
                Condicao(tela, 0, ">", "10");
                // Row 0 with > 10 keeps the 50-long line and drops the 5-long one.
                Assert.Equal("1", Contar(tela));
                Assert.Equal(50, ((vdLine)doc.Selections.FindName("temp_filts").Cast<vdFigure>().Single()).Length());

                // A condition that is not a number is reported and leaves the figure in the set.
                Condicao(tela, 0, ">", "10,5");
                // With the condition dropped, both paredes lines, 50 and 5 long, are counted.
                Assert.Equal("2", Contar(tela));

                // A block ticked on its list still filters after another object row was clicked.
                var objetos = Campo<DataGridView>(tela, "dgObjeto");
                // Row 0 is unticked so only blocks are filtered, and of pia and mesa only pia is
                // ticked.
                objetos.Rows[0].Cells[0].Value = false;
                Marcar(objetos, "Blocos");
                Marcar(Campo<DataGridView>(tela, "dgBlocos"), "pia");
                Assert.Equal("1", Contar(tela));

                // A pick cancelled in the drawing gives the form back.
                doc.ActionUtility = new ArquiteturaTests.Cliques();
                Campo<Button>(tela, "btBuscar").PerformClick();
                // The cancelled pick is a Cliques with no selection.
                Assert.True(tela.Visible);
            }
        }

        [Fact]
        public void LocalizarRedimensionarETrocarTextos()
        {
            vdText pia = VariaveisGlobais.InserirTexto(doc, "PIA", new gPoint(0, 0), "textos", 0, 2.5, null, VdConstHorJust.VdTextHorLeft, VdConstVerJust.VdTextVerBottom);
            vdText mesa = VariaveisGlobais.InserirTexto(doc, "MESA", new gPoint(9, 0), "textos", 0, 5, null, VdConstHorJust.VdTextHorLeft, VdConstVerJust.VdTextVerBottom);
            VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(50, 0), "textos", null);
            using (var tela = AbrirFiltros())
            {
                Marcar(Campo<DataGridView>(tela, "dgCamada"), "textos");
                Marcar(Campo<DataGridView>(tela, "dgObjeto"), "Textos");
                // Texts of height 2.5 take the new height 4.
                Campo<TextBox>(tela, "TxtFiltTodText").Text = "2.5";
                Campo<TextBox>(tela, "TxFiltPalavra").Text = "4";
                Contar(tela);
                Assert.Equal(4, pia.Height);
                Assert.Equal(5, mesa.Height);
                // The word MESA becomes BALCAO at the same height.
                Campo<TextBox>(tela, "TxtFiltTodText").Text = "";
                Campo<TextBox>(tela, "TxFiltPalavra").Text = "";
                Campo<TextBox>(tela, "tbTexto").Text = "MESA";
                Campo<TextBox>(tela, "TxFiltPalavraAltera").Text = "BALCAO";
                // The circles are counted first because the replace adds one circle to the
                // drawing.
                int circulos = doc.ActiveLayOut.Entities.OfType<vdCircle>().Count();
                Contar(tela);
                // Only the text equal to MESA changes, so PIA stays and the height 5 is kept.
                Assert.Equal(new[] { "PIA", "BALCAO" }, new[] { pia.TextString, mesa.TextString });
                Assert.Equal(5, mesa.Height);
                Assert.Equal(circulos + 1, doc.ActiveLayOut.Entities.OfType<vdCircle>().Count());
            }
        }

        [Fact]
        public void GravarCarregarEExcluirFiltro()
        {
            VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(50, 0), "paredes", null);
            VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(50, 0), "cotas", null);
            using (var tela = AbrirFiltros())
            {
                Marcar(Campo<DataGridView>(tela, "dgCamada"), "cotas");
                // Row 3 takes <= 7 and only cotas is ticked before the preset is saved as circulos
                // pequenos.
                Condicao(tela, 3, "<=", "7");
                Campo<ComboBox>(tela, "cbGravados").Text = "circulos pequenos";
                // Excluir before any preset was saved finds no file, and nothing to delete.
                Campo<CheckBox>(tela, "chkApagar").Checked = true;
                // The box unchecks itself when there is no preset file yet.
                Assert.False(Campo<CheckBox>(tela, "chkApagar").Checked);
                // Saving writes the preset to filtro.zalrinex in the data folder.
                Campo<Button>(tela, "chkSalvar").PerformClick();
            }
            using (var tela = AbrirFiltros())
            {
                var gravados = Campo<ComboBox>(tela, "cbGravados");
                var objetos = Campo<DataGridView>(tela, "dgObjeto");
                // A new form starts with its rows unticked. Selecting the preset restores row 3
                // with tag <=@7 and the cotas layer tick, and clears ChkTodasCamadas.
                Assert.False((bool)objetos.Rows[8].Cells[0].Value);
                gravados.SelectedItem = "circulos pequenos";
                Assert.True((bool)objetos.Rows[3].Cells[0].Value);
                Assert.Equal("<=@7", objetos.Rows[3].Tag);
                Assert.Equal(new[] { "cotas" }, Campo<DataGridView>(tela, "dgCamada").Rows.Cast<DataGridViewRow>().Where(r => (bool)r.Cells[0].Value).Select(r => r.Cells[1].Value));
                Assert.False(Campo<CheckBox>(tela, "ChkTodasCamadas").Checked);

                // Deleting removes the preset from the combo and from filtro.zalrinex, and the box
                // clears itself again.
                Campo<CheckBox>(tela, "chkApagar").Checked = true;
                Assert.False(Campo<CheckBox>(tela, "chkApagar").Checked);
                Assert.Empty(gravados.Items);
                Assert.DoesNotContain("circulos pequenos", File.ReadAllText(dados + "filtro.zalrinex"));
            }
        }

        private static ListBox Linhas(object lista)
        {
            // MainlistBox is a public field of the popup, read by reflection because the popup is
            // held as object.
            return (ListBox)lista.GetType().GetField("MainlistBox").GetValue(lista);
        }

        /// <summary>A click on the layer's row of the popup list, at x: freeze (under 15), lock (15 to 30) or pick (past 45).</summary>
        private static void ClicarCamada(object lista, string camada, int x)
        {
            ListBox linhas = Linhas(lista);
            // The layer's row is selected before the private MouseUp handler is invoked with the
            // click at x and y 5.
            linhas.SelectedIndex = linhas.Items.Cast<vdLayer>().ToList().FindIndex(l => l.Name == camada);
            lista.GetType().GetMethod("MainlistBox_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(lista, new object[] { linhas, new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
        }

        [Fact]
        public void CamadasNaBarra()
        {
            vdLine linha = VariaveisGlobais.InserirLinha(doc, new gPoint(0, 0), new gPoint(50, 0), "paredes", null);
            linha.Layer = doc.Layers.FindName("paredes");
            using (var janela = new Form())
            {
                var camadas = new vdLayersComboBox.vdLayersCombo();
                janela.Controls.Add(camadas);
                janela.Show();
                // The main form and then the document are handed over after Show, and the combo
                // and popup list are read only after that.
                camadas.ApplicationsMainForm = janela;
                camadas.LayersDocument = doc;
                var combo = Campo<ComboBox>(camadas, "MaincomboBox");
                // The popup list is the private field frm, kept as object.
                object lista = Campo<object>(camadas, "frm");
                Assert.Same(doc.ActiveLayer, combo.Items[0]);
                // The popup lists every layer of the document.
                Assert.Equal(doc.Layers.Count, Linhas(lista).Items.Count);

                ClicarCamada(lista, "cotas", 60);
                Assert.Equal("cotas", doc.ActiveLayer.Name);
                // A pick at x 60 makes the layer active, and the combo's first item follows it.
                Assert.Same(doc.ActiveLayer, combo.Items[0]);

                // With a figure gripped the combo shows its layer, and a pick moves it there.
                doc.Selections.FindName("VDGRIPSET_" + doc.ActiveLayOut.Handle.ToStringValue()).AddItem(linha, false);
                Assert.Equal("paredes", ((vdLayer)combo.Items[0]).Name);
                ClicarCamada(lista, "textos", 60);
                Assert.Equal("textos", linha.Layer.Name);
                // With a figure gripped, the pick moves only the figure, and the active layer
                // stays cotas.
                Assert.Equal("cotas", doc.ActiveLayer.Name);

                doc.Selections.FindName("VDGRIPSET_" + doc.ActiveLayOut.Handle.ToStringValue()).RemoveAll();
                // A click at x 5 freezes paredes, and one at x 20 locks it.
                ClicarCamada(lista, "paredes", 5);
                ClicarCamada(lista, "paredes", 20);
                Assert.True(doc.Layers.FindName("paredes").Frozen);
                Assert.True(doc.Layers.FindName("paredes").Lock);
                ClicarCamada(lista, "paredes", 60);
                // Picking the frozen, locked paredes leaves cotas active.
                Assert.Equal("cotas", doc.ActiveLayer.Name);
            }
        }

        [Fact]
        public void EditarAtalhosDoUsuario()
        {
            // From the main window's menu, in the drawings folder as App.config gives it.
            string raiz = Path.GetDirectoryName(dados.TrimEnd('\\'));
            Directory.CreateDirectory(Path.Combine(raiz, "desenhos"));
            // The shortcuts file belongs to one user, Atalhos + Wusuario + .zalrinex, with one
            // command per line followed by its shortcuts, separated by commas.
            string arquivo = Path.Combine(raiz, "desenhos", "Atalhos" + VariaveisGlobais.Wusuario + ".zalrinex");
            File.WriteAllLines(arquivo, new[] { "Linha, L, LI", "Circulo,C" });
            string anterior = Environment.CurrentDirectory;
            Environment.CurrentDirectory = raiz;
            try
            {
                using (var janela = new Arquitetura3d.frmArquitetura3D())
                {
                    // Once FrmAtalhos is open the step edits it: Linha loses L, Circulo gains CI,
                    // and Aceitar writes the file.
                    Passos(falhas, () =>
                    {
                        FrmAtalhos atalhos = Application.OpenForms.OfType<FrmAtalhos>().SingleOrDefault();
                        if (atalhos == null) throw new AindaNao();
                        var grade = Campo<PropertyGridEx.PropertyGridEx>(atalhos, "pgAtalhos");
                        Alterar(grade, "Linha", "", "L");
                        Alterar(grade, "Circulo", "CI", "C");
                        Campo<Button>(atalhos, "btAceitar").PerformClick();
                        atalhos.Close();
                    });
                    // The menu item opens the editor, and the step handles it meanwhile.
                    Campo<ToolStripMenuItem>(janela, "tsmiAtalhos").PerformClick();
                }
            }
            finally
            {
                Environment.CurrentDirectory = anterior;
            }
            Assert.Empty(falhas);
            // Spaces are dropped and the new shortcut is appended: Linha, L, LI becomes Linha,LI,
            // and Circulo,C becomes Circulo,C,CI.
            Assert.Equal(new[] { "Linha,LI", "Circulo,C,CI" }, File.ReadAllLines(arquivo));
        }

        /// <summary>The value the user picks or types in the shortcut's row of the grid.</summary>
        private static void Alterar(PropertyGrid grade, string comando, string valor, string anterior)
        {
            // The walk climbs from the selected item to the root, so a row in any category can be
            // found by its label.
            GridItem raiz = grade.SelectedGridItem;
            while (raiz.Parent != null) raiz = raiz.Parent;
            GridItem item = Itens(raiz).Single(i => i.Label == comando);
            // The value is set directly, then the grid's protected OnPropertyValueChanged is
            // called with the old value, raising the same PropertyValueChanged event an edit in
            // the grid raises.
            item.PropertyDescriptor.SetValue(grade.SelectedObject, valor);
            typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grade, new object[] { new PropertyValueChangedEventArgs(item, anterior) });
        }

        private static IEnumerable<GridItem> Itens(GridItem item)
        {
            // Flattens the tree depth first, each item before its children.
            return new[] { item }.Concat(item.GridItems.Cast<GridItem>().SelectMany(Itens));
        }

        [Fact]
        public void CatalogosDeTubulacaoEDadosDoProjeto()
        {
            // Cobre is inserted before Aco. The two valve manufacturer rows are marked e_padrao 1,
            // and the gas row 0.
            Sql("ixtelix.mdb", "insert into tubula_perfil(nome) values('Cobre')", "insert into tubula_perfil(nome) values('Aco')",
                "insert into tubula_gas_refrigerante(nome, e_padrao) values('R22', 0)",
                "insert into tubula_acessorio_valvulas_solenoide(fabricante, e_padrao) values('Danfoss', 1)",
                "insert into tubula_acessorio_valvulas_esfera(fabricante, e_padrao) values('Parker', 1)");
            Sql("dados_zalrinex.mdb", "insert into tblDados_projeto(grupo, campo, inativo) values('Obra', 'Cliente', 0)",
                "insert into tblDados_projeto(grupo, campo, inativo) values('Obra', 'Antigo', 1)",
                "insert into tblDados_projeto(grupo, campo, inativo) values('Desenho', 'Escala', 0)",
                "insert into tblDados_perfil(idperfil, nome) values(2, 'Loja')");

            var projeto = new RNDadosProjeto();
            // The profiles come back by name, Aco before Cobre.
            Assert.Equal(new[] { "Aco", "Cobre" }, projeto.RetornaRegistrosTipoTubula().Tables[0].Rows.Cast<DataRow>().Select(r => r["nome"]));
            // R22 is returned even though its e_padrao is 0.
            Assert.Equal("R22", projeto.RetornaRegistrosTipoGas().Tables[0].Rows[0]["nome"]);
            Assert.Equal("Danfoss", projeto.RetornaRegistrosFabricantesValvulaSolenoide().Tables[0].Rows[0]["fabricante"]);
            Assert.Equal("Parker", projeto.RetornaRegistrosFabricantesValvulaEsfera().Tables[0].Rows[0]["fabricante"]);
            // The inactive field is left out, and the Desenho group's Escala comes before the Obra
            // group's Cliente, although it was inserted later.
            Assert.Equal(new[] { "Escala", "Cliente" }, projeto.RetornaDadosProjeto().Tables[0].Rows.Cast<DataRow>().Select(r => r["campo"]));
            Assert.Equal("Loja", projeto.RetornaPerfil().Tables[0].Rows[0]["nome"]);
        }
    }
}
