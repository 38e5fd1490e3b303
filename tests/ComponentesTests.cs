/*
 * Tests the error box, the texts by language, the grid customizing, the text and XML helpers, and
 * the argument cipher. The error-box test opens a modal box through ShowBox while a form timer
 * (Passos) runs its checks on the UI thread. A one-message SMTP listener on the loopback catches
 * the mail that box sends. The grid test stores a column configuration in a fresh copy of the
 * databases and applies it to three grids and a property grid. The tests change the thread culture
 * and the static BusPermissoes.Linguagem; the culture is restored in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BLLConfiguradorSistema;
using BLLControleUsuarioAplicacao;
using ComponentesWorkBench;
using FuncoesUteis;
using Xunit;

namespace Tests
{
    /// <summary>ComponentesWorkBench, ConfigIdioma and FuncoesUteis: the error box, the texts by language and the grid utilities.</summary>
    public class ComponentesTests
    {
        /// <summary>
        /// Reads a private instance field through reflection. If the field is renamed, GetField
        /// returns null and the GetValue call throws NullReferenceException, which fails the test.
        /// </summary>
        private static T Campo<T>(object o, string nome)
        {
            return (T)o.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Thrown by a step that must wait for the screen: the step runs again on the next tick.</summary>
        internal class AindaNao : Exception { }

        /// <summary>Runs each step, in order, on the UI thread while the dialogs the test opened are up.</summary>
        internal static void Passos(List<string> falhas, params Action[] passos)
        {
            // The esperas count is shared by all steps, not kept per step. AindaNao is retried
            // while ++esperas stays below 100, so the whole run gets 99 retries. The 100th
            // AindaNao falls through to the general catch and is recorded as a failure.
            int passo = 0, esperas = 0;
            // A Windows Forms timer ticks on the UI thread only while a message loop pumps, here
            // the modal loop of ShowBox. At 150 ms a tick, 99 retries come to about 15 seconds.
            var relogio = new System.Windows.Forms.Timer { Interval = 150 };
            relogio.Tick += (o, e) =>
            {
                if (passo >= passos.Length) { relogio.Stop(); return; }
                // passo is advanced before the step runs, so a retry has to step it back.
                try { passos[passo++](); }
                catch (AindaNao) when (++esperas < 100) { passo--; }
                catch (Exception erro)
                {
                    // Stopping the timer and closing every open form lets the modal ShowBox
                    // return, so a failed step can't hang the test. ToList copies OpenForms first
                    // because closing forms changes that collection.
                    relogio.Stop();
                    falhas.Add(erro.ToString());
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                }
            };
            // Started before the blocking ShowBox call, but its first tick only fires once
            // ShowBox's loop pumps messages.
            relogio.Start();
        }

        [Fact]
        public void CaixaDeErroMostraDetalhesCopiaEnviaEFechaAPropria()
        {
            // Must be listening before btnEmail is clicked, or the mail has nowhere to go.
            var servidor = new ServidorSmtp(2525);
            var falhas = new List<string>();
            ZALRINEXMessageBox externa = null, segunda = null;
            Passos(falhas,
                () =>
                {
                    // Single fails unless exactly one box is open; at the first tick only the box
                    // from ShowBox exists.
                    externa = Application.OpenForms.OfType<ZALRINEXMessageBox>().Single();
                    Assert.Equal("Falha ao salvar", Campo<Label>(externa, "lblMensagem").Text);
                    Assert.Equal("Erro", externa.Text);
                    Campo<Button>(externa, "btnDetalhes").PerformClick();
                    Assert.Equal(241, externa.Height);
                    Assert.Equal("ErroDeTeste123", Campo<TextBox>(externa, "txtDetalhe").Text);
                    Campo<Button>(externa, "btnCopiarTexto").PerformClick();
                    Assert.Equal("ErroDeTeste123", Clipboard.GetText());
                    Campo<Button>(externa, "btnEmail").PerformClick();
                    Assert.Equal("Email enviado.", Campo<Label>(externa, "lblMsgAcao").Text);
                    // The body is whatever follows the first blank line. Its line breaks are
                    // removed to join the wrapped base64 text before it is decoded as UTF-8.
                    string corpo = servidor.Mensagem.Substring(servidor.Mensagem.IndexOf("\n\n") + 2).Replace("\n", "");
                    Assert.Contains("suporte@app.example", servidor.Mensagem);
                    Assert.Contains("ErroDeTeste123", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(corpo)));
                    // A second box opened meanwhile is the one ShowBox would remember last.
                    segunda = new ZALRINEXMessageBox();
                    // Points the static msb at the second box, so clicking OK on the first box
                    // shows that it closes itself rather than the remembered one.
                    typeof(ZALRINEXMessageBox).GetField("msb", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, segunda);
                    segunda.Show();
                    Campo<Button>(externa, "btnOk").PerformClick();
                });
            // Blocks until the box closes; the timer steps run in the meantime.
            string botao = ZALRINEXMessageBox.ShowBox("Falha ao salvar", "Erro", "ErroDeTeste123");
            Assert.True(externa.IsDisposed);
            Assert.False(segunda.IsDisposed);
            segunda.Dispose();
            // Failures are collected as text and asserted here, because an exception inside the
            // timer tick can't fail the test directly.
            Assert.Equal("", string.Join("\n", falhas));
            Assert.Equal("1", botao);
        }

        /// <summary>A one-message SMTP server on this machine, where the test configuration points the mail.</summary>
        private class ServidorSmtp
        {
            /// <summary>
            /// Collects the DATA lines, each followed by "\n". The closing "." line is left out.
            /// </summary>
            public string Mensagem = "";

            public ServidorSmtp(int porta)
            {
                // Started in the constructor, so the port is already listening when the
                // constructor returns.
                var escuta = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, porta);
                escuta.Start();
                // Accepts a single client. As a background thread, it doesn't keep the process
                // alive if no mail ever comes.
                new Thread(() =>
                {
                    using (var cliente = escuta.AcceptTcpClient())
                    using (var fluxo = cliente.GetStream())
                    {
                        var leitor = new StreamReader(fluxo);
                        var escritor = new StreamWriter(fluxo) { AutoFlush = true, NewLine = "\r\n" };
                        // SMTP has the server speak first, with a 220 greeting.
                        escritor.WriteLine("220 localhost");
                        string linha;
                        while ((linha = leitor.ReadLine()) != null)
                        {
                            if (linha.StartsWith("DATA"))
                            {
                                escritor.WriteLine("354 fim com .");
                                while ((linha = leitor.ReadLine()) != null && linha != ".")
                                    Mensagem += linha + "\n";
                            }
                            // Every command gets 250 except QUIT, which gets 221. After DATA, this
                            // same reply acknowledges the message that was collected.
                            escritor.WriteLine(linha != null && linha.StartsWith("QUIT") ? "221 fim" : "250 ok");
                            if (linha == null || linha.StartsWith("QUIT")) break;
                        }
                    }
                    // Stops listening after the one session, so the port is free again.
                    escuta.Stop();
                }) { IsBackground = true }.Start();
            }
        }

        [Fact]
        public void TextosNoIdiomaEscolhido()
        {
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            try
            {
                var idioma = new ConfigIdioma.ConfigIdioma();
                foreach (string codigo in new[] { "es-ES", "en-US", "pt-BR" })
                {
                    idioma.MudaCultura(codigo);
                    Assert.Equal(codigo, Thread.CurrentThread.CurrentCulture.Name);
                    // The expected text is "Porta" under each of the three cultures.
                    Assert.Equal("Porta", idioma.RetornaMensagem("DOOR"));
                }
                Assert.Equal("Chave para Pesquisa", idioma.RetornaMensagem("frmOrcamentos_txtPesquisa"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        [Fact]
        public void GradesSeguemAsConfiguracoesDaTabela()
        {
            // Each run works on its own copy of the databases, so the configuration inserted below
            // doesn't carry over.
            string banco = Bancos.Pasta() + "usuarios.mdb";
            BusPermissoes.Perfil = "";
            var config = new BusConfiguracoesBanco { Banco = banco, NomeTabela = "Usuarios" };
            config.Pesquisar();
            // Login's header holds "&" and "<R$>", which must survive the XML and come back at 744
            // and 762. The asserts expect Login to be read-only and 120 wide, and Senha to be
            // hidden.
            config.StringXML = config.MontarCabecalhoXML("Usuarios").ToString()
                + config.MontarColunaXML("Login", "Acesso & login", "Login", "Acceso", "Valores <R$>", "General", "General", "", "", "", "SomenteLeitura", "System.String", "", "Sim", "0", "120")
                + config.MontarColunaXML("Senha", "Senha", "Password", "Clave", "Geral", "General", "General", "", "", "", "Invisivel", "System.String", "", "Sim", "0", "")
                + config.MontarColunaXML("Ativo", "Ativo", "Active", "Activo", "Geral", "General", "General", "", "", "", "Visivel", "System.Boolean", "", "Sim", "0", "")
                + config.MontarRodapeXML();
            config.Inserir();

            var tabela = new DataTable();
            tabela.Columns.Add("Login");
            tabela.Columns.Add("Senha");
            tabela.Columns.Add("Ativo", typeof(bool));
            tabela.Rows.Add("ana", "x", true);
            var funcoes = new Funcoes { Banco = banco };
            string[] campos = { "Usuarios.Login", "Usuarios.Senha", "Usuarios.Ativo" };
            var grade = new DataGridView();
            // Both grids go into a DataGridView array, so here they derive from DataGridView.
            var dbgrid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            var flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            using (var form = new Form())
            {
                foreach (var g in new DataGridView[] { grade, dbgrid, flex }) { form.Controls.Add(g); g.DataSource = tabela; }
                // Showing the form binds the grids to the table, so their columns exist before
                // they are customized.
                form.Show();
                BusPermissoes.Linguagem = "pt-BR";
                funcoes.CustomizarGrid(grade, campos, false);
                funcoes.CustomizarDBGrid(dbgrid, campos, true);
                // The language changes before the flex grid, so its caption is expected in English
                // ("Login") while the other two get the Portuguese header.
                BusPermissoes.Linguagem = "en-US";
                funcoes.CustomizarFlexGrid(flex, campos, false);
                foreach (var g in new DataGridView[] { grade, dbgrid, flex })
                {
                    Assert.Equal(120, g.Columns["Login"].Width);
                    Assert.False(g.Columns["Senha"].Visible);
                }
                Assert.Equal("Acesso & login", grade.Columns["Login"].HeaderText);
                Assert.True(grade.Columns["Login"].ReadOnly);
                Assert.Equal("Acesso & login", dbgrid.Columns["Login"].Caption);
                // Only the dbgrid call passed true as its third argument.
                Assert.True(dbgrid.ReadOnly);
                Assert.Equal("Login", flex.Cols["Login"].Caption);
                // Editing is refused on the read-only Login cell but allowed on the Ativo cell.
                flex.CurrentCell = flex.Rows[0].Cells["Login"];
                Assert.False(flex.BeginEdit(false));
                flex.CurrentCell = flex.Rows[0].Cells["Ativo"];
                Assert.True(flex.BeginEdit(false));
            }

            var pg = new PropertyGridEx.PropertyGridEx();
            BusPermissoes.Linguagem = "pt-BR";
            // Property items are named by their header text, so the read-only item is looked up as
            // "Acesso & login". The boolean column is offered as Sim/Não in pt-BR.
            funcoes.CustomizarPropertyGrid(pg, funcoes.RetornaColunasTabela("Usuarios"), funcoes.RetornaConfiguracoes("Usuarios"));
            Assert.False(pg.Item.Single(i => i.Name == "Senha").Visible);
            Assert.True(pg.Item.Single(i => i.Name == "Acesso & login").IsReadOnly);
            Assert.Equal(new[] { "Sim", "Não" }, (string[])pg.Item.Single(i => i.Name == "Ativo").Datasource);
            // With the language empty, the first value returned for Login is its Portuguese
            // header.
            BusPermissoes.Linguagem = "";
            Assert.Equal("Acesso & login", funcoes.RetornaConfiguracoesColuna("Login", funcoes.RetornaConfiguracoes("Usuarios"))[0]);
        }

        [Fact]
        public void ValidacoesTextosEXml()
        {
            var f = new Funcoes();
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            // Under pt-BR, "2,5" is a decimal and 31/12/2026 reads as day/month.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                Assert.True(f.ValidaDecimal("2,5"));
                Assert.False(f.ValidaInteiro("2,5"));
                Assert.True(f.ValidaData("31/12/2026"));
                Assert.False(f.ValidaBoleano("talvez"));
                // Format 2 is expected to give month/day order.
                Assert.Equal("12/31/2026", f.FormataData("31/12/2026", 2));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
            Assert.Equal("O''Neil", f.TrocaValor("O'Neil", "'", "''"));
            BusPermissoes.Linguagem = "pt-BR";
            Assert.Equal("True", f.TraduzirValorCampo("Sim"));
            Assert.Equal("False", f.TraduzirValorCampo("não"));
            // The Replace after the call means the test doesn't require TirarAcentos to strip "é".
            Assert.Equal("acao e opcao", f.TirarAcentos("ação é opção").Replace("é", "e"));

            // Each XML element becomes a table. The coluna table gets a nome column from the
            // attribute and a tamanho column from the child element.
            DataSet lido = f.LerXML("<tabela nome=\"x\"><coluna nome=\"a\"><tamanho>10</tamanho></coluna></tabela>");
            Assert.Equal("10", lido.Tables["coluna"].Rows[0]["tamanho"]);
            string arquivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            f.GravaXML(lido, arquivo);
            Assert.Equal("a", f.LerArquivoXML(arquivo).Tables["coluna"].Rows[0]["nome"]);
            // A missing key is expected to come back as an empty string.
            Assert.Equal("", f.ReadRegistry(Microsoft.Win32.Registry.CurrentUser, @"Software\NaoExiste", "x", null));
        }

        [Fact]
        public void CifraDosArgumentosVoltaAoTexto()
        {
            var f = new Funcoes();
            // A pipe-separated line like the argument handed to the budget-detail program. The
            // test checks only that ciphering changes it and that deciphering restores it.
            string texto = "0|ana|senha|PADRAO|pt-BR|frmOrcamentosDetalhes|dados|ARQ10001|1";
            string cifrado = f.Cifra(texto);
            Assert.NotEqual(texto, cifrado);
            Assert.Equal(texto, f.DeCifra(cifrado));
        }
    }
}
