using System;
using System.Data;
using CamadaAcessoDados;
using System.Data.OleDb;
using BLLControleUsuarioAplicacao;

namespace ZALNONO.Orcamentos
{
    /// <summary>
    /// Price lists in table orcprc. The text key column Base is exposed as VBase, and the database
    /// file is the one given to the constructor.
    /// </summary>
    public class BusOrcprc : IDisposable, IBLLWBC
    {
        //PROPRIEDADES
        #region PROPRIEDADES
            AcessoDados bd;
            private string vBase;
            private string lista_precos;
            private string caminho = "";
            private string senha = "";
        #endregion PROPRIEDADES
        //FIM PROPRIEDADES

        //Construtores
        #region Construtores
        public BusOrcprc() { }
        public BusOrcprc(string caminhoBD) {
            caminho = caminhoBD;
        }
        ~BusOrcprc() { Dispose(false); }
        #endregion Construtores

        //Destrutos
        #region Destrutos
        public void Dispose() {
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
        public string VBase {
            set { vBase = value; }
            get { return vBase; }
        }
	    public string Lista_precos {
            set { lista_precos = value; }
            get { return lista_precos; }
        }
        #endregion GETS/SETS
        //FIM GETS/SETS

        //MÉTODOS PÚBLICOS
        #region MÉTODOS PÚBLICOS INSERIR,ALTERAR,EXCLUIR,PESQUISAR,DADOS,DADOSPORCHAVE
        /// <summary>
        /// Insire os dados da classe em um registro na tabela orcprc
        /// </summary>
        public void Inserir() {
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho, senha);
            string sql = "insert into orcprc(Base, lista_precos) values('"+EscapaTexto(VBase)+"','"+EscapaTexto(Lista_precos)+"')";
            try{
                bd.ExecutarSQL(sql);
            }
            catch(Exception e) {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Altera registro na tabela orcprc com base 
        /// nas propriedades
        /// </summary>
        public void Alterar() {
            // Only string.Empty is rejected as a key. A null VBase passes this check.
            if (this.VBase == string.Empty)
                throw new Exception("Informe a chave do registro a ser alterado.");
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho, senha);
            string sql = "update orcprc set lista_precos='"+EscapaTexto(Lista_precos)+"' where Base='" + EscapaTexto(this.VBase) + "'";
            try {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Exclui registro na tabela orcprc com base 
        /// nas propriedades
        /// </summary>
        public void Excluir()
        {
            if (this.VBase == string.Empty)
                throw new Exception("Informe a chave do registro a ser excluido.");
            bd = new AcessoDados(caminho, senha);
            string sql = "delete * from orcprc where Base='" + EscapaTexto(this.VBase)+"'";
            try {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Pesquisa registros na tabela orcprc tendo com base
        /// a chave primária Base contida nas Propriedades
        /// </summary>
        public void Pesquisar()
        {
            if (this.VBase == string.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            bd = new AcessoDados(caminho, senha);
            string sql = "select * from orcprc where Base='" + EscapaTexto(VBase) + "'";
            OleDbDataReader dr;
            try {
                bd.AbreConexao();
                dr = bd.ExecutarDataReader(sql);
                // Only the first row is read. When there is no row, VBase and Lista_precos keep
                // their earlier values.
                if (dr.HasRows) {
                    dr.Read();
                    obteveRetorno = true;
                    // This writes the backing field directly, which has the same effect as the
                    // setter because the setter only stores the value.
                    vBase = dr["base"].ToString();
                    Lista_precos = dr["lista_precos"].ToString();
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
        /// Retorna um DataSet contendo todos os dados da tabela orcprc
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet Dados() {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho, senha);
            string sql = "select * from orcprc";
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
            if (this.VBase == string.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            string sql = "select * from orcprc where Base='" + EscapaTexto(vBase) + "'";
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
            // VBase is compared without Trim, so spaces count as filled in. Because Inserir calls
            // this too, it also requires VBase even though the INSERT does not write Base. A null
            // Lista_precos throws from Trim.
            if (vBase != string.Empty && Lista_precos.Trim() != string.Empty)
                return false;
            return true;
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
