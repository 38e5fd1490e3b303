using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CamadaAcessoDados;

namespace ZALNONO.Usuarios
{
    /// <summary>
    /// A finalidade desta classe <c>BusUsuarioTeste</c> é permitir a execução de comandos para acesso aos métodos 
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
    public class BusUsuarioTeste : IDisposable, IBLLWBC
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
        /// Atributo para informar que a liberação dos recursos da memória foi realizada.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Atributo para informar que o recordset foi retornado
        /// </summary>
        private bool obteveRetorno = false;

        /// <summary>
        /// Atributo privado para simbolizar o de idUsuario
        /// </summary>
        private int idUsuario;

        /// <summary>
        /// Atributo privado para simbolizar o de idGrupoUsuario
        /// </summary>
        private int idGrupoUsuario;

        /// <summary>
        /// Atributo privado para simbolizar o de NomeUsuario
        /// </summary>
        private String nomeUsuario;
        #endregion

        #region "Métodos Específicos da Classe"

        /// <summary>
        /// Método construtor da classe, pela falta de parâmetros este poderá ser manipulado depois.
        /// </summary>
        public BusUsuarioTeste()
        {
        }

        /// <summary>
        /// Método construtor da classe para a indicação do caminho do banco de dados.
        /// </summary>
        /// <param name="caminhoBD">Caminho do banco de dados</param>
        public BusUsuarioTeste(String caminhoBD)
        {
            // The file name is appended to the folder given, e.g. C:\dados becomes
            // C:\dados\mob_usuario.mdb. The parameterless constructor appends nothing.
            caminho = caminhoBD + "\\mob_usuario.mdb";
        }

        /// <summary>
        /// Método destrutor da classe
        /// </summary>
        ~BusUsuarioTeste()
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
                // Only Pesquisar assigns this, in both of its branches, so it reflects the latest
                // search. It is false before any search.
                return (this.obteveRetorno);
            }
        }
        #endregion

        #region "Propriedades para os Atributos da classe"

        /// <summary>
        /// Atributo para armazenar o idUsuario dos dados.
        /// </summary>
        public int IdUsuario
        {
            get
            {
                return (this.idUsuario);
            }
            set
            {
                this.idUsuario = value;
            }
        }

        /// <summary>
        /// Atributo para armazenar o idGrupoUsuario dos dados.
        /// </summary>
        public int IdGrupoUsuario
        {
            get
            {
                return (this.idGrupoUsuario);
            }
            set
            {
                this.idGrupoUsuario = value;
            }
        }

        /// <summary>
        /// Atributo para armazenar o NomeUsuario dos dados.
        /// </summary>
        public String NomeUsuario
        {
            get
            {
                return (this.nomeUsuario);
            }
            set
            {
                this.nomeUsuario = value;
            }
        }
        #endregion

        #region "Métodos específicos para atuação sobre os dados da classe de acordo com o comando"

        /// <summary>
        /// Método responsável por inserir os atributos da classe na tabela.
        /// </summary>
        public void Inserir()
        {
            // ValidaCamposObrigatorios returns true when a field is missing, so true here means
            // the insert is rejected.
            if (ValidaCamposObrigatorios())
            {
                throw new Exception("Há campos obrigatórios não preenchidos.");
            }

            // Every AcessoDados in this class is built from the literal 1 and the full file path,
            // unlike BusAcoes, which passes a path and a password.
            bd = new AcessoDados(1, caminho);

            // IdUsuario is not in the column list, so the new row's key is never taken from this
            // object. The group id is written as a quoted literal, e.g. 7 becomes '7'. Only
            // NomeUsuario goes through TrataAspas, since an int contains no quotes.
            String cmd = "insert into UsuarioTeste(idGrupoUsuario, NomeUsuario) values('" + this.IdGrupoUsuario.ToString() + "','" + TrataAspas(this.NomeUsuario) + "')";
            try
            {
                bd.ExecutarSQL(cmd);
            }
            catch (Exception e)
            {
                // Wrapping with e.ToString() keeps the inner type, message and stack trace as
                // text, but callers can only catch a plain Exception.
                throw new Exception(e.ToString());
            }
        }

        /// <summary>
        /// Método responsável por alterar os atributos da classe na tabela.
        /// </summary>
        public void Alterar()
        {
            // A zero or negative key is rejected before any connection object is built.
            if (this.IdUsuario <= 0)
            {
                throw new Exception("Informe a chave do registro a ser alterado.");
            }
            if (ValidaCamposObrigatorios())
            {
                throw new Exception("Há campos obrigatórios não preenchidos.");
            }

            bd = new AcessoDados(1, caminho);

            // As in Inserir, the group id is quoted. IdUsuario is an int and is concatenated
            // without quotes.
            String cmd = "update UsuarioTeste set idGrupoUsuario='" + this.IdGrupoUsuario.ToString() + "', NomeUsuario='" + TrataAspas(this.NomeUsuario) + "' where IdUsuario=" + this.IdUsuario;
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
            if (this.IdUsuario <= 0)
            {
                throw new Exception("Informe a chave do registro a ser excluido.");
            }

            bd = new AcessoDados(1, caminho);

            // Unlike BusAcoes.Excluir, no stored commands run first; only the row itself is
            // removed.
            String cmd = "delete * from UsuarioTeste where IdUsuario=" + this.IdUsuario;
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
            if (this.IdUsuario <= 0)
            {
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            }

            bd = new AcessoDados(1, caminho);

            String cmd = "select * from UsuarioTeste where IdUsuario=" + this.IdUsuario;
            OleDbDataReader dr;

            try
            {
                dr = bd.ExecutarDataReader(cmd);
                if (dr.HasRows)
                {
                    // Only the first row is read, since the key filter is expected to match at
                    // most one.
                    dr.Read();
                    this.obteveRetorno = true;
                    // Convert.ToInt32 throws on a null id column, while a null NomeUsuario becomes
                    // an empty string.
                    this.IdUsuario = System.Convert.ToInt32(dr["idUsuario"]);
                    this.IdGrupoUsuario = System.Convert.ToInt32(dr["idGrupoUsuario"]);
                    this.NomeUsuario = dr["NomeUsuario"].ToString();
                }
                else
                {
                    this.obteveRetorno = false;
                }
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
            bd = new AcessoDados(1, caminho);
            // There is no filter, so every UsuarioTeste row is returned.
            String cmd = "select * from UsuarioTeste";            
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
        
        /// <summary>
        /// Método para retornar os dados do comando Select pela chave primária.
        /// </summary>
        public DataSet DadosByChave()
        {
            DataSet retorno = new DataSet();
            bd = new AcessoDados(1, caminho);
            // The key is checked before the query is built, so a non-positive key never reaches
            // the database.
            if (this.IdUsuario <= 0)
            {
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            }
            String cmd = "select * from UsuarioTeste where IdUsuario=" + this.IdUsuario;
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
            // Group id 0 counts as missing, while negative ids pass. NomeUsuario must be non-null
            // here, because Trim on null throws, and it is null on a new instance until set.
            if ((this.IdGrupoUsuario == 0) || (this.NomeUsuario.Trim() == String.Empty))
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
