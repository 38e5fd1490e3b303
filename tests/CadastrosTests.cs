/*
 * Tests ZALNONO's business classes for people, budget reasons and statuses, product groups,
 * catalogs, price lists, common tables, form layouts, print models and test users. Each test
 * copies the databases with Bancos.Pasta. The constructor points BusPermissoes.DiretorioDados at
 * that copy and calls RetornaBancosSenhas before any Bus class is used. Most classes follow one
 * cycle: fill properties, call Inserir or Alterar, then Pesquisar, which loads the record into the
 * same object and sets ObteveRetorno. Dados-style methods return DataSets for lists. Preencher
 * fills empty string properties so inserts that need text in every column go through. Sql runs raw
 * statements for rows no class here writes.
 */
using System;
using System.Data;
using System.Linq;
using BLLControleUsuarioAplicacao;
using CamadaAcessoDados;
using ZALNONO;
using ZALNONO.Configuracoes;
using ZALNONO.IxteLix;
using ZALNONO.MobUsuario;
using Xunit;

namespace Tests
{
    /// <summary>ZALNONO outside Orcamentos: people, products, common tables and settings.</summary>
    public class CadastrosTests
    {
        /// <summary>
        /// The test's dados folder with a trailing '\'; database file names are appended to it
        /// directly.
        /// </summary>
        private readonly string dados;

        public CadastrosTests()
        {
            dados = Bancos.Pasta();
            BusPermissoes.DiretorioDados = dados;
            // Must run after DiretorioDados is set, since it reads the database folder the tests
            // just made.
            BusPermissoes.RetornaBancosSenhas();
        }

        private void Sql(string banco, params string[] comandos)
        {
            // Each statement opens its own AcessoDados on the named file in the test folder.
            foreach (string sql in comandos)
                new AcessoDados(dados + banco).ExecutarSQL(sql);
        }

        /// <summary>Gives every empty text property a value, as a screen whose required boxes are filled.</summary>
        private static T Preencher<T>(T registro, string texto = "-")
        {
            // Only readable and writable string properties are touched, and only when null or
            // empty. Numbers, dates and values already set stay as they are, so a record loaded by
            // Pesquisar keeps its data.
            foreach (var p in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite && p.CanRead))
                if (string.IsNullOrEmpty((string)p.GetValue(registro)))
                    p.SetValue(registro, texto);
            return registro;
        }

        [Fact]
        public void LayoutDoFormularioPorUsuario()
        {
            var ana = new BusConfiguracoesFormularios("ixtelix.mdb") { NomeFormulario = "frmOrcamento", IdUsuario = 1 };
            // Before any save, user 1 reads "$colunasGrid#" for this form.
            Assert.Equal("$colunasGrid#", ana.DadosByFormularioUsuario(true).Tables[0].Rows[0]["Configuracoes"]);
            ana.Configuracoes = "codigo:80";
            ana.AlterarConfiguracoes();
            new BusConfiguracoesFormularios("ixtelix.mdb") { NomeFormulario = "frmOrcamento", IdUsuario = 2, Configuracoes = "codigo:120" }.AlterarConfiguracoes();
            // Saving for user 2 leaves user 1's layout unchanged, so settings are kept per user
            // and form.
            Assert.Equal("codigo:80", ana.DadosByFormularioUsuario(true).Tables[0].Rows[0]["Configuracoes"]);
            Assert.Equal("codigo:120", new BusConfiguracoesFormularios("ixtelix.mdb") { NomeFormulario = "frmOrcamento", IdUsuario = 2 }.DadosByFormularioUsuario(false).Tables[0].Rows[0]["Configuracoes"]);
        }

        [Fact]
        public void SqlLivreNumBanco()
        {
            var generico = new BusGenerico("regras.mdb");
            generico.Comando("insert into TBLPAIS(PAISDESCRICAO) values('Brasil')");
            // The reader is already on the first row when returned, so the column can be read at
            // once; it is closed before the next query on the same database.
            var leitor = generico.Pesquisar("select * from TBLPAIS");
            Assert.True(generico.ObteveRetorno);
            Assert.Equal("Brasil", leitor["PAISDESCRICAO"]);
            leitor.Close();
            Assert.Single(generico.Dados("select * from TBLPAIS").Tables[0].Rows);
        }

