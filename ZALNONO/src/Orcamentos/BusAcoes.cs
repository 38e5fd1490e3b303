using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CamadaAcessoDados;

namespace ZALNONO.Orcamentos
{
    /// <summary>
    /// A finalidade desta classe <c>BusAcoes</c> é permitir a execução de comandos para acesso aos métodos 
    /// de banco de dados sem a necessidade da codificação demasiada dos comandos geralmente utilizados.
    /// 
    /// OBS.:
    /// 
    /// Para classes de negócio, criada como uma tabela, indicamos que os métodos básicos devem ser criados, 
    /// são eles:
    ///  - Inserir - para inserir novos registros na tabela de interesse;
    ///  - Alterar - para alterar o(s) registro(s) na tabela de interesse;
    ///  - Excluir - para excluir o(s) registro(s) na tabela de interesse;
    ///  - Pesquisar - para pesquisar o(s) registro(s) na tabela de interesse;
    ///  - Dados - para retornar o(s) registro(s) selecionados na tabela de interesse.
    /// </summary>
    public class BusAcoes : IDisposable, IBLLWBC
    {
        #region "Atributos da classe"

        /// <summary>
        /// Atributo de acesso ao banco de dados
        /// </summary>
        private AcessoDados bd;
        /// <summary>
        /// Atributo para armazenar o caminho do banco de dados
        /// </summary>
        private String caminho = "";
        /// <summary>
        /// Atributo para armazenar a senha do banco de dados
        /// </summary>
        private String senhaBD = "";
        /// <summary>
        /// Atributo para informar que a liberação dos recursos da memória foi realizada.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Atributo para informar que o recordset foi retornado
        /// </summary>
        private bool obteveRetorno = false;

        /// <summary>
        /// Atributo privado para simbolizar o de SEQUENCIAL
        /// </summary>
        private int sEQUENCIAL;

        /// <summary>
        /// Atributo privado para simbolizar o de DESCRICAO
        /// </summary>
        private String dESCRICAO;

        /// <summary>
        /// Atributo privado para simbolizar o de COMANDO1
        /// </summary>
        private String cOMANDO1;

        /// <summary>
        /// Atributo privado para simbolizar o de COMANDO2
        /// </summary>
        private String cOMANDO2;

        /// <summary>
        /// Atributo privado para simbolizar o de CANCELAR1
        /// </summary>
        private String cANCELAR1;

        /// <summary>
        /// Atributo privado para simbolizar o de CANCELAR2
        /// </summary>
        private String cANCELAR2;
        #endregion

        #region "Métodos Específicos da Classe"

        /// <summary>
        /// Método construtor da classe, pela falta de parâmetros este poderá ser manipulado depois.
        /// </summary>
        public BusAcoes()
        {
        }

        /// <summary>
        /// Método construtor da classe para a indicação dos dados de acesso ao banco de dados.
        /// </summary>
        /// <param name="caminhoBD">Caminho do banco de dados</param>
        public BusAcoes(String caminhoBD)
        {
            // The path is stored as given, with no file name appended. senhaBD keeps its initial
            // value because no constructor or property in this class assigns it.
            caminho = caminhoBD;
        }

        /// <summary>
        /// Método destrutor da classe
        /// </summary>
        ~BusAcoes()
        {
            // Chama o método Dispose para se livrar
            // de todos os recursos de memória da classe.
            Dispose(false);
        }

        /// <summary>
        /// Método Dispose para liberar os recursos de memória.
        /// </summary>
        public void Dispose()
        {
            // Chama o método Dispose que livrará todos os recursos.
            Dispose(true);

            // Pede pro Garbage Collector não chamar o método Finalize() para
            // esse objeto (visto que já foi feita a liberação manualmente)
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Método que recebe o parâmetro de encerramento do Dispose.
        /// </summary>
        /// <param name="disposing">Parâmetro para fim do método Dispose.</param>
        private void Dispose(bool disposing)
        {
            // Repeated calls are harmless. After the first call the flag is already true, so the
            // branch is skipped.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Free the managed objects.
                }
                // Free the unmanaged objects.
            }

            disposed = true;            
        }

        /// <summary>
        /// Propriedade booleana para informar que o recordset foi retornado
        /// </summary>
        public bool ObteveRetorno
        {
            get
            {
                // Only Pesquisar assigns this, in both of its branches, so it reports the outcome
                // of the latest search. It is false before any search.
                return (this.obteveRetorno);
            }
        }
        #endregion

        #region "Propriedades para os Atributos da classe"

