/*
 * Maps one row of the Pessup table in the mob_usuario.mdb database onto properties and back.
 * Callers fill the properties and call Inserir, Alterar or Excluir, which build SQL text from
 * them. To load a row, they set Pessup_codigo, call Pesquisar, and then read ObteveRetorno to
 * learn whether the row was found. Each public method creates its own AcessoDados from the path
 * and password held in fields. Dados returns every row joined with Pescab, and DadosByChave
 * returns one row as a DataSet without touching the properties. Database errors are rethrown as a
 * plain Exception whose message is the full text of the original.
 */
using System;
using System.Data;
using CamadaAcessoDados;
using System.Data.OleDb;
using BLLControleUsuarioAplicacao;

namespace ZALNONO {
    public class BusPessup : IDisposable, IBLLWBC {
        //PROPRIEDADES
        #region PROPRIEDADES
        private AcessoDados bd;
        private int pessup_codigo;
        private Boolean pessup_comis_flag;
        private string pessup_comis_tipo;
        private double pessup_comis_percentual;
        private Boolean pessup_desabilitado;
        private string pESSUP_CARGO;
        private string pescab_nome;
        /// <summary>
        /// Both this path and the password below are computed from BusPermissoes when each instance
        /// is created, and every data method reuses them.
        /// </summary>
        private string caminho = BusPermissoes.DiretorioDados + "mob_usuario.mdb";
        private string senha = BusPermissoes.RetornaSenhaBanco("mob_usuario.mdb");
        #endregion PROPRIEDADES
        //FIM PROPRIEDADES

        //Construtores
        #region Construtores
        public BusPessup() { }
        /// <summary>
        /// The finalizer only runs Dispose(false) when Dispose was never called explicitly.
        /// </summary>
        ~BusPessup() { Dispose(false); }
        #endregion Construtores

        //Destrutos
        #region Destrutos
        public void Dispose() {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is removed
            // from the finalization queue.
            GC.SuppressFinalize(this);
        }

        // Indicam se o objeto já foi descartado e se a última
        // pesquisa encontrou registro.
        private bool disposed = false;
        /// <summary>
        /// Only Pesquisar changes this flag; it stays false until the first search and afterwards
        /// reflects the most recent one.
        /// </summary>
        private bool obteveRetorno = false;
        private void Dispose(bool disposing) {
            if (!this.disposed) {
                if (disposing) {
                }
            }
            this.disposed = true;
        }
        #endregion Destrutos

        //OBTEVE RETORNO
        public bool ObteveRetorno {
            get { return this.obteveRetorno; }
        }
        
        //FIM OBTEVE RETORNO


        //GETS/SETS
        #region GETS/SETS
        public int Pessup_codigo {
            set { pessup_codigo = value; }
            get { return pessup_codigo; }
        }
        public Boolean Pessup_comis_flag {
            set { pessup_comis_flag = value; }
            get { return pessup_comis_flag; }
        }
        public string Pessup_comis_tipo {
            set { pessup_comis_tipo = value; }
            get { return pessup_comis_tipo; }
        }
        public double Pessup_comis_percentual {
            set { pessup_comis_percentual = value; }
            get { return pessup_comis_percentual; }
        }
        public Boolean Pessup_desabilitado {
            set { pessup_desabilitado = value; }
            get { return pessup_desabilitado; }
        }
        public string PESSUP_CARGO {
            set { pESSUP_CARGO = value; }
            get { return pESSUP_CARGO; }
        }
        public string Pescab_nome {
            get { return pescab_nome; }
            set { pescab_nome = value; }
        }
        
        #endregion GETS/SETS
        //FIM GETS/SETS