        [Fact]
        public void PessoasClientesEEnderecos()
        {
            // On an empty table UltimoCodigo gives 0, so the new client gets code 0 + 7 = 7, which
            // the next line reads back. The CEP is stored as a number.
            var pescab = Preencher(new BusPescab { Pescab_codigo = new BusPescab().UltimoCodigo() + 7, Pescab_nome = "Mercado Central", Pescab_cep = 1310100 });
            pescab.InserirCliente();
            Assert.Equal(7, new BusPescab().UltimoCodigo());
            Assert.Equal("Mercado Central", new BusPescab().DadosCliente().Tables[0].Rows[0]["pescab_nome"]);

            var endereco = new BusPescli { Pescli_codigo = 7 };
            // Inserting the client creates a pescli row for the same code, which Pesquisar finds
            // here.
            endereco.Pesquisar();
            Assert.True(endereco.ObteveRetorno);
            // Filled only after Pesquisar, so loaded values survive and only empty text gets "-".
            Preencher(endereco);
            endereco.Pescli_et_endereco = "Rua das Flores";
            endereco.Pescli_comissao = 2.5;
            // Both CEP fields take the same numeric value.
            endereco.Pescli_et_cep = endereco.Pescli_cb_cep = 1310100;
            endereco.Alterar();
            Assert.Equal("Rua das Flores", new BusPescli().DadosGrid().Tables[0].Rows[0]["pescli_et_endereco"]);

            // The same code 7 gets a row in each role table: budget, project, supervisor and
            // seller.
            new BusPesorc { Pesorc_codigo = 7, Pesorc_desabilitado = true }.Inserir();
            new BusPesprj { Pesprj_codigo = 7, Pesprj_desabilitado = false }.Inserir();
            Preencher(new BusPessup { Pessup_codigo = 7, Pessup_comis_percentual = 3 }).Inserir();
            Preencher(new BusPesvnd { Pesvnd_codigo = 7, Pesvnd_comis_percentual = 4 }).Inserir();
            var orc = new BusPesorc { Pesorc_codigo = 7 };
            orc.Pesquisar();
            Assert.True(orc.Pesorc_desabilitado);
            var sup = new BusPessup { Pessup_codigo = 7 };
            sup.Pesquisar();
            Assert.Equal(3, sup.Pessup_comis_percentual);
            var vnd = new BusPesvnd { Pesvnd_codigo = 7 };
            vnd.Pesquisar();
            Assert.Equal(4, vnd.Pesvnd_comis_percentual);
            Assert.Single(new BusPesprj().Dados().Tables[0].Rows);
        }

        [Fact]
        public void MotivosESituacoesDoOrcamento()
        {
            new BusOrcmot { Mot_descricao = "Preço" }.Inserir();
            // 1 is the first autonumber in the new database, so it is the reason just inserted.
            var mot = new BusOrcmot { IdOrcMot = 1 };
            mot.Pesquisar();
            Assert.Equal("Preço", mot.Mot_descricao);
            mot.Mot_descricao = "Prazo";
            mot.Alterar();
            Assert.Equal("Prazo", new BusOrcmot().Dados().Tables[0].Rows[0]["mot_descricao"]);

            var novo = new BusOrcst { St_descricao = "Aprovado", St_flag_ativo = true };
            novo.Inserir();
            // Inserir sets St_codigo on novo, which is used here to read the record back.
            var st = new BusOrcst { St_codigo = novo.St_codigo };
            st.Pesquisar();
            Assert.True(st.ObteveRetorno);
            Assert.Equal("Aprovado", st.St_descricao);
            st.Excluir();
            Assert.Empty(new BusOrcst().Dados().Tables[0].Rows);
        }

        private static BusPrdgrp Grupo(int grupo, string subgrupo, string descricao)
        {
            // Common required values for a product group; Preencher fills its remaining text
            // columns.
            return Preencher(new BusPrdgrp { Grupo = grupo, Subgrupo = subgrupo, Descricao = descricao, RBase = "IX", Proposta_ordem = 1, Proposta_grupo = 1, RTFOPCAO = 1, GRUPO_CHECK = 1, PRDGRPCMPMULT = 1 });
        }

