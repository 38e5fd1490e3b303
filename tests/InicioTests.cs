/*
 * Checks start-up and the data layer: the main form's data paths and database passwords,
 * AcessoDados reading, writing and describing an .mdb database, the unit-to-scale mapping in
 * Projeto and RenreRel's Informacoes result. Several tests change static state (BusPermissoes,
 * Projeto, the working directory, the thread culture). The directory and the culture are put back
 * in finally blocks, so later tests start from the same place.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Arquitetura3d;
using BLLControleUsuarioAplicacao;
using CamadaAcessoDados;
using DadosProjeto;
using Xunit;

namespace Tests
{
    public class InicioTests
    {
        [Fact]
        public void IniciarCarregaAsSenhasDosBancosDoAppConfig()
        {
            string dados = Bancos.Pasta();
            string anterior = Environment.CurrentDirectory;
            // The parent of the data folder becomes the working directory, so the relative paths
            // asserted below resolve against it. TrimEnd drops the trailing backslash; without it
            // GetDirectoryName would return the data folder itself.
            Environment.CurrentDirectory = Path.GetDirectoryName(dados.TrimEnd('\\'));
            try
            {
                // Cleared first, so the Contains check below passes only if building the form and
                // asking for a password fill the list again.
                BusPermissoes.BancosSenhas = null;
                using (var form = new frmArquitetura3D())
                {
                    Assert.Equal(".\\dados\\", BusPermissoes.DiretorioDados);
                    Assert.Equal(".\\", BusPermissoes.DiretorioAplicacao);
                    BusPermissoes.RetornaSenhaBanco("comum.mdb");
                    // Entries start with the database file name and a bar, so this prefix picks
                    // out the one for comum.mdb.
                    Assert.Contains(BusPermissoes.BancosSenhas, b => b.StartsWith("comum.mdb|"));
                }
            }
            finally
            {
                Environment.CurrentDirectory = anterior;
            }
        }

        [Fact]
        public void AcessoDadosGravaLeESalvaUmDataSet()
        {
            string banco = Bancos.Pasta() + "comum.mdb";
            new AcessoDados(banco).ExecutarSQL("insert into tblBase(Base, bancoUsar) values('IX', 'ixtelix')");

            DataSet ds = new AcessoDados(banco).RetornaDataSet("select * from tblBase");
            Assert.Equal("ixtelix", ds.Tables[0].Rows[0]["bancoUsar"]);

            var bd = new AcessoDados(banco);
            bd.AbreConexao();
            // The filter uses 'ix' against the stored 'IX' and the column is read as BANCOUSAR, so
            // both the text comparison and the column lookup must ignore case.
            var reader = bd.ExecutarDataReader("select bancoUsar from tblBase where Base = 'ix'");
            Assert.True(reader.Read());
            Assert.Equal("ixtelix", reader["BANCOUSAR"]);
            reader.Close();
            bd.FechaConexao();

            bd = new AcessoDados(banco);
            var da = bd.RetornaDataAdapter("tblBase");
            var editar = new DataSet();
            da.Fill(editar, "tblBase");
            editar.Tables["tblBase"].Rows[0]["bancoUsar"] = "outro";
            // Rows.Add takes its values in column order, Base then bancoUsar.
            editar.Tables["tblBase"].Rows.Add("RG", "regras");
            bd.SalvaDataSet(da, editar, "tblBase");
            // Ordered by Base, 'IX' sorts before 'RG', so row 0 is the edited row ('outro') and
            // row 1 is the added one ('regras').
            DataTable salvo = new AcessoDados(banco).RetornaDataSet("select * from tblBase order by Base").Tables[0];
            Assert.Equal(new[] { "outro", "regras" }, new[] { salvo.Rows[0]["bancoUsar"], salvo.Rows[1]["bancoUsar"] });

            DataTable tabelas = new AcessoDados(banco).TabelasBanco();
            Assert.Contains(tabelas.Rows.Cast<DataRow>(), r => r["TABLE_NAME"].Equals("tblGrupoBusca"));
            // The table name is given in upper case, and the two columns are expected in the order
            // Banco, Senha.
            DataTable colunas = new AcessoDados(banco).ColunasTabelaBanco("TBLSENHA");
            Assert.Equal(new[] { "Banco", "Senha" }, new[] { colunas.Rows[0]["COLUMN_NAME"], colunas.Rows[1]["COLUMN_NAME"] });
        }

        [Fact]
        public void AcessoDadosRecusaSqlInvalido()
        {
            var bd = new AcessoDados(Bancos.Pasta() + "comum.mdb");
            // Assert.Throws matches the exact type, so ExecutarSQL must raise a plain Exception
            // rather than a subclass, and its message must still name the table.
            var erro = Assert.Throws<Exception>(() => bd.ExecutarSQL("insert into TabelaQueNaoExiste(x) values(1)"));
            Assert.Contains("TabelaQueNaoExiste", erro.Message);
        }

        [Fact]
        public void UnidadeDeMedidaDefineAEscalaDoProjeto()
        {
            // Millimetres give 0.001 and 10, metres give 1 and 0.01. In both cases FatorEscala
            // times MultiploEscala is 0.01.
            Projeto.UnidadeMedidas = "Milimetros";
            Assert.Equal(0.001, Projeto.FatorEscala);
            Assert.Equal(10, Projeto.MultiploEscala);
            Projeto.UnidadeMedidas = "Metros";
            Assert.Equal(1, Projeto.FatorEscala);
            Assert.Equal(0.01, Projeto.MultiploEscala);
        }

        [Fact]
        public void LicencaSemChaveNaoEhAutorizada()
        {
            // The culture is saved before Informacoes runs and restored afterwards, so any culture
            // left on the thread does not reach later tests.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            try
            {
                // A nonzero erro is what counts as not authorized.
                Assert.NotEqual(0, new RenreRel.RenreRel().Informacoes().erro);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }
    }
}