        //MÉTODOS PÚBLICOS
        #region MÉTODOS PÚBLICOS INSERIR,ALTERAR,EXCLUIR,PESQUISAR,DADOS,DADOSPORCHAVE
        /// <summary>
        /// Insire os dados da classe em um registro na tabela Pessup
        /// </summary>
        public void Inserir() {
            // ValidaCamposObrigatorios returns true when something is missing, so a true result
            // here means the insert is refused.
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho, senha);
            // The booleans become True/False through ToString. The percentage is a number in the
            // invariant culture, so 2.5 stays 2.5 under a comma-decimal culture.
            string sql = "insert into Pessup(pessup_codigo, pessup_comis_flag, pessup_comis_tipo, pessup_comis_percentual, pessup_desabilitado, PESSUP_CARGO) values("+
                Pessup_codigo+","+Pessup_comis_flag+",'"+EscapaTexto(Pessup_comis_tipo)+ "'," + Pessup_comis_percentual.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + Pessup_desabilitado + ",'"+ EscapaTexto(PESSUP_CARGO) + "')";
            // For code 7, flag true, type V, 2.5, not disabled and cargo d'x, the statement ends
            // in values(7,True,'V',2.5,False,'d''x'); the key is written as given, so the caller
            // must supply it.
            try{
                bd.ExecutarSQL(sql);
            }
            catch(Exception e) {
                // The rethrown exception carries the original's type, message and stack trace only
                // as message text, so callers can catch only Exception and not the provider's
                // exception type.
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Altera registro na tabela Pessup com base 
        /// nas propriedades
        /// </summary>
        public void Alterar() {
            // Zero and negative codes are refused before any connection is created; the key is
            // used only in the where clause and is never updated.
            if (this.Pessup_codigo <= 0)
                throw new Exception("Informe a chave do registro a ser alterado.");
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho, senha);
            string sql = "update Pessup set pessup_comis_flag=" + Pessup_comis_flag + ",pessup_comis_tipo='" + EscapaTexto(Pessup_comis_tipo) + "',pessup_comis_percentual=" +
                Pessup_comis_percentual.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",pessup_desabilitado=" + Pessup_desabilitado + ",PESSUP_CARGO='" + EscapaTexto(PESSUP_CARGO) + "' where Pessup_codigo=" + this.Pessup_codigo;
            try {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Exclui registro na tabela Pessup com base 
        /// nas propriedades
        /// </summary>
        public void Excluir() {
            if (this.Pessup_codigo <= 0)
                throw new Exception("Informe a chave do registro a ser excluido.");
            bd = new AcessoDados(caminho, senha);
            // Delete * from is the Access form of the delete statement, and the numeric key is
            // written without quotes.
            string sql = "delete * from Pessup where Pessup_codigo="+ this.Pessup_codigo;
            try {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Pesquisa registros na tabela Pessup tendo com base
        /// a chave primária Pessup_codigo contida nas Propriedades
        /// </summary>
        public void Pesquisar() {
            if (this.Pessup_codigo <= 0)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            bd = new AcessoDados(caminho, senha);
            string sql = "select * from Pessup where Pessup_codigo="+Pessup_codigo ;
            OleDbDataReader dr;
            try {
                dr = bd.ExecutarDataReader(sql);
                // When no row matches, the properties keep whatever values they held before, so
                // ObteveRetorno must be checked before they are read.
                if (dr.HasRows) {
                    // Only the first row returned is copied into the properties.
                    dr.Read();
                    obteveRetorno = true;
                    // Convert throws on DBNull, so a null in a numeric or yes/no column surfaces
                    // through the catch below as a plain Exception.
                    Pessup_codigo = Convert.ToInt32(dr["pessup_codigo"]);
                    Pessup_comis_flag = Convert.ToBoolean(dr["pessup_comis_flag"]);
                    Pessup_comis_tipo = dr["pessup_comis_tipo"].ToString();
                    Pessup_comis_percentual = Convert.ToDouble(dr["pessup_comis_percentual"]);
                    Pessup_desabilitado = Convert.ToBoolean(dr["pessup_desabilitado"]);
                    PESSUP_CARGO = dr["PESSUP_CARGO"].ToString();
                }
                else
                    obteveRetorno = false;
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
            dr.Close();
            dr.Dispose();
        }
        /// <summary>
        /// Retorna um DataSet contendo todos os dados da tabela Pessup
        /// com o codinome correspondente da tabela Pescab
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet Dados() {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho, senha);
            
            // The inner join keeps only Pessup rows whose code matches a Pescab code;
            // pescab_codinome is returned under the column name pescab_nome, while the sort uses
            // the Pescab.pescab_nome column.
            string sql = "select Pessup.*, Pescab.pescab_codinome as pescab_nome from Pessup "+
                           "INNER JOIN Pescab ON Pescab.pescab_codigo = Pessup.Pessup_codigo " +
                           "order by Pescab.pescab_nome";
            try {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
            return ds;
        }
        /// <summary>
        /// Retorna DataSet contendo dados de um registro pesquisado pela chave
        /// contida nas Propriedades
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet DadosByChave() {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho, senha);
            // The AcessoDados object is created before this check, but no SQL runs when the key is
            // refused.
            if (this.Pessup_codigo <= 0)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            string sql = "select * from Pessup where Pessup_codigo="+Pessup_codigo ;
            try {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
            return ds;
        }
        #endregion MÉTODOS PÚBLICOS INSERIR,ALTERAR,EXCLUIR,PESQUISAR,DADOS,DADOSPORCHAVE

        //MÉTODOS PRIVADOS
        #region Métodos Privados
        /// <summary>
        /// Essse método faz a verificação nos campos obrigatórios, retornando
        /// verdadeiro se algum estiver em branco
        /// </summary>
        /// <returns>bool</returns>
        private bool ValidaCamposObrigatorios() {
            // The text of a bool or a double is never empty, so the result depends on the two
            // string fields; a null string makes Trim throw NullReferenceException instead of
            // returning true.
            if (Pessup_comis_flag.ToString().Trim() != string.Empty &&
                Pessup_comis_tipo.Trim() != string.Empty            &&
                Pessup_comis_percentual.ToString().Trim() != string.Empty &&
                Pessup_desabilitado.ToString().Trim() != string.Empty &&
                PESSUP_CARGO.Trim() != string.Empty
                ) 
                return false;
            return true;
        }
        /// <summary>
        /// Duplica os apóstrofos de um texto para uso em literais SQL
        /// </summary>
        private static string EscapaTexto(string valor) {
            // Doubling apostrophes keeps a value such as d'x inside its quotes as 'd''x'; null
            // stays null, and concatenating it yields an empty literal.
            return valor == null ? null : valor.Replace("'", "''");
        }
        #endregion Métodos Privados
    }
}