        [Fact]
        public void GruposDeProdutosEListasDeBancos()
        {
            // Maps base IX to the ixtelix database, which the combo lists below name after each
            // entry's '^'.
            Sql("comum.mdb", "insert into tblBase(Base, bancoUsar) values('IX', 'ixtelix')");
            Grupo(10, "00", "Gôndolas").Inserir();
            Grupo(10, "01", "Gôndola simples").Inserir();
            Preencher(new BusPrdgrpM("ixtelix.mdb") { Grupo = 20, Subgrupo = "00", Descricao = "Checkouts", NomeBase = "IX", Proposta_ordem = 1, Proposta_grupo = 1, RTFOPCAO = 1, GRUPO_CHECK = 1, PRDGRPCMPMULT = 1 }).Inserir();

            var simples = new BusPrdgrp { Grupo = 10, Subgrupo = "01" };
            simples.Pesquisar();
            Assert.Equal("Gôndola simples", simples.Descricao);
            simples.Descricao = "Gôndola de parede";
            simples.Alterar();
            // DadosGrupo returns only the "00" rows, one per group: 10 and 20.
            Assert.Equal(new[] { "Gôndolas", "Checkouts" }, new BusPrdgrp().DadosGrupo().Tables[0].Rows.Cast<DataRow>().Select(r => r["Descricao"].ToString()));
            Assert.Equal("Gôndola de parede", new BusPrdgrp().DadosSubGrupo(10).Tables[0].Rows[0]["Descricao"]);
            var m = new BusPrdgrpM("ixtelix.mdb") { Grupo = 10, Subgrupo = "00" };
            m.Pesquisar();
            Assert.Equal("Gôndolas", m.Descricao);

            Grupo(10, "95", "Especial").Inserir();
            // DadosCombo lists subgroups other than "00" as "group.subgroup -
            // description^database^…". Each entry is cut before its second '^' to compare.
            Assert.Equal(new[] { "10.01 - Gôndola de parede^ixtelix", "10.95 - Especial^ixtelix" }, new BusPrdgrp("comum.mdb").DadosCombo().Select(c => c.Substring(0, c.IndexOf('^', c.IndexOf('^') + 1))));
            // Of the two subgroups, only 10.95 comes back from DadosComboExtra.
            Assert.Equal("10.95 - Especial", new BusPrdgrp("comum.mdb").DadosComboExtra().Single().Split('^')[0]);

            new BusPrdgrpM("ixtelix.mdb") { Grupo = 10, Subgrupo = "01" }.Excluir();
            // Rows 10/00, 20/00 and 10/95 remain after 10/01 is deleted, so three.
            Assert.Equal(3, new BusPrdgrp().Dados().Tables[0].Rows.Count);
        }

        [Fact]
        public void EstadosEPaises()
        {
            Preencher(new BusTblPais { PAISDESCRICAO = "Brasil" }).Inserir();
            // Codes are strings here; "1" is the first country inserted.
            var pais = new BusTblPais { PAISCODIGO = "1" };
            pais.Pesquisar();
            Assert.Equal("Brasil", pais.PAISDESCRICAO);

            Preencher(new BusTabUF { Tabuf_descricao = "São Paulo", Tabuf_icms = 18, Tabuf_chave_cep = 1, PAISCODIGO = "1" }).Inserir();
            var uf = new BusTabUF { Tabuf_codigo = "1" };
            uf.Pesquisar();
            Assert.Equal("São Paulo", uf.Tabuf_descricao);
            uf.Tabuf_icms = 12;
            // Preencher again, so text columns left empty by Pesquisar don't block the update.
            Preencher(uf).Alterar();
            // ICMS comes back as 12 after the update; it is converted to double because the column
            // type may differ.
            Assert.Equal(12.0, Convert.ToDouble(new BusTabUF { Tabuf_codigo = "1" }.DadosByChave().Tables[0].Rows[0]["tabuf_icms"]));
            uf.Excluir();
            Assert.Empty(new BusTabUF().Dados().Tables[0].Rows);
        }
            [Fact]
        public void CatalogoDeProdutosAcabamentosEListasDePreco()
        {
            var especial = new BusPrdorc("ixtelix.mdb") { Produto = "ESP1", Descricao = "Balcão especial", Unidade = "pc", Cor_padrao = "BR", Situacao = "A", Altura = 950.5, Comprimento = 1200, Largura = 600, PrdOrcImagem = "", Preco = 1500 };
            especial.InserirProdutoEspecial();
            Sql("ixtelix.mdb", "insert into PrcPrd(Produto, Sigla_Cor, Preco) values('ESP1', 'BR', 1500)");
            // The lowercase code still finds ESP1.
            var produto = new BusPrdorc("ixtelix.mdb") { Produto = "esp1" };
            produto.Pesquisar();
            Assert.True(produto.ObteveRetorno);
            Assert.Equal(950.5, produto.Altura);
            Assert.Equal("Balcão especial", new BusPrdorc("ixtelix.mdb") { Produto = "ESP1" }.DadosByProduto().Tables[0].Rows[0]["Descricao"]);
            // The grid returns one row for ESP1 carrying the 1500 price from PrcPrd.
            DataRow comPreco = new BusPrdorc("ixtelix.mdb").DadosGrid().Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(1500.0, Convert.ToDouble(comPreco["Preco"]));

            Preencher(new BusGenAcab("ixtelix.mdb") { Nome = "Branco", Sigla = "BR", Indice = 1 }).Inserir();
            Preencher(new BusGenAcab("ixtelix.mdb") { Nome = "Preto", Sigla = "PT", Indice = 2 }).Inserir();
            Assert.Equal(2, new BusGenAcab("ixtelix.mdb").Dados().Tables[0].Rows.Count);
            Assert.Equal("Preto", new BusGenAcab("ixtelix.mdb") { Sigla = "PT" }.DadosBySigla().Tables[0].Rows[0]["nome"]);
            var acabamento = new BusGenAcab("ixtelix.mdb") { Nome = "Branco" };
            acabamento.Pesquisar();
            Assert.Equal("BR", acabamento.Sigla);

            Preencher(new BusPrccab("ixtelix.mdb") { Criacao = DateTime.Today, Utilizacao_ini = DateTime.Today.AddDays(-1), Utilizacao_fim = DateTime.Today.AddDays(30), Importacao = DateTime.Today, Observacao = "vigente" }).Inserir();
            Preencher(new BusPrccab("ixtelix.mdb") { Criacao = DateTime.Today, Utilizacao_ini = DateTime.Today.AddYears(-2), Utilizacao_fim = DateTime.Today.AddYears(-1), Importacao = DateTime.Today, Observacao = "vencida" }).Inserir();
            // Only the list whose use period covers today comes back; the one that ended a year
            // ago is left out.
            Assert.Equal("vigente", new BusPrccab("ixtelix.mdb").DadosListaPrecoValida().Tables[0].Rows.Cast<DataRow>().Single()["observacao"]);
        }

