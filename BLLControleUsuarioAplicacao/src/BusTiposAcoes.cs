using System;
using System.Data;
using System.Data.OleDb;

using CamadaAcessoDados;

namespace BLLControleUsuarioAplicacao
{    
    /// <summary>
    /// Business object for the TiposAcoes table. Set the properties, then call a method. Each
    /// method builds a new AcessoDados on usuarios.mdb under BusPermissoes.DiretorioDados and keeps
    /// it in bd.
    /// </summary>
    public class BusTiposAcoes : IDisposable, IBLLControleUsuarioAplicacao
    {
        #region Atributos

        // objeto para herdar a classe de acesso a dados
        private AcessoDados bd;

        // diretorio
        private string caminho = BusPermissoes.DiretorioDados + "usuarios.mdb";

        // seta se já foi disposed
        private bool disposed = false;

        // retorno da pesquisa
        bool obteveRetorno = false;

        // variaveis temporarias
        private int idTipoAcao;
        private string tipoAcao;
        private string observacoes;

        #endregion
        
        #region Constructor e Destructor

        // construct e destruct
        public BusTiposAcoes()
        {
        }
        /// <summary>
        /// The finalizer only marks the object disposed, since no field here is released by
        /// Dispose.
        /// </summary>
        ~BusTiposAcoes()
        {
            Dispose(false);
        }

        #endregion

        #region IDisposable Members

        // dispose public que chama dispose private passando true
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is skipped.
            GC.SuppressFinalize(this);
        }

        //dispose private para excluir da memoria os objetos simples
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                }
            }
            // Runs on every call, so calling Dispose more than once changes nothing.
            disposed = true;
        }

        #endregion

        // retorno da pesquisa obtevedados
        public bool ObteveRetorno
        {
            // Only Pesquisar changes this. It stays false until a Pesquisar finds a row, and it
            // keeps its last value if a search throws.
            get { return obteveRetorno; }
        }

        #region Propriedades

        /// <summary>
        /// Must be greater than 0 for Alterar, Excluir, Pesquisar and DadosByChave. Inserir ignores
        /// it.
        /// </summary>
        public int IdTipoAcao
        {
            get { return idTipoAcao; }
            set { idTipoAcao = value; }
        }

        public string TipoAcao
        {
            get { return tipoAcao; }
            set { tipoAcao = value; }
        }

        public string Observacoes
        {
            get { return observacoes; }
            set { observacoes = value; }
        }

        #endregion

        #region metodos

        /// <summary>
        /// Método para inserir no banco de dados
        /// </summary>
        public void Inserir()
        {
            // valido campos obrigatorios
            if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            string sql = "insert into TiposAcoes(TipoAcao, Observacoes) values('" + TrataAspas(TipoAcao) + "','" + TrataAspas(Observacoes) + "')";

            // ValidaCamposObrigatorios returns true when TipoAcao is blank after Trim, hence the
            // throw on true. A null TipoAcao throws NullReferenceException inside that check
            // instead.
            try
            {
                // executo e aguardo o retorno
                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                // The rethrown Exception carries ex.ToString() as its message, so callers get the
                // original type and stack text in Message and no InnerException.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Método para alterar um registro no banco de dados
        /// </summary>
        public void Alterar()
        {
            // valido campos obrigatorios
            if (IdTipoAcao <= 0) throw new Exception("Informe a chave do registro a ser alterado.");

            // valido campos obrigatorios
            if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            string sql = "update TiposAcoes set TipoAcao='" + TrataAspas(TipoAcao) + "',Observacoes='" + TrataAspas(Observacoes) + "' where IdTipoAcao=" + IdTipoAcao;

            // Both columns are always written. A null Observacoes is concatenated as an empty
            // string, so it is stored as ''.
            try
            {
                // executo e aguardo o retorno
                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Método para excluir um registro no banco de dados
        /// </summary>
        public void Excluir()
        {
            // valido campos obrigatorios
            if (IdTipoAcao <= 0) throw new Exception("Informe a chave do registro a ser excluido.");

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            string sql = "delete * from TiposAcoes where IdTipoAcao=" + IdTipoAcao;

            try
            {
                // executo e aguardo o retorno
                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Método para pesquisar um registro
        /// </summary>
        public void Pesquisar()
        {
            // valido campos obrigatorios      
            if (IdTipoAcao <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");

            string sql;
            OleDbDataReader reader;

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            sql = "select * from TiposAcoes where IdTipoAcao=" + IdTipoAcao;

            try
            {
                // execulta o comando no banco retornando o OleDataReader
                reader = bd.ExecutarDataReader(sql);

                // Only the first returned row is copied. When nothing matches, only ObteveRetorno
                // changes and the properties keep their previous values.
                if (reader.HasRows)
                {
                    reader.Read();

                    // preenche retorno da pesquisa obtevedados como true
                    obteveRetorno = true;

                    // preencho os dados que o usuario pesquisou
                    IdTipoAcao = Convert.ToInt32(reader["idTipoAcao"]);
                    // ToString on a DBNull column gives an empty string, so null columns come back
                    // as "".
                    TipoAcao = reader["TipoAcao"].ToString();
                    Observacoes = reader["Observacoes"].ToString();
                    
                }
                else
                {
                    // preenche retorno da pesquisa obtevedados como false
                    obteveRetorno = false;
                }
            }

            // exibe uma excessão caso não ocorrer com sucesso
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            // fecha conexão recordset
            reader.Close();

            reader.Dispose();
        }

        /// <summary>
        /// Método para consultar os registros no banco de dados
        /// </summary>
        public DataSet Dados()
        {
            //Cria um DataSet
            DataSet dts = new DataSet();

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            string sql = "select * from TiposAcoes order by Ordem";

            // Rows come back sorted by the Ordem column.
            try
            {
                // executa o comando sql e joga o retorno no dts
                dts = bd.RetornaDataSet(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            // retorna o dataset preenchido
            return dts;
        }
        
        /// <summary>
        /// Método para consultar os registros no banco de dados
        /// </summary>
        public DataSet DadosByChave()
        {
            //Cria um DataSet
            DataSet dts = new DataSet();

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            // valido campos obrigatorios
            if (IdTipoAcao <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");

            //Monto o comando em SQL
            string sql = "select * from TiposAcoes where IdTipoAcao=" + IdTipoAcao;

            // bd is created before the IdTipoAcao check above, so it is replaced even when the
            // check throws.
            try
            {
                // executa o comando sql e joga o retorno no dts
                dts = bd.RetornaDataSet(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            // retorna o dataset preenchido
            return dts;
        }
        #endregion

        #region Tratamento dos dados

        /// <summary>
        /// Método para validar os campos obrigatorios
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {
            // valida os campos
            if (TipoAcao.Trim() == string.Empty) return true;
            else return false;
        }

        /// <summary>
        /// Método para duplicar as aspas simples dos valores montados no SQL
        /// </summary>
        private static string TrataAspas(string valor)
        {
            // Doubles single quotes so a value cannot close the '...' literal it is placed in,
            // e.g. d'agua becomes d''agua. Null is returned as null, and string concatenation
            // turns it into an empty string.
            return valor == null ? null : valor.Replace("'", "''");
        }
        #endregion
    }
}
