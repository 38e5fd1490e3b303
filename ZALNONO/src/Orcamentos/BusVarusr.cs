using System;
using System.Data;
using CamadaAcessoDados;
using System.Data.OleDb;
using BLLControleUsuarioAplicacao;

namespace ZALNONO.Orcamentos
{
    /// <summary>
    /// User variables in table varusr, keyed by the text column varusrcodigo. The key value is
    /// supplied by the caller, and the database file is the one given to the constructor.
    /// </summary>
    public class BusVarusr : IDisposable, IBLLWBC
    {
        //PROPRIEDADES
        #region PROPRIEDADES
        AcessoDados bd;
        /// <summary>
        /// With the parameterless constructor the path stays empty, and every method passes it to
        /// AcessoDados as it is.
        /// </summary>
        private string caminho = "";
        private string senha = "";
        #endregion PROPRIEDADES
        //FIM PROPRIEDADES

        //Construtores
        #region Construtores
        public BusVarusr() { }
        public BusVarusr(string caminhoBD)
        {
            caminho = caminhoBD;
        }
        ~BusVarusr() { Dispose(false); }
        #endregion Construtores

        //Destrutos
        #region Destrutos
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Indicam se o objeto já foi descartado e se a última
        // pesquisa encontrou registro.
        private bool disposed = false;
        /// <summary>
        /// Only Pesquisar changes this flag. If Pesquisar throws, the flag keeps the previous
        /// result.
        /// </summary>
        private bool obteveRetorno = false;
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                }
            }
            this.disposed = true;
        }
        #endregion Destrutos

        //OBTEVE RETORNO
        public bool ObteveRetorno
        {
            get { return this.obteveRetorno; }
        }
        //FIM OBTEVE RETORNO

        //GETS/SETS
        #region GETS/SETS
        private string varusrcodigo;
        public string Varusrcodigo
        {
            set { varusrcodigo = value; }
            get { return varusrcodigo; }
        }
        private string varusrvalor;
        public string Varusrvalor
        {
            set { varusrvalor = value; }
            get { return varusrvalor; }
        }
        private bool rECALCULAR;
        public bool RECALCULAR
        {
            set { rECALCULAR = value; }
            get { return rECALCULAR; }
        }
        #endregion GETS/SETS
        //FIM GETS/SETS

        //MÉTODOS PÚBLICOS
        #region MÉTODOS PÚBLICOS INSERIR,ALTERAR,EXCLUIR,PESQUISAR,DADOS,DADOSPORCHAVE
        /// <summary>
        /// Insire os dados da classe em um registro na tabela varusr
        /// </summary>
        public void Inserir() {
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho, senha);
            // Unlike the numeric-key classes, the key is written explicitly here. RECALCULAR
            // becomes True/False through bool.ToString.
            string sql = "insert into varusr(varusrcodigo, varusrvalor, RECALCULAR) values('"+EscapaTexto(Varusrcodigo)+"','" + EscapaTexto(Varusrvalor) + "'," + RECALCULAR+")";
            try{
                bd.ExecutarSQL(sql);
            }
            catch(Exception e) {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Altera registro na tabela varusr com base 
        /// nas propriedades
        /// </summary>
        public void Alterar() {
            // Only string.Empty is rejected as a key. Text made of spaces is sent to the query as
            // it is.
            if (this.Varusrcodigo == string.Empty)
                throw new Exception("Informe a chave do registro a ser alterado.");
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho, senha);
            // The key appears only in the WHERE clause, so an update never renames a variable.
            string sql = "update varusr set varusrvalor='" + EscapaTexto(Varusrvalor) + "',RECALCULAR="+RECALCULAR+" where Varusrcodigo='" + EscapaTexto(this.Varusrcodigo) + "'";
            try {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Exclui registro na tabela varusr com base 
        /// nas propriedades
        /// </summary>
        public void Excluir()
        {
            if (this.Varusrcodigo == string.Empty)
                throw new Exception("Informe a chave do registro a ser excluido.");
            bd = new AcessoDados(caminho, senha);
            string sql = "delete * from varusr where Varusrcodigo='" + EscapaTexto(this.Varusrcodigo) + "'";
            try {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Pesquisa registros na tabela varusr tendo com base
        /// a chave primária Varusrcodigo contida nas Propriedades
        /// </summary>
        public void Pesquisar()
        {
            if (this.Varusrcodigo == string.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            bd = new AcessoDados(caminho, senha);
            string sql = "select * from varusr where Varusrcodigo='" + EscapaTexto(Varusrcodigo) + "'";
            OleDbDataReader dr;
            try {
                bd.AbreConexao();
                dr = bd.ExecutarDataReader(sql);
                // Only the first row is read. When there is no row, the properties keep their
                // earlier values.
                if (dr.HasRows) {
                    dr.Read();
                    obteveRetorno = true;
                    // DBNull text columns become empty strings through ToString.
                    Varusrcodigo = dr["varusrcodigo"].ToString();
                    Varusrvalor = dr["varusrvalor"].ToString();
                    // Convert.ToBoolean throws on DBNull, so a null RECALCULAR column fails the
                    // lookup through the catch below.
                    RECALCULAR = Convert.ToBoolean(dr["RECALCULAR"]);
                }
                else
                    obteveRetorno = false;
                bd.FechaConexao();
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
            dr.Close();
            dr.Dispose();
        }
        /// <summary>
        /// Retorna um DataSet contendo todos os dados da tabela varusr
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet Dados() {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho, senha);
            string sql = "select * from varusr";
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
        public DataSet DadosByChave()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho, senha);
            if (this.Varusrcodigo == string.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            string sql = "select * from varusr where Varusrcodigo='" + EscapaTexto(Varusrcodigo) + "'";
            try
            {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception e)
            {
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
            // This always returns false, so no field is required. Inserir and Alterar never raise
            // the missing-fields message.
            return false;
        }
        /// <summary>
        /// Duplica os apóstrofos de um texto para uso em literais SQL
        /// </summary>
        private static string EscapaTexto(string valor) {
            // Doubling each apostrophe keeps the text inside its SQL literal. Null stays null and
            // becomes ''.
            return valor == null ? null : valor.Replace("'", "''");
        }
        #endregion Métodos Privados
    }
}