        [Fact]
        public void TabelasComuns()
        {
            Preencher(new BusTblBase { NomeBase = "IX", BancoUsar = "ixtelix" }).Inserir();
            var basePrd = new BusTblBase { NomeBase = "IX" };
            basePrd.Pesquisar();
            Assert.Equal("ixtelix", basePrd.BancoUsar);
            Sql("comum.mdb", "insert into tblGrupoBusca(GrupoBusca, Base) values('PRODUTOS', 'IX')");
            // "PRODUTOS" resolves through tblGrupoBusca to base IX, then through tblBase to
            // ixtelix, returned with ".mdb".
            Assert.Equal("ixtelix.mdb", BusPermissoes.BancoUsar("PRODUTOS"));

            Preencher(new BusTblOpcao { OpcaoChave = "ORCAMENTOVALORESFINAIS", OpcaoValor1 = "Frete" }).Inserir();
            var opcao = new BusTblOpcao { OpcaoChave = "ORCAMENTOVALORESFINAIS" };
            opcao.Pesquisar();
            Assert.True(opcao.ObteveRetorno);
            Assert.Equal("Frete", new BusTblOpcao().GetComumOpcaoChave("ORCAMENTOVALORESFINAIS", "", ""));
            // An unknown key gives back the default passed in.
            Assert.Equal("padrão", new BusTblOpcao().GetComumOpcaoChave("NAOEXISTE", "padrão", ""));

            Preencher(new ZALNONO.Configuracoes.BusVarusr { Varusrdescricao = "Altura padrão", Varusrtipo = 1, VARUSRVALOR = 2000 }).Inserir();
            var varusr = new ZALNONO.Configuracoes.BusVarusr { Varusrcodigo = "1" };
            varusr.Pesquisar();
            Assert.Equal(2000m, varusr.VARUSRVALOR);
            varusr.Varusrcodigo = "9";
            // Code 9 does not exist, so the same object reports no result.
            varusr.Pesquisar();
            Assert.False(varusr.ObteveRetorno);

            Preencher(new BusCfocfgcab { Perfil = "PADRAO", Idioma = "pt-BR" }).Inserir();
            // The lowercase profile still finds "PADRAO".
            var cab = new BusCfocfgcab { Perfil = "padrao" };
            cab.Pesquisar();
            Assert.Equal("pt-BR", cab.Idioma);

            Sql("comum.mdb", "insert into tab_cadastros(indice, descr_usu, tabela, tipo_usar) values(1, 'Clientes', 'Pescab', 'Pessoas')");
            // These classes take the folder without the trailing '\'.
            Assert.Equal("Clientes", new BusComumTabCadastros(dados.TrimEnd('\\')).DadosArvore().Rows[0]["descr_usu"]);
            Sql("config.mdb", "insert into Config_Geral(Perfil_Config, Dir_dwg, prefixo_orcamento) values('LOJA', 'desenhos', 'ARQ1')");
            var perfil = new BusConfigGeral(dados.TrimEnd('\\')) { PerfilConfig = "LOJA" };
            perfil.Pesquisar();
            Assert.Equal("ARQ1", perfil.Prefixo_orcamento);
            Assert.Single(perfil.Dados().Tables[0].Rows);
        }

