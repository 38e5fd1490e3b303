/*
 * Keeps one Orcst row (a numeric code, a description and an active flag) in properties and moves
 * it to and from mob_usuario.mdb through AcessoDados. Inserir assigns the next code itself by
 * asking UltimoCodigo for the highest existing one, so callers read St_codigo after inserting to
 * learn the new key. Pesquisar loads a row into the properties and sets ObteveRetorno, while Dados
 * and DadosByChave return DataSets instead. Every data method creates a fresh AcessoDados and
 * builds SQL by concatenation, with Escapar doubling single quotes in the description.
 */
using System;
using CamadaAcessoDados;
using System.Data.OleDb;
using System.Data;

namespace ZALNONO.MobUsuario
{
    public class BusOrcst : IDisposable, IBLLWBC
    {

        #region Variaveis

        AcessoDados bd;

        private bool disposed = false;
        /// <summary>
        /// True only after a Pesquisar that found a row; a later miss sets it back to false.
        /// </summary>
        private bool obteveRetorno = false;
        private int st_codigo;
        private string st_descricao;
        /// <summary>
        /// Written into SQL unquoted, as bool.ToString renders it: True or False.
        /// </summary>
        private bool st_flag_ativo;

        private string caminho = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados + "mob_usuario.mdb";
        private string senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco("mob_usuario.mdb");

        #endregion

        #region Construtores

        public BusOrcst()
        {
        }

        #endregion

        #region Destrutor

        ~BusOrcst()
        {

            this.Dispose(false);

        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {

            this.Dispose(true);

            GC.SuppressFinalize(this);

        }

        private void Dispose(bool disposing)
        {

            if (!this.disposed)
            {
            }

            this.disposed = true;

        }

        #endregion

        #region Propriedades

        public bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }

        public int St_codigo
        {
            get { return st_codigo; }
            set { st_codigo = value; }
        }

        public string St_descricao
        {
            get { return st_descricao; }
            set { st_descricao = value; }
        }

        public bool St_flag_ativo
        {
            get { return st_flag_ativo; }
            set { st_flag_ativo = value; }
        }

        #endregion

        #region Métodos

        #region Inserir
        /// <summary>
        /// Insere um registro na tabela Orcst
        /// </summary>
        public void Inserir()
        {

            // Validation runs before the code is computed, so a rejected object keeps its old
            // St_codigo.
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            // Codes are assigned as highest plus one. With codes 3 and 7 stored, UltimoCodigo
            // gives 7 and the new row gets 8; on an empty table it gives 0, so the first row gets
            // 1. Any St_codigo set by the caller is overwritten.
            St_codigo = UltimoCodigo();
            St_codigo++;

            bd = new AcessoDados(caminho, senha);

            // Code and flag go in unquoted, the description quoted and escaped; a description of
            // it's is stored through 'it''s'.
            string strQuerry = "insert into Orcst(st_codigo, st_descricao, st_flag_ativo) values(" + St_codigo + ",'" + Escapar(St_descricao) + "'," + St_flag_ativo + ")";

            try
            {
                bd.ExecutarSQL(strQuerry);
            }
            catch (Exception ex)
            {
                // Rewraps the failure in a plain Exception carrying the original's full ToString
                // text; the original exception type is lost.
                throw new Exception(ex.ToString());

            }
        }
        #endregion

        #region Alterar
        /// <summary>
        /// Altera um registro na tabela Orcst
        /// </summary>
        public void Alterar()
        {

            if (!(St_codigo > 0))
                throw new Exception("Informe a chave do registro a ser alterado.");

            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho, senha);

            // Only description and flag change; the code serves as the row selector and is never
            // rewritten.
            string strQuerry = "update Orcst set "
                + "st_descricao='" + Escapar(St_descricao) + "',"
                + "st_flag_ativo=" + St_flag_ativo
                + " where St_codigo=" + this.St_codigo;

