/*
 * Tests BusConfiguracoesBanco, which keeps one XML column-settings text per table in
 * ConfiguracoesTabelas and changes a database's schema. The tests work on the copy of
 * usuarios.mdb. The constructor sets the data folder and an empty profile in BusPermissoes before
 * the class is used. Settings are saved with Inserir, Alterar or AlterarByNomeTabela, read back
 * with Pesquisar by table name, and replaced from a spreadsheet. ImportarAlteracoes applies rows
 * of a DataTable as column additions or raw SQL and returns a count.
 */
using System;
using System.Data;
using System.IO;
using BLLConfiguradorSistema;
using BLLControleUsuarioAplicacao;
using Xunit;

namespace Tests
{
    /// <summary>BLLConfiguradorSistema: column settings of the tables, kept in ConfiguracoesTabelas, and schema changes.</summary>
    public class ConfiguracoesBancoTests
    {
        private readonly string dados;
        private readonly BusConfiguracoesBanco config;

        public ConfiguracoesBancoTests()
        {
            dados = Bancos.Pasta();
            BusPermissoes.DiretorioDados = dados;
            BusPermissoes.Perfil = "";
            // Banco is a full file path, unlike the Bus classes that take a file name.
            config = new BusConfiguracoesBanco { Banco = dados + "usuarios.mdb" };
        }

        /// <summary>
        /// Header, one column and footer. The title lands in nomeAmigavel-pt and "120" in tamanho,
        /// as the read-back checks.
        /// </summary>
        private static string Xml(string tabela, string titulo)
        {
            var c = new BusConfiguracoesBanco();
            return c.MontarCabecalhoXML(tabela).ToString()
                + c.MontarColunaXML("Login", titulo, "Login", "Usuario", "Acesso", "", "", "", "", "", "Sim", "Texto", "", "Sim", "1", "120")
                + c.MontarRodapeXML();
        }

        [Fact]
        public void ConfiguracaoDaTabelaEhCriadaGravadaELida()
        {
            config.NomeTabela = "Usuarios";
            config.Pesquisar();
            // Usuarios has no settings yet.
            Assert.False(config.ObteveRetorno);
            Assert.True(config.VerificarTabela("ConfiguracoesTabelas"));

            config.StringXML = Xml("Usuarios", "Acesso");
            config.Inserir();
            // The lowercase name still finds the row saved as "Usuarios".
            var lida = new BusConfiguracoesBanco { Banco = config.Banco, NomeTabela = "usuarios" };
            lida.Pesquisar();
            Assert.True(lida.ObteveRetorno);
            Assert.Equal(config.StringXML, lida.StringXML);
            var ds = new DataSet();
            ds.ReadXml(new StringReader(lida.StringXML));
            Assert.Equal("Acesso", ds.Tables["coluna"].Rows[0]["nomeAmigavel-pt"]);
            Assert.Equal("120", ds.Tables["coluna"].Rows[0]["tamanho"]);

            lida.StringXML = Xml("Usuarios", "Usuário");
            lida.Alterar();
            config.StringXML = Xml("Usuarios", "Nome de acesso");
            // Both objects update the same row, so the later AlterarByNomeTabela text wins over
            // the Alterar just before it.
            config.AlterarByNomeTabela();
            lida.Pesquisar();
            Assert.Contains("Nome de acesso", lida.StringXML);
            // An empty XML text makes Inserir throw.
            Assert.Throws<Exception>(() => new BusConfiguracoesBanco { Banco = config.Banco, NomeTabela = "Grupos", StringXML = "" }.Inserir());
        }

        [Fact]
        public void PlanilhaExcelAtualizaEIncluiConfiguracoes()
        {
            config.NomeTabela = "Clientes";
            config.Pesquisar();
            config.StringXML = "antigo";
            // Existing Clientes settings, which the spreadsheet import must overwrite.
            config.Inserir();

            config.ImportarPlanilhaExcel(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados", "configuracoes.xls"), "Configuracoes");

            var clientes = new BusConfiguracoesBanco { Banco = config.Banco, NomeTabela = "Clientes" };
            clientes.Pesquisar();
            // The existing Clientes row is replaced and a Produtos row is added.
            Assert.Equal("<tabela nome=\"Clientes\"></tabela>", clientes.StringXML);
            var produtos = new BusConfiguracoesBanco { Banco = config.Banco, NomeTabela = "Produtos" };
            produtos.Pesquisar();
            Assert.True(produtos.ObteveRetorno);
            Assert.Contains("codigo", produtos.StringXML);
        }

        [Fact]
        public void TabelasColunasEAlteracoesDoEsquema()
        {
            Assert.Contains("Usuarios", Colunas(config.NomeTabelas(), "TABLE_NAME"));
            Assert.Contains("Prefixo", Colunas(config.NomeColunasTabela("Usuarios"), "COLUMN_NAME"));
            Assert.True(config.NomeColunas("Niveis").Columns.Contains("Descricao"));
            // Clientes does not exist until the raw SQL row below creates it.
            Assert.False(config.VerificarTabela("Clientes"));

            // Loads the database passwords before schema changes are applied.
            BusPermissoes.RetornaBancosSenhas();
            var alteracoes = new DataTable();
            foreach (string coluna in new[] { "nome", "acao", "coluna", "tipo", "chavePrimaria", "instrucaoSQL" })
                alteracoes.Columns.Add(coluna);
            alteracoes.Rows.Add("", "InstrucaoSQL", "", "", "", "CREATE TABLE Clientes ([idCliente] COUNTER PRIMARY KEY, [Nome] TEXT(50))");
            alteracoes.Rows.Add("Clientes", "Incluir", "Nome", "", "", "");
            alteracoes.Rows.Add("Usuarios", "Incluir", "Codigo", "Autonumeracao", "Sim", "");
            alteracoes.Rows.Add("Usuarios", "Incluir", "Email", "", "", "");
            alteracoes.Rows.Add("Usuarios", "Incluir", "Nascimento", "DATETIME", "", "");
            // Five rows are given and four are counted.
            Assert.Equal(4, config.ImportarAlteracoes(alteracoes));
            // A column added with another type than autonumber takes the type the row gives.
            Assert.Equal("7", config.NomeColunasTabela("Usuarios").Select("COLUMN_NAME = 'Nascimento'")[0]["DATA_TYPE"].ToString());
            Assert.True(config.VerificarTabela("Clientes"));
            Assert.Contains("Email", Colunas(config.NomeColunasTabela("Usuarios"), "COLUMN_NAME"));
        }

        private static string Colunas(DataTable dt, string coluna)
        {
            // Values joined with a comma after each one, so Contains checks a name in the list.
            string lista = "";
            foreach (DataRow r in dt.Rows)
                lista += r[coluna] + ",";
            return lista;
        }
    }
}
