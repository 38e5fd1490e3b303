/*
 * Exercises the budget data classes against one budget database file and the shared data folder,
 * using assertions to check how rows are written, read, changed and removed. The constructor
 * points BusPermissoes at the folder returned by Bancos.Pasta and loads the database passwords
 * before any business object is built. It also fixes the budget file path that every test uses.
 * The NovaLinha helper builds item lines through BusCriarOrcamento, filling orcgrid and orcdet in
 * one DataSet and saving both, so tests can check that the two tables stay in step. Several tests
 * expect the tables to start empty, and one switches the thread culture and restores it in a
 * finally block.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using BLLControleUsuarioAplicacao;
using CamadaAcessoDados;
using CriarOrcamento;
using ZALNONO.Orcamentos;
using Xunit;

namespace Tests
{
    /// <summary>ZALNONO.Orcamentos: the budget register in mob_usuario.mdb and the file of one budget.</summary>
    public class OrcamentosTests
    {
        /// <summary>
        /// File names are appended straight to this folder path with no separator, so the string
        /// from Bancos.Pasta is expected to end with one.
        /// </summary>
        private readonly string dados;
        private readonly string orcamento;

        public OrcamentosTests()
        {
            // xUnit builds a new instance for each test, so this setup runs before every test,
            // ahead of any Bus object.
            dados = Bancos.Pasta();
            // The data directory is set before RetornaBancosSenhas is called, and both run before
            // orcamento.mdb and comum.mdb are opened under this folder.
            BusPermissoes.DiretorioDados = dados;
            BusPermissoes.RetornaBancosSenhas();
            orcamento = dados + "orcamento.mdb";
        }

        /// <summary>
        /// Each command gets its own AcessoDados on the budget file and runs in the order given, so
        /// a row another command depends on must be listed first.
        /// </summary>
        private void Sql(params string[] comandos)
        {
            foreach (string sql in comandos)
                new AcessoDados(orcamento).ExecutarSQL(sql);
        }

        /// <summary>
        /// Writes to this test's budget file and keeps the default list price of 12.5.
        /// </summary>
        private void NovaLinha(string codigo, double qtde, int item = 1, string id = "7")
        {
            NovaLinha(orcamento, codigo, qtde, item, id);
        }

        /// <summary>Adds one line (item 1 of group 10.01, cut A, cad id 7) as the special product screen does;
        /// a line from the drawing has list price 0.</summary>
        internal static void NovaLinha(string orcamento, string codigo, double qtde, int item = 1, string id = "7", decimal precoLista = 12.5m)
        {
            // DadosByChave is called with a blank accessory and group 0 only to get tables with
            // the right columns. The tables are then renamed to the names that CriarOrcGrid and
            // OrcSalvarDados look them up by.
            var grid = new BusOrcGrid(orcamento) { Acessorio = " " };
            DataTable tabGrid = grid.DadosByChave().Tables[0];
            tabGrid.TableName = "orcgrid";
            DataTable tabDet = new BusOrcdet(orcamento) { Orcdet_grupo = 0 }.DadosByChave().Tables[0];
            tabDet.TableName = "orcdet";
            var ds = new DataSet();
            // Copies are added because a DataTable that already belongs to a DataSet cannot be
            // added to another one.
            ds.Tables.Add(tabGrid.Copy());
            ds.Tables.Add(tabDet.Copy());

            var criar = new BusCriarOrcamento { CaminhoOrcamento = orcamento };
            // The data adapters for both tables are fetched before the rows are built and are
            // passed back to OrcSalvarDados below.
            var daDet = criar.OrcRetornarDados("orcdet");
            var daGrid = criar.OrcRetornarDados("orcgrid");
            // The tests assert where the arguments land: group 10 and subgroup 01, cut A, id in
            // orcdet_nr_seq_crt and id_cad, qtde, colour BR, "Prateleira " plus the code as
            // acessorio, true in flag_imprimir, CAD in controleCad, and precoLista in both list
            // price columns.
            ds = criar.CriarOrcGrid(ds, "10", item, "A", id, "Prateleira " + codigo, 0, qtde, codigo, "BR", "", "", "", "12.5", 300, 900, 400, true, "10",
                "01", "", "DEPARTAMENTO", "SETOR", "UTILIZACAO", "", "", "", "", 0, "", "", "", false, false, false, 0, 0, 0, 2.5, "PRD",
                "NADA", "", precoLista, "", 0, 0, "", "", 0, "CAD");
            // Both tables must be saved, or orcdet and orcgrid no longer pair up line for line.
            criar.OrcSalvarDados(daDet, ds, "orcdet");
            criar.OrcSalvarDados(daGrid, ds, "orcgrid");
        }

        [Fact]
        public void RegistroDeOrcamentos()
        {
            // The prefix set here decides which rows DadosGridPorPrefixo returns. Of the three
            // numbers inserted below, only the two starting with ARQ1 match.
            BusPermissoes.PerfilPrefixo = "ARQ1";
            var lst = new BusOrclst();
            // With no register rows for the prefix, UltimoCodigo is expected to return the prefix
            // followed by 0000.
            Assert.Equal("ARQ10000", lst.UltimoCodigo("ARQ1"));
            new BusOrclst { Orclst_numero = "ARQ10001", Orclst_contato = "Ana", Orclst_loja = "Loja 1", Orclst_status = 1, Orclst_cadastro = new DateTime(2026, 3, 4), Orclst_email = true }.Inserir();
            new BusOrclst { Orclst_numero = "ARQ10002", Orclst_contato = "Bia" }.Inserir();
            // A number with a different prefix shows that UltimoCodigo still answers ARQ10002 and
            // that only DadosGrid counts this row.
            new BusOrclst { Orclst_numero = "OUT10001", Orclst_contato = "Caio" }.Inserir();
            Assert.Equal("ARQ10002", lst.UltimoCodigo("ARQ1"));

            // The number is searched in lower case; the test expects it to find the row stored as
            // ARQ10001.
            var achado = new BusOrclst { Orclst_numero = "arq10001" };
            achado.Pesquisar();
            Assert.True(achado.ObteveRetorno);
            Assert.Equal("Loja 1", achado.Orclst_loja);
            Assert.Equal(new DateTime(2026, 3, 4), achado.Orclst_cadastro);
            Assert.True(achado.Orclst_email);
            Assert.Equal(3, lst.DadosGrid().Tables[0].Rows.Count);
            Assert.Equal(2, lst.DadosGridPorPrefixo().Tables[0].Rows.Count);

            achado.Orclst_loja = "Loja 2";
            achado.Orclst_email = false;
            achado.Alterar();
            // Revision and drawing path are saved through AlterarRevisao, separate from Alterar;
            // the row read below shows both sets of changes.
            achado.Orclst_revisao = "B";
            achado.Orclst_caminho_dwg = "c:\\desenhos\\arq.dwg";
            achado.AlterarRevisao();
            DataRow linha = new BusOrclst { Orclst_numero = "ARQ10001" }.DadosByNumero().Tables[0].Rows[0];
            Assert.Equal("Loja 2", linha["orclst_loja"]);
            Assert.Equal("B", linha["orclst_revisao"]);
            Assert.Equal(false, linha["orclst_email"]);

            // Removal is by number, so a fresh search for ARQ10001 must come back without a
            // result.
            achado.Excluir();
            var excluido = new BusOrclst { Orclst_numero = "ARQ10001" };
            excluido.Pesquisar();
            Assert.False(excluido.ObteveRetorno);
        }

        [Fact]
        public void LinhasDeUmItemSaoCriadasNoOrcdetENoOrcgrid()
        {
            // With the defaults this is item 1, id 7, list price 12.5, and it must leave exactly
            // one row in each table.
            NovaLinha("P100", 3);

            DataRow det = new BusOrcdet(orcamento).Dados().Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(10, Convert.ToInt32(det["orcdet_grupo"]));
            Assert.Equal("01", det["orcdet_subgrupo"]);
            Assert.Equal("7", det["orcdet_nr_seq_crt"]);
            Assert.Equal(3.0, Convert.ToDouble(det["orcdet_qtde"]));
            Assert.Equal(12.5m, Convert.ToDecimal(det["OrcDetPrecoLista"]));
            Assert.Equal("BR", det["orcdetcorpesquisa"]);
            DataRow grid = new BusOrcGrid(orcamento).Dados().Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Prateleira P100", grid["acessorio"]);
            // The grid's own rows hold every number; Pesquisar reads them all.
            Sql("update ORCGRID set IDCJTO = 1, valor_unitario = 0, ORCGRID_PRC_ALTURA = 0, ORCGRID_PRC_COMPRIMENTO = 0, ORCGRID_PRC_LARGURA = 0, orcgrid_counter = 0");
            var achada = new BusOrcGrid(orcamento) { Acessorio = "Prateleira P100" };
            achada.Pesquisar();
            Assert.True(achada.ObteveRetorno);
            Assert.Equal("P100", achada.Codigo);
            // These asserts read the grid row fetched before the update above, so they check the
            // values as NovaLinha wrote them.
            Assert.Equal("10", grid["n_grupo"]);
            Assert.Equal("CAD", grid["controleCad"]);
            Assert.Equal(true, grid["flag_imprimir"]);

            // A second line for item 2 with id 8 and list price 0, the value a line from the
            // drawing gets.
            NovaLinha(orcamento, "P200", 1, 2, "8", 0m);
            // After the copy the ids 7 and 8 are expected back as 90 and 91, each keeping its
            // source price, 12.5 and 0, in both orcdet and orcgrid.
            new BusOrcdet(orcamento).CopiarOrcamento("9");
            Assert.Equal(new[] { "7:12.5", "8:0", "90:12.5", "91:0" }, new BusOrcdet(orcamento).Dados().Tables[0].Rows.Cast<DataRow>()
                .Select(r => r["orcdet_nr_seq_crt"] + ":" + Convert.ToDecimal(r["OrcDetPrecoLista"]).ToString(CultureInfo.InvariantCulture)).OrderBy(x => x));
            Assert.Equal(new[] { "7:12.5", "8:0", "90:12.5", "91:0" }, new BusOrcGrid(orcamento).Dados().Tables[0].Rows.Cast<DataRow>()
                .Select(r => r["id_cad"] + ":" + Convert.ToDecimal(r["OrcGridPrecoLista"]).ToString(CultureInfo.InvariantCulture)).OrderBy(x => x));

            // The material extra lookup finds a line by its cut id, text as the special product screen writes it.
            NovaLinha(orcamento, "P300", 1, 4, "ESPECIAL", 0m);
            // The lookup is expected to return item number 4 of the line whose cut id is the text
            // ESPECIAL.
            Assert.Equal(4, new BusOrcdet(orcamento).DadosMaterialExtra("ESPECIAL"));
        }
            [Fact]
        public void VisoesEEdicoesDasLinhasMantemOrcdetEOrcgridJuntos()
        {
            // Seeds a group header (subgroup 00) and subgroup 01, an item total of 150, and two
            // materials: P100 at price 10, list 12.5, unit pc; P200 at price 20, list 0.
            Sql("insert into PRDGRP(Grupo, Subgrupo, Descricao, Proposta_texto_item, Base) values(10, '00', 'Gôndolas', '', 'ixtelix')",
                "insert into PRDGRP(Grupo, Subgrupo, Descricao, Proposta_texto_item, Base) values(10, '01', 'Gôndola simples', 'Texto', 'ixtelix')",
                "insert into ORCITM(orcitm_grupo, orcitm_subgrupo, orcitm_item, orcitm_valor_total) values(10, '01', 1, 150)",
                "insert into ORCMAT(orcmat_codigo, orcmat_descricao, OrcMatCorPesquisa, orcmat_qtde, orcmat_preco, orcmat_preco_lista, ORCMAT_PRDUNIDADE) values('P100', 'Prateleira', 'BR', 4, 10, 12.5, 'pc')",
                "insert into ORCMAT(orcmat_codigo, orcmat_descricao, OrcMatCorPesquisa, orcmat_qtde, orcmat_preco, orcmat_preco_lista) values('P200', 'Montante', 'BR', 2, 20, 0)");
            // Three lines: P100 qty 3 and P200 qty 2 in item 1 with id 7, then P100 qty 1 in item
            // 2 with id 8.
            NovaLinha("P100", 3);
            NovaLinha("P200", 2);
            NovaLinha("P100", 1, 2, "8");
            var det = new BusOrcdet(orcamento);

            // One key per item, written group.subgroup.item, so the two item 1 lines give a single
            // key.
            Assert.Equal(new[] { "10.01.1", "10.01.2" }, det.DadosChave().Tables[0].Rows.Cast<DataRow>().Select(r => r["chave"].ToString()));
            // Only one ORCITM row exists, so the grid joins to exactly one item with its subgroup
            // description and total.
            DataRow item = det.DadosGrid().Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Gôndola simples", item["Descricao"]);
            Assert.Equal(150m, Convert.ToDecimal(item["orcitm_valor_total"]));
            // The detail view joins quantity and the ORCMAT unit, giving "3pc" for the P100 line.
            Assert.Contains("3pc", det.DadosDetalhesGrid().Tables[0].Rows.Cast<DataRow>().Select(r => r["qtde"].ToString()));
            // The cut summary uses orcmat_preco. For item 1, P100 3 × 10 = 30 plus P200 2 × 20 =
            // 40 gives 70.
            Assert.Equal(70m, Convert.ToDecimal(det.DadosCorteResumo().Tables[0].Select("orcdet_item = 1")[0]["Total"]));
            Assert.Equal("Gôndolas", det.DadosGrupos().Tables[0].Rows[0]["Descricao"]);
            // One material row per line, three in all.
            Assert.Equal(3, det.DadosMateriaisItens().Tables[0].Rows.Count);
            // Only P200, whose ORCMAT list price is 0, is expected, although the helper wrote 12.5
            // into every grid line.
            Assert.Equal(new[] { "P200" }, new BusOrcGrid(orcamento).DadosSemPreco().Tables[0].Rows.Cast<DataRow>().Select(r => r["codigo"].ToString()));

            // TrocarCodigo keeps colour BR. TrocarCor then changes only P100 from BR to PT. Both
            // tables are checked afterwards.
            det.TrocarCodigo("P200", "P300", "BR");
            det.TrocarCor("P100", "BR", "PT");
            Assert.Equal(new[] { "P100/PT", "P100/PT", "P300/BR" }, Linhas("orcdet_codigo", "orcdet_cor", new BusOrcdet(orcamento).Dados()));
            Assert.Equal(new[] { "P100/PT", "P100/PT", "P300/BR" }, Linhas("codigo", "cor", new BusOrcGrid(orcamento).Dados()));

            // Item 1 holds two lines (P100 and P300), so copying it to item 5 adds two rows to
            // each table.
            det.CopiarItem("10", "01", 1, 5);
            Assert.Equal(2, new BusOrcdet(orcamento).Dados().Tables[0].Select("orcdet_item = 5").Length);
            Assert.Equal(2, new BusOrcGrid(orcamento).Dados().Tables[0].Select("item = 5").Length);
            // Both item 1 lines use cut A and id 7, so removing that cut empties item 1. Removing
            // item 2 then leaves only the two item 5 copies.
            det.ExcluirCorte("10", "01", 1, "A", "7");
            det.ExcluirItem("10", "01", 2);
            Assert.Equal(new[] { 5, 5 }, new BusOrcdet(orcamento).Dados().Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["orcdet_item"])));
            Assert.Equal(new[] { 5, 5 }, new BusOrcGrid(orcamento).Dados().Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["item"])));
        }

        /// <summary>
        /// Sorts code/colour pairs so the comparison does not depend on the order rows are read.
        /// </summary>
        private static string[] Linhas(string codigo, string cor, DataSet ds)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[codigo] + "/" + r[cor]).OrderBy(x => x).ToArray();
        }

        [Fact]
        public void CabecalhoDoOrcamentoEClienteNovo()
        {
            // The budget starts with no header row, so the first search must find nothing.
            var cab = new BusOrcCab(orcamento);
            cab.Pesquisar();
            Assert.False(cab.ObteveRetorno);
            Sql("insert into ORCCAB(BANDEIRA, orccab_loja, orccab_Status) values('ZEN', 'Loja 1', 1)");
            cab.Pesquisar();
            Assert.True(cab.ObteveRetorno);
            Assert.Equal("Loja 1", cab.Orccab_loja);

            cab.Orccab_loja = "Loja 9";
            cab.ORCCAB_REFERENCIA = "Ref";
            // AlterarProjeto writes the shop and reference. AlterarDados takes a raw SET fragment;
            // here it stores a total of 99, read back below.
            cab.AlterarProjeto();
            cab.AlterarDados("orccab_total = 99");
            Assert.Equal("Loja 9", new BusOrcCab(orcamento) { BANDEIRA = "ZEN" }.DadosByChave().Tables[0].Rows[0]["orccab_loja"]);

            // A null client code makes AlterarCliente create a client. It assigns code 1, and the
            // client register in the data folder and BusPescab's last code then show that one
            // entry.
            cab.Orccab_cliente_Codigo = null;
            cab.Orccab_cliente_Nome = "Mercado Central";
            cab.Orccab_cliente_end_cep = "01310-100";
            cab.Orccab_municipio = "São Paulo";
            cab.AlterarCliente();
            Assert.Equal(1, cab.Orccab_cliente_Codigo);
            var pescab = new ZALNONO.MobUsuario.BusPescab();
            Assert.Equal(1, pescab.UltimoCodigo());
            DataRow lido = new BusOrcCab(orcamento).Dados().Tables[0].Rows[0];
            Assert.Equal("Mercado Central", lido["orccab_cliente_Nome"]);
            Assert.Equal(99m, Convert.ToDecimal(lido["orccab_total"]));
            Assert.Single(new ZALNONO.BusPescli(dados).Dados().Tables[0].Rows);
            // The header is removed straight through SQL, and Pesquisar must then report no result
            // again.
            Sql("delete from ORCCAB");
            cab.Pesquisar();
            Assert.False(cab.ObteveRetorno);
        }

        [Fact]
        public void LogEHistoricoDoOrcamento()
        {
            var data = new DateTime(2026, 5, 6, 7, 8, 9);
            new BusOrclog(orcamento) { Orclog_data = data, Orclog_time = data, Orclog_usuario = "ana", Orclog_linha = "incluiu item" }.Inserir();
            new BusOrclog(orcamento) { Orclog_data = data.AddDays(1), Orclog_time = data, Orclog_usuario = "bia", Orclog_linha = "trocou cor" }.Inserir();
            // The search is by date; the second entry is one day later, so only the first matches.
            var log = new BusOrclog(orcamento) { Orclog_data = data };
            log.Pesquisar();
            Assert.True(log.ObteveRetorno);
            Assert.Equal("ana", log.Orclog_usuario);
            log.Orclog_linha = "incluiu dois itens";
            log.Alterar();
            // The grid lists both entries' texts, the edited one first.
            Assert.Equal(new[] { "incluiu dois itens", "trocou cor" }, new BusOrclog(orcamento).DadosGrid().Tables[0].Rows.Cast<DataRow>().Select(r => r["orclog_linha"].ToString()));
            // Excluir removes the entry found by date, leaving one row.
            log.Excluir();
            Assert.Single(new BusOrclog(orcamento).Dados().Tables[0].Rows);

            new BusOrchist(orcamento) { Orchist_historico = "Revisão A" }.Inserir();
            var hist = new BusOrchist(orcamento) { Orchist_historico = "Revisão A" };
            hist.Pesquisar();
            Assert.True(hist.ObteveRetorno);
            hist.Excluir();
            hist.Pesquisar();
            Assert.False(hist.ObteveRetorno);
        }

        [Fact]
        public void ProcessoCartaETrocaDeCodigoDesfeita()
        {
            // RetornarProcesso reads the file set in Caminho, which is not the CaminhoOrcamento
            // property the helper uses.
            var criar = new BusCriarOrcamento { Caminho = orcamento };
            // With no process row the destination reads as 0.
            Assert.Equal(0, criar.RetornarProcesso("destino"));
            new BusProcesso(orcamento) { ProcessoOrigem = "111", ProcessoDestino = "222" }.Inserir();
            Assert.Equal(222, criar.RetornarProcesso("destino"));
            var processo = new BusProcesso(orcamento) { ProcessoDestino = "333" };
            // AtualizarDados("destino") is given no key, yet the test expects the single existing
            // row to change from 222 to 333.
            processo.AtualizarDados("destino");
            Assert.Equal(333, criar.RetornarProcesso("destino"));
            processo.ProcessoDestino = "999";
            // Searching by a destination that no row holds must give no result.
            processo.PesquisarPorProcessoDestino();
            Assert.False(processo.ObteveRetorno);

            new BusCartasRTF(orcamento) { Carta = "Proposta", RTF = "{\\rtf1 Prezado cliente}" }.Inserir();
            var carta = new BusCartasRTF(orcamento) { Carta = "Proposta" };
            carta.Pesquisar();
            Assert.Contains("Prezado", carta.RTF);
            carta.RTFImagem = new byte[] { 1, 2, 3 };
            carta.AlterarRTF();
            // The image bytes must come back unchanged when the row is read by its id.
            Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])new BusCartasRTF(orcamento) { IdCartaRTF = carta.IdCartaRTF }.DadosByChave().Tables[0].Rows[0]["RTFImagem"]);
            carta.ExcluirPorCarta();
            Assert.Empty(new BusCartasRTF(orcamento).Dados().Tables[0].Rows);

            NovaLinha("P100", 3);
            new BusOrcdet(orcamento).TrocarCodigo("P100", "P900", "BR");
            // Each action stores the commands that undo it. Here CANCELAR1 and CANCELAR2 put P100
            // back in both tables.
            new ZALNONO.Orcamentos.BusAcoes(orcamento) { DESCRICAO = "P100 -> P900", COMANDO1 = "-", COMANDO2 = "-", CANCELAR1 = "update ORCDET set orcdet_codigo = 'P100' where orcdet_codigo = 'P900'", CANCELAR2 = "update ORCGRID set codigo = 'P100' where codigo = 'P900'" }.Inserir();
            // Removing action 1 is expected to run its undo commands, so both tables show P100
            // again and the action list is empty.
            new ZALNONO.Orcamentos.BusAcoes(orcamento) { SEQUENCIAL = 1 }.Excluir();
            Assert.Equal("P100", new BusOrcdet(orcamento).Dados().Tables[0].Rows[0]["orcdet_codigo"]);
            Assert.Equal("P100", new BusOrcGrid(orcamento).Dados().Tables[0].Rows[0]["codigo"]);
            Assert.Empty(new ZALNONO.Orcamentos.BusAcoes(orcamento).Dados().Tables[0].Rows);
        }
            [Fact]
        public void MateriaisFatoresECalculoDoOrcamento()
        {
            // The budget screens switch the culture so: numbers go into the SQL with a decimal comma.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            // The culture is saved before the switch so the finally block can restore it.
            new ConfigIdioma.ConfigIdioma().MudaCultura("pt-BR");
            try
            {
                Sql("insert into PRDGRP(Grupo, Subgrupo, Descricao) values(10, '00', 'Gôndolas')");
                var mat = new BusOrcMat(orcamento);
                mat.Inserir("P100", "BR", "Prateleira", "BR");
                // A second insert of the same code and colour must not add a row.
                mat.Inserir("P100", "BR", "Prateleira", "BR");
                Assert.Single(mat.Dados().Tables[0].Rows);
                mat.Pesquisar("P100", "BR");
                Assert.True(mat.ObteveRetorno);
                // With qty 4, price 10 and list 12, the details give 4 × 10 = 40 for sale and 4 ×
                // 12 = 48 for list.
                Sql("update ORCMAT set OrcMatGrupo = 10, orcmat_qtde = 4, orcmat_preco = 10, orcmat_preco_lista = 12");
                DataRow total = mat.DadosDetalhesOrcamento().Tables[0].Rows[0];
                Assert.Equal(40m, Convert.ToDecimal(total["precovenda"]));
                Assert.Equal(48m, Convert.ToDecimal(total["precolista"]));

                new BusOrcFator(orcamento) { Fator = "A", DescricaoFator = "Varejo", Ativo = false }.Inserir();
                new BusOrcFator(orcamento) { Fator = "B", DescricaoFator = "Atacado", Ativo = true }.Inserir();
                // Only factor A is marked active here, and the search below expects its
                // description, so B is taken to be no longer active.
                new BusOrcFator(orcamento) { Fator = "A", Ativo = true }.AlterarFatorAtivo();
                var ativo = new BusOrcFator(orcamento);
                ativo.PesquisarFatorAtivo();
                Assert.Equal("Varejo", ativo.DescricaoFator);
                // The grid description joins the factor letter and its text with " - ".
                Assert.Contains("A - Varejo", new BusOrcFator(orcamento).DadosGrid().Tables[0].Rows.Cast<DataRow>().Select(r => r["Descricao"].ToString()));
                new BusOrcFatorGrupo(orcamento) { Grupo = 10, FatorChave = "A", Fator = 1.25m, Formula = "" }.AtualizarFator();
                // A second update for the same group and factor key replaces the value, leaving
                // one row with 1.75.
                new BusOrcFatorGrupo(orcamento) { Grupo = 10, FatorChave = "A", Fator = 1.75m, Formula = "" }.AtualizarFator();
                DataRow fator = new BusOrcFatorGrupo(orcamento).DadosAtivo().Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal(1.75m, Convert.ToDecimal(fator["fator"]));

                // The option lists the names separated by '|', with a trailing separator that
                // gives no extra entry.
                new AcessoDados(dados + "comum.mdb").ExecutarSQL("insert into tblOpcao(OpcaoChave, OpcaoValor1) values('ORCAMENTOVALORESFINAIS', 'Frete|Mão de obra|')");
                DataTable valores = new BusOrcVarCalculo(orcamento).CarregarValoresAdicionais().Tables[0];
                // Print keys wrap each name in '#' with spaces removed, so "Mão de obra" becomes
                // #Mãodeobra#.
                Assert.Equal(new[] { "#Frete#", "#Mãodeobra#" }, valores.Rows.Cast<DataRow>().Select(r => r["ChaveImpressao"].ToString()));
                var frete = new BusOrcVarCalculo(orcamento) { Chave = "Frete" };
                frete.PesquisarPorChave();
                frete.Valor = 80.5m;
                frete.AlterarValor();
                Assert.Equal(2, new BusOrcVarCalculo(orcamento).DadosAdicionais().Tables[0].Rows.Count);
                Assert.Equal(80.5m, Convert.ToDecimal(new BusOrcVarCalculo(orcamento).CarregarValoresAdicionais().Tables[0].Select("Chave = 'Frete'")[0]["Valor"]));

                new BusOrccal(orcamento) { Orccal_grupo = 10, Orccal_nr_vezes = 2, Orccal_tipo_calculo = "M", Orccal_valor = 2.5m }.Inserir();
                // The search uses Orccal_fator 1, which the insert did not set, and still expects
                // the row just written.
                var cal = new BusOrccal(orcamento) { Orccal_fator = 1 };
                cal.Pesquisar();
                Assert.Equal(2, cal.Orccal_nr_vezes);
                Assert.Equal(2.5m, cal.Orccal_valor);
                new BusOrcprc(orcamento) { VBase = "IX", Lista_precos = "L1" }.Inserir();
                // The base is searched in lower case and must match the row stored as IX.
                var prc = new BusOrcprc(orcamento) { VBase = "ix" };
                prc.Pesquisar();
                Assert.Equal("L1", prc.Lista_precos);
                new BusVarusr(orcamento) { Varusrcodigo = "ALT", Varusrvalor = "2000", RECALCULAR = true }.Inserir();
                var varusr = new BusVarusr(orcamento) { Varusrcodigo = "ALT" };
                varusr.Pesquisar();
                Assert.True(varusr.RECALCULAR);
                Assert.Equal("2000", varusr.Varusrvalor);
            }
            finally
            {
                // Restores the culture so later tests on this thread parse and format numbers as
                // before.
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        /// <summary>A group of products with every field its validation asks for.</summary>
        private BusPrdgrpO NovoGrupo(string subgrupo, string descricao)
        {
            // Both groups use group 3 and base ixtelix, so they differ only by subgroup and
            // description.
            return new BusPrdgrpO(orcamento)
            {
                Grupo = 3, Subgrupo = subgrupo, Descricao = descricao, BancoUsar = "ixtelix", NomeBase = "IX", Data_preco_cor = new DateTime(2026, 1, 2),
                GRUPO_CHECK = 1, GrupoBusca = "PRODUTOS", Proposta_descricao = "d", Proposta_grupo = 1, Proposta_imagem = "i", Proposta_ordem = 1,
                Proposta_texto_base = "b", Proposta_texto_item = "t", RTFCAMINHO = "r", RTFCAMPOSESPECIAIS = "e", RTFCAMPOSNORMAIS = "n", RTFOPCAO = 1,
                Tipo_cad = "c", Tipo_produto = "p", VARUSR = "v", PRDGRP_IMPRIMIR_PELO = "x", DSCFAT = "f", PRDGRP_OUTROS = "o", PRDGRPCMPMULT = 1
            };
        }

        [Fact]
        public void GruposDeProdutosDoOrcamento()
        {
            NovoGrupo("00", "Tubos").Inserir();
            NovoGrupo("01", "Tubo redondo").Inserir();
            // Only subgroup 01 appears in the combo; the 00 row is left out. The identifier is
            // group.subgroup.base, and the name pads the group to two digits.
            DataRow combo = new BusPrdgrpO(orcamento).DadosCombo().Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("3.01.ixtelix", combo["Identificador"]);
            Assert.Equal("03.01 - Tubo redondo", combo["Nome"]);

            // Blank subgroup and description leave Agrupamento as the only key. The value 2 is
            // expected to find the second group inserted.
            var grupo = NovoGrupo("", "");
            grupo.Agrupamento = "2";
            grupo.Pesquisar();
            Assert.True(grupo.ObteveRetorno);
            Assert.Equal("Tubo redondo", grupo.Descricao);
            grupo.Descricao = "Tubo oval";
            grupo.Alterar();
            Assert.Equal("Tubo oval", new BusPrdgrpO(orcamento) { Agrupamento = "2" }.DadosByChave().Tables[0].Rows[0]["Descricao"]);
            // Removing that group leaves only the 00 group.
            grupo.Excluir();
            Assert.Single(new BusPrdgrpO(orcamento).Dados().Tables[0].Rows);
        }
    }
}
