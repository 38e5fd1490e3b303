/*
 * Stores named letters in the CartasRTF table of an Access database chosen by the caller, each
 * with RTF text and an optional binary copy. The constructor that takes a database path looks up
 * its password and creates the table when a probe query fails, so later calls can count on the
 * table. Text columns go through concatenated SQL, with Escapar doubling single quotes, while the
 * binary column is written through an OleDbCommand parameter. Carta is the table's primary key.
 * Pesquisar and ExcluirPorCarta work by name, while Alterar, AlterarRTF, Excluir and DadosByChave
 * work by the IdCartaRTF counter.
 */
using System;
using CamadaAcessoDados;
using System.Data.OleDb;
using System.Data;

namespace ZALNONO.Orcamentos
{
    public class BusCartasRTF : IDisposable, IBLLWBC
    {

        #region Variaveis

        AcessoDados bd;

        private bool disposed = false;
        private bool obteveRetorno = false;
        /// <summary>
        /// Autonumber counter filled by the database. Pesquisar reads it back, and it selects the
        /// row in Alterar, AlterarRTF, Excluir and DadosByChave.
        /// </summary>
        private int idCartaRTF;
        /// <summary>
        /// Primary key of the table as CriarTabela creates it, so no two rows can share a name.
        /// </summary>
        private string carta;
        private string rTF;
        /// <summary>
        /// Kept in the OLEObject column and sent as raw bytes through a command parameter rather
        /// than in SQL text.
        /// </summary>
        private byte[] rTFImagem;

        /// <summary>
        /// Set only by the constructor that takes a database; the parameterless constructor leaves
        /// both at their initial values.
        /// </summary>
        private string caminho = "";
        private string senha = "";
        #endregion

        #region Construtores

        public BusCartasRTF()
        {
        }

        public BusCartasRTF(string banco)
        {
            // banco serves both as the full file path and as the key for the password lookup.
            caminho = banco;

            senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(banco);
            // Any failure of the probe, not only a missing table, leads to the create attempt, and
            // CriarTabela throws if that fails as well.
            if (!VerificarTabela()) CriarTabela();
        }

        #endregion

        #region Destrutor

        ~BusCartasRTF()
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

        public int IdCartaRTF
        {
            get { return idCartaRTF; }
            set { idCartaRTF = value; }
        }

        public string Carta
        {
            get { return carta; }
            set { carta = value; }
        }

        public string RTF
        {
            get { return rTF; }
            set { rTF = value; }
        }

        public byte[] RTFImagem
        {
            get { return rTFImagem; }
            set { rTFImagem = value; }
        }

        #endregion

        #region Métodos

        #region Inserir
        /// <summary>
        /// Insere um registro na tabela CartasRTF
        /// </summary>
        public void Inserir()
        {

            // Requires non-blank Carta and RTF. The binary column is not written here; InserirRTF
            // does that.
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho, senha);

            string strQuerry = "insert into CartasRTF(Carta, RTF) values('" + Escapar(Carta) + "','" + Escapar(RTF) + "')";