        /// <summary>
        /// Atributo para armazenar o SEQUENCIAL dos dados.
        /// </summary>
        public int SEQUENCIAL
        {
            get
            {
                return (this.sEQUENCIAL);
            }
            set
            {
                this.sEQUENCIAL = value;
            }
        }

        /// <summary>
        /// Atributo para armazenar o DESCRICAO dos dados.
        /// </summary>
        public String DESCRICAO
        {
            get
            {
                return (this.dESCRICAO);
            }
            set
            {
                this.dESCRICAO = value;
            }
        }

        /// <summary>
        /// Atributo para armazenar o COMANDO1 dos dados.
        /// </summary>
        public String COMANDO1
        {
            get
            {
                return (this.cOMANDO1);
            }
            set
            {
                this.cOMANDO1 = value;
            }
        }

        /// <summary>
        /// Atributo para armazenar o COMANDO2 dos dados.
        /// </summary>
        public String COMANDO2
        {
            get
            {
                return (this.cOMANDO2);
            }
            set
            {
                this.cOMANDO2 = value;
            }
        }

        /// <summary>
        /// Atributo para armazenar o CANCELAR1 dos dados.
        /// </summary>
        public String CANCELAR1
        {
            get
            {
                return (this.cANCELAR1);
            }
            set
            {
                this.cANCELAR1 = value;
            }
        }

        /// <summary>
        /// Atributo para armazenar o CANCELAR2 dos dados.
        /// </summary>
        public String CANCELAR2
        {
            get
            {
                return (this.cANCELAR2);
            }
            set
            {
                this.cANCELAR2 = value;
            }
        }
        #endregion

        #region "Métodos específicos para atuação sobre os dados da classe de acordo com o comando"

