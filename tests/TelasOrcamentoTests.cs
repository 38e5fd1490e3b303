/*
 * Drives the budget screens through their controls, on databases seeded per test with SQL and
 * business objects. Each test then checks what the screens show and what ends up in the databases
 * and exported files. Controls are private fields, reached by reflection through Campo. While a
 * screen runs modally, Passos receives ordered steps and the falhas list. The steps throw AindaNao
 * when a form, grid or message box is not ready yet, post clicks that open further modal dialogs
 * with BeginInvoke, and answer message boxes with Responder. Each modal test ends by asserting
 * that falhas is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLLControleUsuarioAplicacao;
using CamadaAcessoDados;
using ZALNONO.Orcamentos;
using ZALRINEXUtil;
using Xunit;
using static Tests.ComponentesTests;

namespace Tests
{
    /// <summary>ZALRINEXUtil: the budget screens, driven as a user would on budget and product databases made from the schema.</summary>
    public class TelasOrcamentoTests
    {
        private readonly string dados;
        private readonly string orcamento;
        private readonly List<string> falhas = new List<string>();

        /// <summary>
        /// xUnit creates one instance per test, so this runs before every test and each one starts
        /// with BusPermissoes pointing at the same data folder, with empty Linguagem and Perfil.
        /// </summary>
        public TelasOrcamentoTests()
        {
            dados = Bancos.Pasta();
            BusPermissoes.DiretorioDados = dados;
            BusPermissoes.RetornaBancosSenhas();
            BusPermissoes.Linguagem = "";
            BusPermissoes.Perfil = "";
            orcamento = dados + "orcamento.mdb";
        }

        /// <summary>
        /// Each command gets its own AcessoDados on the named file in the data folder. Commands run
        /// in order, and one that throws stops the rest.
        /// </summary>
        private void Sql(string banco, params string[] comandos)
        {
            foreach (string sql in comandos)
                new AcessoDados(dados + banco).ExecutarSQL(sql);
        }

        internal static T Campo<T>(object o, string nome)
        {
            // Reads a private instance field by name, which is how the designer's controls are
            // reached. A wrong name makes GetField return null and the call throw
            // NullReferenceException; a wrong T gives an InvalidCastException.
            return (T)o.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static T Aberto<T>() where T : Form
        {
            // The last open form of the type is the newest one. A form that exists but is not yet
            // shown counts as not ready.
            T form = Application.OpenForms.OfType<T>().LastOrDefault();
            if (form == null || !form.Visible) throw new AindaNao();
            return form;
        }

        /// <summary>Answers the message box on top with the given button.</summary>
        internal static string Responder(DialogResult resposta)
        {
            // The box is found by its type name containing MessageBox, and the newest one is
            // answered.
            Form caixa = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name.Contains("MessageBox"));
            if (caixa == null) throw new AindaNao();
            // Every private string field is joined, so the caller can check the message text, as
            // with the 'Já existe' warning.
            string texto = string.Join(" ", caixa.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(c => c.FieldType == typeof(string)).Select(c => c.GetValue(caixa)));
            // Setting DialogResult on a modal form closes it and makes its ShowDialog return that
            // value.
            caixa.DialogResult = resposta;
            return texto;
        }

        /// <summary>Clicks after the current step returns, for a click that opens a modal dialog.</summary>
        private static void Clicar(Form tela, ToolStripItem item)
        {
            tela.BeginInvoke((Action)item.PerformClick);
        }

        private static void Clicar(Form tela, Button botao)
        {
            tela.BeginInvoke((Action)botao.PerformClick);
        }

        private static void Digitar(TextBox caixa, string texto)
        {
            // Focus comes first, so the box has focus when its text changes, as when a user types.
            caixa.Focus();
            caixa.Text = texto;
        }

        [Fact]
        public void EscolherOrcamentoDoRegistro()
        {
            // Two records, so the search below has one to filter out.
            new BusOrclst { Orclst_numero = "ARQ10001", Orclst_cli_nome = "Mercado Central Ltda" }.Inserir();
            new BusOrclst { Orclst_numero = "ARQ10002", Orclst_cli_nome = "Padaria Sol" }.Inserir();
            var tela = new frmOrcamentoConsulta();
            Passos(falhas,
                () =>
                {
                    var grade = Campo<C1.Win.C1TrueDBGrid.C1TrueDBGrid>(Aberto<frmOrcamentoConsulta>(), "dbgDados");
                    // The grid fills after the screen shows; until both rows are there, the step
                    // is not ready.
                    if (grade.Rows.Count < 2) throw new AindaNao();
                    Digitar(Campo<TextBox>(tela, "txtPesquisa"), "Mercado Central");
                    // 'Mercado Central' matches only the first customer, leaving a single row,
                    // which row 0 then selects.
                    Assert.Single(grade.Rows.Cast<DataGridViewRow>());
                    grade.Row = 0;
                    Campo<ToolStripButton>(tela, "tsbSelecionar").PerformClick();
                });
            // Blocks until the screen closes, with the steps above running meanwhile, and returns
            // the chosen budget number.
            string numero = tela.ShowPesquisa(null);
            Assert.Empty(falhas);
            Assert.Equal("ARQ10001", numero);
        }

        [Fact]
        public void ProdutosSemPrecoEPesquisa()
        {
            // P100 has list price 12.5, P200 has 0, and P300 gets no ORCMAT row at all.
            Sql("orcamento.mdb", "insert into ORCMAT(orcmat_codigo, orcmat_descricao, OrcMatCorPesquisa, orcmat_preco_lista) values('P100', 'Prateleira', 'BR', 12.5)",
                "insert into ORCMAT(orcmat_codigo, orcmat_descricao, OrcMatCorPesquisa, orcmat_preco_lista) values('P200', 'Montante', 'BR', 0)");
            OrcamentosTests.NovaLinha(orcamento, "P100", 3);
            OrcamentosTests.NovaLinha(orcamento, "P200", 2);
            OrcamentosTests.NovaLinha(orcamento, "P300", 1);
            // Shown non-modally, so the checks run inline without Passos.
            using (var tela = new frmProdutosSemPreco(orcamento))
            {
                tela.Show();
                var grade = Campo<C1.Win.C1TrueDBGrid.C1TrueDBGrid>(tela, "dbgDados");
                Assert.Equal("Produtos sem Preço", tela.Text);
                // Only the lines with a zero price or no material are expected, so P200 and P300.
                // They are sorted because the grid order is not part of the check.
                Assert.Equal(new[] { "P200", "P300" }, grade.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["codigo"].Value.ToString()).OrderBy(c => c));
                Digitar(Campo<TextBox>(tela, "txtPesquisa"), "P3");
                Assert.Equal("P300", grade.Rows.Cast<DataGridViewRow>().Single().Cells["codigo"].Value);
                // A wildcard inside the text is searched for as itself.
                Digitar(Campo<TextBox>(tela, "txtPesquisa"), "P*0");
                Assert.Empty(grade.Rows.Cast<DataGridViewRow>());
            }
        }

        [Fact]
        public void EscolherMaterialExtraComPreco()
        {
            // Only ESP2 has a price row (900 in BR); ESP1 has none.
            Sql("ixtelix.mdb", "insert into PRDORC(Produto, Descricao, Unidade) values('ESP1', 'Balcão', 'pc')",
                "insert into PRDORC(Produto, Descricao, Unidade) values('ESP2', 'Vitrine', 'pc')",
                "insert into PrcPrd(Produto, Sigla_Cor, Preco) values('ESP2', 'BR', 900)");
            var tela = new frmMaterialExtra();
            Passos(falhas, () =>
            {
                var grade = Campo<C1.Win.C1TrueDBGrid.C1TrueDBGrid>(Aberto<frmMaterialExtra>(), "dbgDados");
                // In a LIKE pattern, 'Vit%ne' would match 'Vitrine', so an empty result requires
                // the percent sign to be matched as itself.
                Digitar(Campo<TextBox>(tela, "txtPesquisa"), "Vit%ne");
                Assert.Empty(grade.Rows.Cast<DataGridViewRow>());
                // Clearing the search must bring every row back, ESP2 included.
                Digitar(Campo<TextBox>(tela, "txtPesquisa"), "");
                int linha = grade.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["produto"].Value.Equals("ESP2")).Index;
                Assert.Equal(900.0, Convert.ToDouble(grade.Rows[linha].Cells["Preco"].Value));
                grade.Row = linha;
                Campo<ToolStripButton>(tela, "tsbtnSelecionar").PerformClick();
            });
            // Returns the selected row as a DataTable once the screen closes.
            DataTable escolhido = tela.ShowPesquisaCAD(null, "ixtelix.mdb");
            Assert.Empty(falhas);
            Assert.Equal("Vitrine", escolhido.Rows[0]["Descricao"]);
        }

        [Fact]
        public void ResumoDeCortesUmaLinhaPorCorteEExportacao()
        {
            Sql("orcamento.mdb", "insert into ORCMAT(orcmat_codigo, OrcMatCorPesquisa, orcmat_preco) values('P100', 'BR', 10)",
                "insert into ORCMAT(orcmat_codigo, OrcMatCorPesquisa, orcmat_preco) values('P200', 'BR', 20)");
            // The expected figures follow from grouping the first two lines, which share their
            // last two arguments: 3 * 10 + 2 * 20 = 70 and 1 * 10 = 10.
            OrcamentosTests.NovaLinha(orcamento, "P100", 3, 1, "7");
            OrcamentosTests.NovaLinha(orcamento, "P200", 2, 1, "7");
            OrcamentosTests.NovaLinha(orcamento, "P100", 1, 2, "8");
            string pasta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            var tela = new frmResumoCortes(orcamento);
            Passos(falhas,
                () =>
                {
                    var grade = Campo<C1.Win.C1TrueDBGrid.C1TrueDBGrid>(Aberto<frmResumoCortes>(), "dbgDados");
                    // The summary is one row over all cuts: qtde 2, minimum 10, maximum 70, mean
                    // (70 + 10) / 2 = 40, and a total label of 80.00.
                    DataRow corte = ((DataTable)grade.DataSource).Rows.Cast<DataRow>().Single();
                    Assert.Equal(2, corte["qtde"]);
                    Assert.Equal(10m, corte["minimo"]);
                    Assert.Equal(70m, corte["maximo"]);
                    Assert.Equal(40m, corte["medio"]);
                    Assert.Equal("80.00", Campo<Label>(tela, "lbTotalValor").Text);
                    // Set before the export, so confirming the folder dialog picks the temporary
                    // folder.
                    Campo<FolderBrowserDialog>(tela, "folderBrowserDialog1").SelectedPath = pasta;
                    // Posted, because exporting opens a modal dialog that would otherwise block
                    // this step.
                    Clicar(tela, Campo<ToolStripButton>(tela, "tsbExportarExcel"));
                },
                () =>
                {
                    // The export dialog is the newest visible form other than the screen. Its
                    // AcceptButton is clicked by a post because a message box follows.
                    Form dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != tela && f.Visible);
                    if (dialogo == null) throw new AindaNao();
                    tela.BeginInvoke((Action)((Button)dialogo.AcceptButton).PerformClick);
                },
                () => Responder(DialogResult.OK),
                () => tela.Close());
            tela.ShowDialog();
            Assert.Empty(falhas);
            // The file name carries the budget's file name, and the file holds a single
            // tab-separated line.
            Assert.Contains("A", File.ReadAllLines(Path.Combine(pasta, "ResumoCortes_orcamento.xls")).Single().Split('\t'));
        }

        [Fact]
        public void ProdutoEspecialEntraNoOrcamento()
        {
            // These rows link base IX to ixtelix.mdb, where the group, the colour BR and the
            // catalogue product CAT1 are seeded.
            Sql("comum.mdb", "insert into tblBase(Base, bancoUsar) values('IX', 'ixtelix')");
            Sql("ixtelix.mdb", "insert into PRDGRP(Grupo, Subgrupo, Descricao, Base) values(10, '95', 'Especiais', 'IX')",
                "insert into gen_acab(indice, nome, sigla) values(1, 'Branco', 'BR')",
                "insert into PRDORC(Produto, Descricao) values('CAT1', 'Do catálogo')");
            var tela = new frmProdutoEspecial(orcamento);
            string aviso = "";
            // The second step answers the warning, switches the code to ESP9 and posts OK again.
            // The third step answers the box that follows.
            Passos(falhas,
                () =>
                {
                    Aberto<frmProdutoEspecial>();
                    Campo<ComboBox>(tela, "cbGrupo").SelectedIndex = 0;
                    Campo<ComboBox>(tela, "cbCor").SelectedIndex = 0;
                    // With no code, OK sets an error on the code label instead of opening a
                    // dialog, so it is clicked directly.
                    Campo<Button>(tela, "btnOk").PerformClick();
                    Assert.NotEqual("", Campo<ErrorProvider>(tela, "err").GetError(Campo<Label>(tela, "lbCodigo")));
                    // CAT1 is a seeded catalogue code, and the first posted OK is expected to warn
                    // with 'Já existe'. The apostrophe in the description checks that the text
                    // survives SQL quoting.
                    Campo<TextBox>(tela, "txtCodigo").Text = "CAT1";
                    Campo<TextBox>(tela, "txtDescricao").Text = "Balcão d'água";
                    Campo<TextBox>(tela, "txtQtde").Text = "2";
                    Campo<TextBox>(tela, "txtItem").Text = "4";
                    Campo<TextBox>(tela, "txtValor").Text = "150";
                    Clicar(tela, Campo<Button>(tela, "btnOk"));
                },
                () => { aviso = Responder(DialogResult.OK); Campo<TextBox>(tela, "txtCodigo").Text = "ESP9"; Clicar(tela, Campo<Button>(tela, "btnOk")); },
                () => Responder(DialogResult.OK));
            tela.ShowDialog();
            Assert.Empty(falhas);
            Assert.Contains("Já existe", aviso);
            // Exactly one ORCDET line is expected, carrying the item, description, colour BR and
            // price entered in the form.
            DataRow det = new BusOrcdet(orcamento).Dados().Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(4, Convert.ToInt32(det["orcdet_item"]));
            Assert.Equal("Balcão d'água", det["orcdet_acessorio"]);
            Assert.Equal("BR", det["orcdet_cor"]);
            Assert.Equal(150m, Convert.ToDecimal(det["OrcDetPrecoLista"]));
            // The product also yields a single ORCGRID row and an ORCMAT material with the same
            // description.
            Assert.Single(new BusOrcGrid(orcamento).Dados().Tables[0].Rows);
            Assert.Equal("Balcão d'água", new BusOrcMat(orcamento).Dados().Tables[0].Rows[0]["orcmat_descricao"]);
            // Once its material is priced the line joins it: not without a price, and in the cuts summary.
            Sql("orcamento.mdb", "update ORCMAT set orcmat_preco = 150, orcmat_preco_lista = 150");
            Assert.Empty(new BusOrcGrid(orcamento).DadosSemPreco().Tables[0].Rows);
            // The cut total is quantity times price: 2 * 150 = 300.
            Assert.Equal(300m, Convert.ToDecimal(new BusOrcdet(orcamento).DadosCorteResumo().Tables[0].Rows.Cast<DataRow>().Single()["Total"]));
        }

        [Fact]
        public void CodigosTrocadosListaExcluiSalvaEImprime()
        {
            OrcamentosTests.NovaLinha(orcamento, "P900", 1);
            // Each action's CANCELAR statements set the ORCDET and ORCGRID codes to its own old
            // code. The final checks expect the line's code to end up as one of the deleted
            // actions' codes.
            foreach (string cod in new[] { "P100", "P200", "P300" })
                new ZALNONO.Orcamentos.BusAcoes(orcamento) { DESCRICAO = cod + " -> P900", COMANDO1 = "-", COMANDO2 = "-", CANCELAR1 = "update ORCDET set orcdet_codigo = '" + cod + "'", CANCELAR2 = "update ORCGRID set codigo = '" + cod + "'" }.Inserir();
            string pasta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            var tela = new frmCodigosTrocados(orcamento);
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grade = null;
            Passos(falhas,
                () =>
                {
                    grade = Campo<C1.Win.C1TrueDBGrid.C1TrueDBGrid>(Aberto<frmCodigosTrocados>(), "dbgDados");
                    // Until the three actions have loaded, the step is not ready.
                    if (grade.Rows.Count < 3) throw new AindaNao();
                    // The undo SQL column stays hidden, while the description column must be wider
                    // than its text in the grid's font.
                    Assert.False(grade.Splits[0].DisplayColumns["cancelar1"].Visible);
                    Assert.True(grade.Splits[0].DisplayColumns["descricao"].Width > TextRenderer.MeasureText("P100 -> P900", grade.Font).Width);
                    Digitar(Campo<TextBox>(tela, "txtPesquisa"), "P200");
                    Assert.Single(grade.Rows.Cast<DataGridViewRow>());
                    // '*' must be matched as itself, so 'P2*0' finds nothing.
                    Digitar(Campo<TextBox>(tela, "txtPesquisa"), "P2*0");
                    Assert.Empty(grade.Rows.Cast<DataGridViewRow>());
                    Digitar(Campo<TextBox>(tela, "txtPesquisa"), "");
                    grade.ClearSelection();
                    // The final check expects P300 to remain, so rows 0 and 1 must hold the P100
                    // and P200 actions.
                    grade.Rows[0].Selected = grade.Rows[1].Selected = true;
                    // Deleting asks for confirmation (Yes) and then reports (OK), both modally, so
                    // the click is posted.
                    Clicar(tela, Campo<ToolStripMenuItem>(tela, "tsmiExcluir"));
                },
                () => Responder(DialogResult.Yes),
                () => Responder(DialogResult.OK),
                () =>
                {
                    // The grid refresh may lag behind the last message box, so wait for the single
                    // remaining row.
                    if (grade.Rows.Count != 1) throw new AindaNao();
                    Campo<FolderBrowserDialog>(tela, "folderBrowserDialog1").SelectedPath = pasta;
                    Clicar(tela, Campo<ToolStripMenuItem>(tela, "tsmiSalvar"));
                },
                () =>
                {
                    Form dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != tela && f.Visible);
                    if (dialogo == null) throw new AindaNao();
                    tela.BeginInvoke((Action)((Button)dialogo.AcceptButton).PerformClick);
                },
                () => Responder(DialogResult.OK),
                () => Clicar(tela, Campo<ToolStripMenuItem>(tela, "tsmiImprimir")),
                () =>
                {
                    var previa = Aberto<frmImpressaoDBGrid>();
                    // The one remaining row must print on a single page.
                    Assert.Single(Campo<FlowLayoutPanel>(previa, "flpPaginas").Controls);
                    previa.Close();
                    tela.Close();
                });
            tela.ShowDialog();
            Assert.Empty(falhas);
            Assert.Equal("P300 -> P900", new ZALNONO.Orcamentos.BusAcoes(orcamento).Dados().Tables[0].Rows.Cast<DataRow>().Single()["DESCRICAO"]);
            // Either deleted action's undo may have run last, so the line's code may be P100 or
            // P200.
            Assert.Contains(new BusOrcdet(orcamento).Dados().Tables[0].Rows[0]["orcdet_codigo"].ToString(), new[] { "P100", "P200" });
            // The saved file has one line; fields 1 to 3 of the split are the remaining action's
            // DESCRICAO, COMANDO1 and COMANDO2.
            string[] salvo = File.ReadAllLines(Path.Combine(pasta, "CodigosTrocados_orcamento.txt")).Single().Split('|');
            Assert.Equal(new[] { "P300 -> P900", "-", "-" }, salvo.Skip(1).Take(3));
        }
            [Fact]
        public void JanelaPrincipalAbreOOrcamentoEAsTelas()
        {
            // The record's number equals the budget file's name, so once it is chosen the main
            // window's title must end with it.
            new BusOrclst { Orclst_numero = "orcamento", Orclst_cli_nome = "Mercado" }.Inserir();
            string anterior = Environment.CurrentDirectory;
            // The working directory is moved as in InicioTests and restored in finally, since the
            // main form is built against it.
            Environment.CurrentDirectory = Path.GetDirectoryName(dados.TrimEnd('\\'));
            try
            {
                var janela = new Arquitetura3d.frmArquitetura3D();
                // Menu clicks are posted, since each opens a modal screen on top of the main
                // window.
                Passos(falhas,
                    () => Clicar(janela, Campo<ToolStripMenuItem>(janela, "tsmiAbrirOrcamento")),
                    () =>
                    {
                        var grade = Campo<C1.Win.C1TrueDBGrid.C1TrueDBGrid>(Aberto<frmOrcamentoConsulta>(), "dbgDados");
                        if (grade.Rows.Count < 1) throw new AindaNao();
                        grade.Row = 0;
                        Campo<ToolStripButton>(Aberto<frmOrcamentoConsulta>(), "tsbSelecionar").PerformClick();
                    },
                    () =>
                    {
                        Assert.EndsWith("orcamento", janela.Text);
                        Clicar(janela, Campo<ToolStripMenuItem>(janela, "tsmiResumoCortes"));
                    },
                    () => Aberto<frmResumoCortes>().Close(),
                    () => janela.Close());
                // Returns when the last step closes the window; falhas is checked only after the
                // directory is restored.
                janela.ShowDialog();
            }
            finally
            {
                Environment.CurrentDirectory = anterior;
            }
            Assert.Empty(falhas);
        }
    }
}