            try
            {
                bd.ExecutarSQL(strQuerry);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());

            }
        }

        /// <summary>
        /// Inserts a row with the name and the binary data but no RTF text. No validation runs, and
        /// a second row with an existing Carta fails on the primary key.
        /// </summary>
        public void InserirRTF()
        {
            OleDbParameter dataFile = null;
            // OleDb binds parameters by position, not by name, so the single @file placeholder
            // receives the one parameter added below; the bytes never pass through string
            // building.
            string sql = "insert into CartasRTF(Carta, RTFImagem) values('" + Escapar(Carta) + "',@file)";
            OleDbCommand cmd = new OleDbCommand(sql);
            dataFile = cmd.Parameters.Add("@file", OleDbType.Binary);
            dataFile.Value = RTFImagem;

            bd = new AcessoDados(caminho, senha);
            bd.ExecutarCommand(cmd);
        }
        #endregion

        #region Alterar
        /// <summary>
        /// Altera um registro na tabela CartasRTF
        /// </summary>
        public void Alterar()
        {

            // Requires a positive id, and validation then requires non-blank Carta and RTF.
            // Renaming a letter works because the row is found by id, not by Carta.
            if (!(IdCartaRTF > 0))
                throw new Exception("Informe a chave do registro a ser alterado.");

            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho, senha);

            string strQuerry = "update CartasRTF set "
                + "Carta='" + Escapar(Carta) + "',"
                + "RTF='" + Escapar(RTF) + "'"
                + " where IdCartaRTF=" + this.IdCartaRTF;

            try
            {
                bd.ExecutarSQL(strQuerry);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());

            }
        }

        /// <summary>
        /// Replaces only the binary column of the row with this IdCartaRTF. Unlike Alterar it
        /// checks neither the id nor the fields.
        /// </summary>
        public void AlterarRTF()
        {
            OleDbParameter dataFile = null;
            OleDbCommand cmd = new OleDbCommand("update CartasRTF set RTFImagem=@file where IdCartaRTF=" + this.IdCartaRTF);
            dataFile = cmd.Parameters.Add("@file", OleDbType.Binary);
            dataFile.Value = RTFImagem;

            bd = new AcessoDados(caminho, senha);
            bd.ExecutarCommand(cmd);
        }
        #endregion

        #region Excluir
        /// <summary>
        /// Exclui um registro na tabela CartasRTF
        /// </summary>
        public void Excluir()
        {

            if (!(IdCartaRTF > 0))
                throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new AcessoDados(caminho, senha);

            string strQuerry = "delete * from CartasRTF where IdCartaRTF=" + this.IdCartaRTF;

            try
            {
                bd.ExecutarSQL(strQuerry);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public void ExcluirPorCarta()
        {
            // Only an exactly empty Carta is refused. Whitespace passes, and so does null, which
            // the concatenation then writes as ''.
            if (Carta == string.Empty)
                throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new AcessoDados(caminho, senha);

            string strQuerry = "delete * from CartasRTF where Carta='" + Escapar(Carta) + "'";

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
        /// Pesquisa um registro pela chave na tabela CartasRTF
        /// </summary>
        public void Pesquisar()
        {
            // Searches by name rather than by id, with the same empty-string check as
            // ExcluirPorCarta.
            if (Carta == string.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            bd = new AcessoDados(caminho, senha);

            string strQuerry = "select * from CartasRTF where Carta='" + Escapar(Carta) + "'";

            OleDbDataReader drResult;

            try
            {
                bd.AbreConexao();
                drResult = bd.ExecutarDataReader(strQuerry);

                if (drResult.HasRows)
                {
                    drResult.Read();

                    obteveRetorno = true;

                    // The id is read back, so after a hit the object can go straight to Alterar,
                    // AlterarRTF or Excluir.
                    this.IdCartaRTF = Convert.ToInt32(drResult["idCartaRTF"]);
                    this.Carta = drResult["Carta"].ToString();
                    // A null RTF column becomes an empty string through DBNull.ToString.
                    this.RTF = drResult["RTF"].ToString();

                    // When the column is null, RTFImagem is cleared.
                    if(drResult["RTFImagem"] != DBNull.Value)
                        this.RTFImagem = (byte[])drResult["RTFImagem"];
                    else
                        this.RTFImagem = null;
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

            // Reached only after the try block finished, since the catch rethrows.
            drResult.Close();
            drResult.Dispose();
        }
        #endregion

        #region Pegar Dados
        /// <summary>
        /// Pesquisa todos os registros na tabela CartasRTF
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet Dados()
        {
            DataSet dsDados = new DataSet();

            bd = new AcessoDados(caminho, senha);

            string strQuerry = "select * from CartasRTF";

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

            if (!(IdCartaRTF > 0))
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            // Returns the row by id as a DataSet, leaving the properties and ObteveRetorno
            // untouched.
            string strQuerry = "select * from CartasRTF where IdCartaRTF=" + IdCartaRTF;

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
        /// True means a required value is missing. Carta and RTF must both be non-blank, and a null
        /// in either throws from Trim.
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {

            if (Carta.Trim() != string.Empty && RTF.Trim() != string.Empty)
                return false;

            return true;

        }

        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        #endregion

        #region Criar Tabela

        /// <summary>
        /// Treats any exception from the select as a missing table and returns false; a successful
        /// run returns true.
        /// </summary>
        private bool VerificarTabela()
        {
            bool retorno = true;
            bd = new AcessoDados(caminho, senha);

            string strQuerry = "select * from CartasRTF";
            try
            {
                bd.ExecutarSQL(strQuerry);
            }
            catch
            {
                retorno = false;
            }

            return retorno;
        }

        public void CriarTabela()
        {
            string strQuerry = "";
            bd = new AcessoDados(caminho, senha);

            try
            {
                // COUNTER gives an autonumber id, but the primary key is Carta, limited to 255
                // characters. Memo holds the RTF text and OLEObject the bytes.
                strQuerry = "CREATE TABLE CartasRTF([idCartaRTF] COUNTER, [Carta] TEXT(255) PRIMARY KEY, [RTF] Memo, [RTFImagem] OLEObject);";
                bd.ExecutarSQL(strQuerry);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this rethrows only the original message, dropping its
                // stack trace and type.
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #endregion
    }
}