        [Fact]
        public void ModeloDeImpressao()
        {
            Preencher(new BusCfoCfgGrupo(dados, "cfocfg.mdb") { Grupo = "PROPOSTA", PosX = 1, PosY = 1, Rot_Font = 1 }).Inserir();
            // Alterar takes group, field and value; here it sets the group's idioma to en-US.
            new BusCfoCfgGrupo(dados, "cfocfg.mdb").Alterar("PROPOSTA", "idioma", "en-US");
            var grupo = new BusCfoCfgGrupo(dados, "cfocfg.mdb") { Grupo = "PROPOSTA" };
            grupo.Pesquisar();
            Assert.Equal("en-US", grupo.Idioma);

            Preencher(new BusCfoCfgSecao(dados, "cfocfg.mdb") { Grupo = "PROPOSTA", Secao = "CAPA", Ordem_impressao = 2 }).Inserir();
            Preencher(new BusCfoCfgSecao(dados, "cfocfg.mdb") { Grupo = "PROPOSTA", Secao = "ITENS", Ordem_impressao = 1 }).Inserir();
            new BusCfoCfgSecao(dados, "cfocfg.mdb").Alterar("PROPOSTA", "CAPA", "3");
            // Sections come in print order: ITENS is 1, and CAPA went from 2 to 3.
            Assert.Equal(new[] { "ITENS", "CAPA" }, new BusCfoCfgSecao(dados, "cfocfg.mdb").DadosImpressao().Tables[0].Rows.Cast<DataRow>().Select(r => r["secao"].ToString()));

            new BusCfoCfgVariavel(dados, "cfocfg.mdb") { Grupo = "PROPOSTA", Secao = "CAPA", Item = "1", Variavel = "logo", Tipo = "T", Opcao = "-", VALOR = "logo.png" }.Inserir();
            new BusCfoCfgVariavel(dados, "cfocfg.mdb") { Grupo = "PROPOSTA", Secao = "CAPA", Item = "2", Variavel = "carta", Tipo = "T", Opcao = "-", VALOR = "carta.rtf" }.Inserir();
            var variavel = new BusCfoCfgVariavel(dados, "cfocfg.mdb") { Grupo = "PROPOSTA", Secao = "CAPA", Item = "1", Variavel = "logo", Tipo = "T", Opcao = "-", VALOR = "logo2.png" };
            // Alterar finds the row by group, section and item and replaces the VALOR with
            // logo2.png.
            variavel.Alterar();
            variavel.Pesquisar();
            Assert.True(variavel.ObteveRetorno);
            variavel.Grupo = "NENHUM";
            variavel.Pesquisar();
            Assert.False(variavel.ObteveRetorno);
            Assert.Equal(new[] { "logo2.png", "carta.rtf" }, new BusCfoCfgVariavel(dados, "cfocfg.mdb").DadosImpressao().Tables[0].Rows.Cast<DataRow>().Select(r => r["VALOR"].ToString()));
            // Of the two CAPA variables, only the carta.rtf row is returned.
            Assert.Equal("carta.rtf", new BusCfoCfgVariavel(dados, "cfocfg.mdb").DadosImpressaoRTF().Tables[0].Rows.Cast<DataRow>().Single()["VALOR"]);
        }

        [Fact]
        public void UsuariosEGruposDeTeste()
        {
            // Like the other folder-taking classes, these take the folder without the trailing
            // '\'.
            string pasta = dados.TrimEnd('\\');
            new ZALNONO.Usuarios.BusGrupoUsuarioTeste(pasta) { GrupoUsuario = "Testes" }.Inserir();
            new ZALNONO.Usuarios.BusUsuarioTeste(pasta) { IdGrupoUsuario = 1, NomeUsuario = "Ana" }.Inserir();
            var usuario = new ZALNONO.Usuarios.BusUsuarioTeste(pasta) { IdUsuario = 1 };
            usuario.Pesquisar();
            Assert.Equal("Ana", usuario.NomeUsuario);
            var grupo = new ZALNONO.Usuarios.BusGrupoUsuarioTeste(pasta) { IdGrupoUsuario = 1 };
            grupo.Pesquisar();
            Assert.Equal("Testes", grupo.GrupoUsuario);
            usuario.Excluir();
            Assert.Empty(new ZALNONO.Usuarios.BusUsuarioTeste(pasta).Dados().Tables[0].Rows);
        }
    }
}
