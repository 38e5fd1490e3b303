using System;
using System.Data;
using CamadaAcessoDados;
using System.Data.OleDb;
using BLLControleUsuarioAplicacao;

namespace ZALNONO.MobUsuario
{
    /// <summary>
    /// Business object for the Orcmot table in mob_usuario.mdb. The row has the numeric key
    /// IdOrcMot and one text column, mot_descricao.
    /// </summary>
    public class BusOrcmot : IDisposable, IBLLWBC
    {
        //PROPRIEDADES
        #region PROPRIEDADES
        private AcessoDados bd;
        private int idOrcMot;
        private string mot_descricao;
        /// <summary>
        /// Path and password come from BusPermissoes on each construction. The file name is
        /// appended with no separator added.
        /// </summary>
        private string caminho = BusPermissoes.DiretorioDados + "mob_usuario.mdb";
        private string senha = BusPermissoes.RetornaSenhaBanco("mob_usuario.mdb");
        #endregion PROPRIEDADES
        //FIM PROPRIEDADES

        //Construtores
        #region Construtores
        public BusOrcmot() { }
        ~BusOrcmot() { Dispose(false); }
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
        /// lookup's result.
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
        public int IdOrcMot
        {
            set { idOrcMot = value; }
            get { return idOrcMot; }
        }
        public string Mot_descricao
        {
            set { mot_descricao = value; }
            get { return mot_descricao; }
        }
        #endregion GETS/SETS
        //FIM GETS/SETS

        //MÉTODOS PÚBLICOS
        #region MÉTODOS PÚBLICOS INSERIR,ALTERAR,EXCLUIR,PESQUISAR,DADOS,DADOSPORCHAVE
        /// <summary>
        /// Insire os dados da classe em um registro na tabela Orcmot
        /// </summary>
        public void Inserir()
        {
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho, senha);
            // IdOrcMot is not sent, so the database assigns the key. The description is the only
            // column written.
            string sql = "insert into Orcmot(mot_descricao) values('" + EscapaTexto(Mot_descricao) + "')";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Altera registro na tabela Orcmot com base 
        /// nas propriedades
        /// </summary>
        public void Alterar()
        {
            // Zero is the default key of a fresh instance, so an unset key is rejected before any
            // SQL runs.
            if (this.IdOrcMot <= 0)
                throw new Exception("Informe a chave do registro a ser alterado.");
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho, senha);
            string sql = "update Orcmot set mot_descricao='" + EscapaTexto(Mot_descricao) + "' where IdOrcMot=" + this.IdOrcMot;
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Exclui registro na tabela Orcmot com base 
        /// nas propriedades
        /// </summary>
        public void Excluir()
        {
            if (this.IdOrcMot <= 0)
                throw new Exception("Informe a chave do registro a ser excluido.");
            bd = new AcessoDados(caminho, senha);
            string sql = "delete * from Orcmot where IdOrcMot=" + this.IdOrcMot;
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Pesquisa registros na tabela Orcmot tendo com base
        /// a chave primária IdOrcMot contida nas Propriedades
        /// </summary>
        public void Pesquisar()
        {
            if (this.IdOrcMot <= 0)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            bd = new AcessoDados(caminho, senha);
            string sql = "select * from Orcmot where IdOrcMot=" + IdOrcMot;
            OleDbDataReader dr;
            try
            {
                dr = bd.ExecutarDataReader(sql);
                // Only the first row is read. When there is no row, IdOrcMot and Mot_descricao
                // keep their earlier values.
                if (dr.HasRows)
                {
                    dr.Read();
                    obteveRetorno = true;
                    // The column is named with different casing than the property. The
                    // OleDbDataReader indexer falls back to a case-insensitive match.
                    IdOrcMot = Convert.ToInt32(dr["idOrcMot"]);
                    Mot_descricao = dr["mot_descricao"].ToString();
                }
                else
                    obteveRetorno = false;
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            dr.Close();
            dr.Dispose();
        }
        /// <summary>
        /// Retorna um DataSet contendo todos os dados da tabela Orcmot
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet Dados()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho, senha);
            // There is no ORDER BY, so rows come back in whatever order Access returns them.
            string sql = "select * from Orcmot";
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
        /// <summary>
        /// Retorna DataSet contendo dados de um registro pesquisado pela chave
        /// contida nas Propriedades
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet DadosByChave()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho, senha);
            if (this.IdOrcMot <= 0)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            string sql = "select * from Orcmot where IdOrcMot=" + IdOrcMot;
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
        private bool ValidaCamposObrigatorios()
        {
            // A description made only of spaces counts as missing. A null description throws
            // NullReferenceException from Trim.
            if (!Mot_descricao.Trim().Equals(string.Empty))
                return false;
            return true;
        }
        /// <summary>
        /// Duplica os apóstrofos de um texto para uso em literais SQL
        /// </summary>
        private static string EscapaTexto(string valor)
        {
            // Doubling each apostrophe keeps the text inside its SQL literal: it's becomes it''s.
            // Null stays null.
            return valor == null ? null : valor.Replace("'", "''");
        }
        #endregion Métodos Privados
    }
}