            try
            {
                bd.ExecutarSQL(strQuerry);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());

            }
        }
        #endregion

        #region Excluir
        /// <summary>
        /// Exclui um registro na tabela Orcst
        /// </summary>
        public void Excluir()
        {

            // Codes of zero or below are refused before any database work.
            if (!(St_codigo > 0))
                throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new AcessoDados(caminho, senha);

            string strQuerry = "delete * from Orcst where St_codigo=" + this.St_codigo;

            try
            {
                bd.ExecutarSQL(strQuerry);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        #endregion

        #region Pesquisar
        /// <summary>
        /// Pesquisa um registro pela chave na tabela Orcst
        /// </summary>
        public void Pesquisar()
        {
            // Unlike Alterar, Excluir and DadosByChave, this accepts 0, so a zero code is searched
            // for rather than rejected.
            if (!(St_codigo >= 0))
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            bd = new AcessoDados(caminho, senha);

            string strQuerry = "select * from Orcst where St_codigo=" + St_codigo;

            OleDbDataReader drResult;

            try
            {
                bd.AbreConexao();
                drResult = bd.ExecutarDataReader(strQuerry);

                if (drResult.HasRows)
                {
                    drResult.Read();

                    obteveRetorno = true;

                    // Overwrites all three properties from the row, the code included; a miss
                    // leaves them as they were.
                    this.St_codigo = Convert.ToInt32(drResult["st_codigo"]);
                    this.St_descricao = drResult["st_descricao"].ToString();
                    this.St_flag_ativo = Convert.ToBoolean(drResult["st_flag_ativo"]);
                }
                else
                {
                    obteveRetorno = false;
                }
                bd.FechaConexao();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            // Reached only when the try block completed, since the catch rethrows.
            drResult.Close();
            drResult.Dispose();
        }
        #endregion

        #region Pegar Dados
        /// <summary>
        /// Pesquisa todos os registros na tabela Orcst
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet Dados()
        {
            DataSet dsDados = new DataSet();

            bd = new AcessoDados(caminho, senha);

            string strQuerry = "select * from Orcst";

            try
            {
                dsDados = bd.RetornaDataSet(strQuerry);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return dsDados;
        }

        public DataSet DadosByChave()
        {
            DataSet dsDados = new DataSet();

            bd = new AcessoDados(caminho, senha);

            if (!(St_codigo > 0))
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            // Returns the row by key as a DataSet, leaving the properties and ObteveRetorno
            // untouched.
            string strQuerry = "select * from Orcst where St_codigo=" + St_codigo;

            try
            {
                dsDados = bd.RetornaDataSet(strQuerry);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return dsDados;
        }
        #endregion

        #region Validação dos Campos

        /// <summary>
        /// True means something is missing. Only the description can actually fail: bool.ToString
        /// is never empty, so the flag test always passes. A null description throws from Trim.
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {

            if (St_descricao.Trim() != string.Empty && St_flag_ativo.ToString().Trim() != string.Empty)
                return false;

            return true;

        }

        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
        #endregion

        #region Último Código

        /// <summary>
        /// Returns the largest st_codigo in Orcst, or 0 when the table has no rows; top 1 over the
        /// descending order picks the highest.
        /// </summary>
        private int UltimoCodigo()
        {
            int codigo = 0;
            // Uses a different AcessoDados constructor from the other methods, taking a number and
            // the path but not senha.
            bd = new AcessoDados(1, caminho);

            string strQuerry = "select top 1 st_codigo from Orcst order by st_codigo desc";

            try
            {
                bd.AbreConexao();
                OleDbDataReader drResult = bd.ExecutarDataReader(strQuerry);

                if (drResult.HasRows)
                {
                    drResult.Read();
                    codigo = Convert.ToInt32(drResult["st_codigo"]);
                }
                bd.FechaConexao();
            }
            catch (Exception ex)
            {
                // Any read failure propagates, so Inserir stops before building its insert.
                throw new Exception(ex.ToString());
            }

            return codigo;
        }
        #endregion

        #endregion
    }
}