        /// <summary>
        /// Método responsável por inserir os atributos da classe na tabela.
        /// </summary>
        public void Inserir()
        {
            // ValidaCamposObrigatorios returns true when something is missing, so true here means
            // the insert is rejected.
            if (ValidaCamposObrigatorios())
            {
                throw new Exception("Há campos obrigatórios não preenchidos.");
            }

            bd = new AcessoDados(caminho, senhaBD);

            // SEQUENCIAL is not in the column list, so the new row's key is never taken from this
            // object. Every text value passes through TrataAspas before being placed between
            // quotes.
            String cmd = "insert into ACOES(DESCRICAO, COMANDO1, COMANDO2, CANCELAR1, CANCELAR2) values('" + TrataAspas(this.DESCRICAO) + "','" + TrataAspas(this.COMANDO1) + "','" + TrataAspas(this.COMANDO2) + "','" + TrataAspas(this.CANCELAR1) + "','" + TrataAspas(this.CANCELAR2) + "')";
            try
            {
                bd.ExecutarSQL(cmd);
            }
            catch (Exception e)
            {
                // Wrapping with e.ToString() keeps the inner type, message and stack trace as
                // text. Callers can only catch a plain Exception. The other catch blocks in this
                // class wrap the same way.
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Método responsável por alterar os atributos da classe na tabela.
        /// </summary>
        public void Alterar()
        {
            // A zero or negative key is rejected before any connection object is built.
            if (this.SEQUENCIAL <= 0)
            {
                throw new Exception("Informe a chave do registro a ser alterado.");
            }
            if (ValidaCamposObrigatorios())
            {
                throw new Exception("Há campos obrigatórios não preenchidos.");
            }

            bd = new AcessoDados(caminho, senhaBD);

            // The key is an int and is concatenated without quotes. If no row has this key, the
            // update changes nothing.
            String cmd = "update ACOES set DESCRICAO='" + TrataAspas(this.DESCRICAO) + "',COMANDO1='" + TrataAspas(this.COMANDO1) + "',COMANDO2='" + TrataAspas(this.COMANDO2) + "',CANCELAR1='" + TrataAspas(this.CANCELAR1) + "',CANCELAR2='" + TrataAspas(this.CANCELAR2) + "' where SEQUENCIAL=" + this.SEQUENCIAL;
            try
            {
                bd.ExecutarSQL(cmd);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Método responsável por excluir os atributos da classe na tabela.
        /// </summary>
        public void Excluir()
        {
            if (this.SEQUENCIAL <= 0)
            {
                throw new Exception("Informe a chave do registro a ser excluido.");
            }

            try
            {
                // Pesquisar overwrites every property with the stored values, including CANCELAR1
                // and CANCELAR2. The commands run below are therefore the ones saved in the table,
                // not the ones the caller set.
                Pesquisar();
                // With no matching row the cancel commands are skipped, but the delete further
                // down still runs and matches nothing.
                if (ObteveRetorno == true)
                {
                    bd = new AcessoDados(caminho, senhaBD);
                    // Both stored cancel commands run as SQL text, each on a new AcessoDados, and
                    // before the delete. A failure in either one throws and leaves the ACOES row
                    // in place.
                    bd.ExecutarSQL(CANCELAR1);
                    bd = new AcessoDados(caminho, senhaBD);
                    bd.ExecutarSQL(CANCELAR2);
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }

            bd = new AcessoDados(caminho, senhaBD);

            String cmd = "delete * from ACOES where SEQUENCIAL=" + this.SEQUENCIAL;
            try
            {
                bd.ExecutarSQL(cmd);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Método responsável por pesquisar os atributos da classe na tabela.
        /// </summary>
        public void Pesquisar()
        {
            if (this.SEQUENCIAL <= 0)
            {
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            }

            bd = new AcessoDados(caminho, senhaBD);

            String cmd = "select * from ACOES where SEQUENCIAL=" + this.SEQUENCIAL;
            OleDbDataReader dr;

            try
            {
                // The connection is opened explicitly here and closed once the fields have been
                // copied.
                bd.AbreConexao();
                dr = bd.ExecutarDataReader(cmd);
                if (dr.HasRows)
                {
                    // Only the first row is read, since the key filter is expected to match at
                    // most one.
                    dr.Read();
                    this.obteveRetorno = true;
                    // Convert.ToInt32 throws on a null SEQUENCIAL. ToString on a null text column
                    // gives an empty string.
                    this.SEQUENCIAL = System.Convert.ToInt32(dr["SEQUENCIAL"]);
                    this.DESCRICAO = dr["DESCRICAO"].ToString();
                    this.COMANDO1 = dr["COMANDO1"].ToString();
                    this.COMANDO2 = dr["COMANDO2"].ToString();
                    this.CANCELAR1 = dr["CANCELAR1"].ToString();
                    this.CANCELAR2 = dr["CANCELAR2"].ToString();
                }
                else
                {
                    this.obteveRetorno = false;
                }
                bd.FechaConexao();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            dr.Close();
            dr.Dispose();
        }
        #endregion

        #region "Métodos para Retorno do(s) Registro(s) da(s) Tabela(s)"

        /// <summary>
        /// Método para retornar os dados do comando Select.
        /// </summary>
        public DataSet Dados()
        {
            DataSet retorno = new DataSet();
            bd = new AcessoDados(caminho, senhaBD);
            // There is no filter, so every ACOES row is returned.
            String cmd = "select * from ACOES";            
            try
            {
                // The empty DataSet created above is replaced by this result. On failure the
                // method throws instead of returning it.
                retorno = bd.RetornaDataSet(cmd);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            return (retorno);
        }
        
        /// <summary>
        /// Método para retornar os dados do comando Select pela chave primária.
        /// </summary>
        public DataSet DadosByChave()
        {
            DataSet retorno = new DataSet();
            bd = new AcessoDados(caminho, senhaBD);
            // The key is checked before the query is built, so a non-positive key never reaches
            // the database.
            if (this.SEQUENCIAL <= 0)
            {
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            }
            String cmd = "select * from ACOES where SEQUENCIAL=" + this.SEQUENCIAL;
            try
            {
                retorno = bd.RetornaDataSet(cmd);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            return (retorno);
        }
        #endregion

        #region "Métodos de Validação/Verificação dos Dados"

        /// <summary>
        /// Validar Campos Obrigatórios
        /// </summary>
        /// <returns>Caso haja algum campo, retorna True, caso contrário retorna False.</returns>
        private bool ValidaCamposObrigatorios()
        {
            // Returns true when any field is blank or whitespace only, so true means "has missing
            // fields". Every property must be non-null here, because Trim on null throws
            // NullReferenceException, and all five are null on a new instance until set.
            if ((this.DESCRICAO.Trim() == String.Empty) || (this.COMANDO1.Trim() == String.Empty) ||  (this.COMANDO2.Trim() == String.Empty) || (this.CANCELAR1.Trim() == String.Empty) || (this.CANCELAR2.Trim() == String.Empty))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Duplica as aspas simples para uso do valor dentro de um literal SQL.
        /// </summary>
        /// <param name="valor">Valor a ser tratado</param>
        /// <returns>Valor com as aspas simples duplicadas.</returns>
        private static String TrataAspas(String valor)
        {
            // Doubling single quotes keeps the value inside its SQL literal, e.g. d'agua becomes
            // d''agua. A null value is returned unchanged.
            return (valor == null ? null : valor.Replace("'", "''"));
        }
        #endregion
    }
}
