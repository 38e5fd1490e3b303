/*
 * Creates, updates, deletes and looks up rows in the Niveis table of the usuarios.mdb database.
 * The caller fills the IdNivel, Nivel, Descricao and Observacoes properties, then calls a method
 * that builds SQL from them and runs it through a new AcessoDados. Text values pass through
 * Escapar before being placed inside quoted literals. Inserir first asks ExisteRegistro whether
 * the Nivel text is already taken. Pesquisar copies a found row back into the properties and sets
 * ObteveRetorno.
 */
using System;
using System.Linq;
using CamadaAcessoDados;
using System.Data.OleDb;
using System.Data;

namespace BLLControleUsuarioAplicacao
{
    public class BusNiveis : IDisposable, IBLLControleUsuarioAplicacao
    {
        private AcessoDados bd;

        private int idNivel;

        private string nivel;

        private string descricao;

        private string observacoes;

        private string caminho = BusPermissoes.DiretorioDados + "usuarios.mdb";

        private bool disposed = false;

        private bool obteveRetorno = false;


        public BusNiveis() { }

        ~BusNiveis()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                }
            }

            disposed = true;
        }

        public bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }

        public int IdNivel
        {
            get { return idNivel; }
            set { idNivel = value; }
        }
        public string Nivel
        {
            get { return nivel; }
            set { nivel = value; }
        }
        public string Descricao
        {
            get { return descricao; }
            set { descricao = value; }
        }
        public string Observacoes
        {
            get { return observacoes; }
            set { observacoes = value; }
        }

        public void Inserir()
        {
            if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");

            // Rejects a duplicate by exact text match on the Nivel column. The check and the
            // insert run as separate statements.
            if (ExisteRegistro("Nivel", "texto", this.Nivel)) throw new Exception("Já existe o campo com este valor.");

            bd = new AcessoDados(caminho);

            string sql = "insert into Niveis(Nivel, Descricao, Observacoes) values('" +
                Escapar(this.Nivel) + "','" + Escapar(this.Descricao) + "','" + Escapar(this.Observacoes) + "')";

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Updates all three text columns of the IdNivel row. Unlike Inserir, it runs no
        /// ExisteRegistro check, so a Nivel value already used by another row is not refused here.
        /// </summary>
        public void Alterar()
        {
            if (this.IdNivel <= 0) throw new Exception("Informe a chave do registro a ser alterado.");

            if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho);

            string sql = "update Niveis set Nivel='" + Escapar(this.Nivel) + "'," +
                "Descricao='" + Escapar(this.Descricao) + "'," +
                "Observacoes='" + Escapar(this.Observacoes) + "' where IdNivel=" + this.IdNivel;

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        public void Excluir()
        {
            if (this.IdNivel <= 0) throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new AcessoDados(caminho);

            string sql = "delete * from Niveis where IdNivel=" + this.IdNivel;

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        public void Pesquisar()
        {
            if (this.IdNivel <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");

            bd = new AcessoDados(caminho);

            string sql = "select * from Niveis where IdNivel=" + this.IdNivel;

            try
            {
                OleDbDataReader reader = bd.ExecutarDataReader(sql);

                // Text columns are read with ToString, so a database null comes back as an empty
                // string rather than null.
                if (reader.HasRows == true)
                {
                    reader.Read();
                    this.obteveRetorno = true;
                    this.IdNivel = Convert.ToInt32(reader["idNivel"]);
                    this.Nivel = reader["Nivel"].ToString();
                    this.Descricao = reader["Descricao"].ToString();
                    this.Observacoes = reader["Observacoes"].ToString();
                }
                else
                {
                    this.obteveRetorno = false;
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        public DataSet Dados()
        {
            DataSet ds = new DataSet();

            bd = new AcessoDados(caminho);

            string sql = "select * from Niveis";

            try
            {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
            return ds;
        }

        public DataSet DadosByChave()
        {
            DataSet ds = new DataSet();

            bd = new AcessoDados(caminho);

            if (this.IdNivel <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");

            string sql = "select * from Niveis where IdNivel=" + this.IdNivel;

            try
            {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
            return ds;
        }

        #region _PRIVADOS

        /// <summary>
        /// Returns true when Nivel is empty or only whitespace; for example, "  " trims to empty
        /// and blocks the save. A null Nivel makes Trim throw NullReferenceException instead of
        /// returning true. Descricao and Observacoes are not required.
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {
            if (this.Nivel.Trim() == String.Empty) return true;
            else return false;
        }

        /// <summary>
        /// Reports whether any Niveis row has campo equal to valor. tipo chooses the literal form:
        /// "numero" or "boleano" insert valor bare, and any other tipo quotes and escapes it. For
        /// example, ("Nivel", "texto", "Admin") builds where Nivel='Admin'. campo itself goes into
        /// the SQL unchanged, and the shared bd field is reassigned.
        /// </summary>
        private bool ExisteRegistro(string campo, string tipo, string valor)
        {
            bool existeRegistro = false;
            bd = new AcessoDados(caminho);

            string sql;

            if (tipo == "numero" || tipo == "boleano") sql = "select * from Niveis where " + campo + "=" + valor;
            else sql = "select * from Niveis where " + campo + "='" + Escapar(valor) + "'";

            OleDbDataReader reader;

            try
            {
                bd.AbreConexao();

                reader = bd.ExecutarDataReader(sql);

                if (reader.HasRows == true)
                {
                    reader.Read();
                    existeRegistro = true;
                }
                else existeRegistro = false;

                bd.FechaConexao();
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }

            reader.Close();
            reader.Dispose();

            return existeRegistro;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL literal; for example, it's
        /// becomes it''s. Null is returned as null, and string concatenation then turns it into the
        /// empty literal ''.
        /// </summary>
        private static string Escapar(string valor)
        {
            if (valor == null) return null;
            return valor.Replace("'", "''");
        }

        #endregion
    }
}
