/*
 * Runs any SQL text against one database file whose path and password come from
 * BLLControleUsuarioAplicacao.BusPermissoes, returning either nothing, an open reader already on
 * its first row, or a filled DataSet. Each call builds a new AcessoDados from the stored path and
 * password, and Pesquisar also records in ObteveRetorno whether any row came back.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace ZALNONO
{
    public class BusGenerico : IDisposable
    {
        #region Variáveis

        private CamadaAcessoDados.AcessoDados bd;
        private string caminho = "";
        private string senha = "";
        private bool disposed = false;
        private bool obteveRetorno = false;
        
        #endregion

        #region Construtores

        public BusGenerico() // Construtor default
        {
        }

        public BusGenerico(string banco)
        {
            // The path is DiretorioDados with banco appended exactly as given, and the password is
            // looked up by that same banco name, so banco must be a name the permissions class
            // knows.
            caminho = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados + banco;
            senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(banco);
        }

        // Destrutor da classe.
        ~BusGenerico()
        {
            Dispose(false);
        }
        #endregion

        #region Propriedades

        /// <summary>
        /// False until Pesquisar runs; after that it reflects only the most recent Pesquisar, since
        /// Comando and Dados never change it.
        /// </summary>
        public bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }

        #endregion

        #region Métodos

        public void Dispose()
        {
            Dispose(true);
            // uso o GC.SuppressFinalize para que o objeto não possa ser
            // jogado na saída do GC.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
        // Verifica se Dispose já foi chamado.
            if (!this.disposed)
                // Se disposing é true, dispose em todo os outros objetos gerenciados.
                if (disposing)
                {
                }
            disposed = true;
        }

        public void Comando(string sql)
        {
            bd = new CamadaAcessoDados.AcessoDados(caminho, senha);

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception erro)
            {
                // Any failure comes out as a plain Exception whose message is the whole ToString
                // text of the original, stack trace included.
                throw new Exception(erro.ToString());
            }
        }

        /// <summary>
        /// Returns the reader still open and already advanced to the first row when one exists, so
        /// callers read the current row without calling Read first; calling Read again moves to the
        /// second row. Closing the reader is left to the caller.
        /// </summary>
        public OleDbDataReader Pesquisar(string sql)
        {
            bd = new CamadaAcessoDados.AcessoDados(caminho, senha);

            OleDbDataReader registrosSelecionados;

            try
            {
                bd.AbreConexao();
                registrosSelecionados = bd.ExecutarDataReader(sql);

                if (registrosSelecionados.HasRows)
                {
                    registrosSelecionados.Read();
                    obteveRetorno = true;
                }
                else
                {
                    obteveRetorno = false;
                }
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            return registrosSelecionados;
        }

        public DataSet Dados(string sql)
        {
            DataSet dados = new DataSet();

            bd = new CamadaAcessoDados.AcessoDados(caminho, senha);

            try
            {
                dados = bd.RetornaDataSet(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            return dados;
        }

        #endregion

    }
}
