/*
 * Maintains the GruposUsuarios link table in the usuarios.mdb database, which pairs a user id with
 * a group id. Callers set IdUsuario, IdGrupo or IdGrupoUsuario on an instance and then call a
 * method. The method reads those fields, builds a SQL string from them and runs it through a new
 * AcessoDados. The bulk methods replace a user's groups or a group's users: they delete the
 * existing links first, then insert one row per list item, overwriting IdGrupo or IdUsuario as
 * they go. Pesquisar works the other way, loading a row back into the properties and reporting
 * success through ObteveRetorno.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CamadaAcessoDados;
using System.Data.OleDb;
using System.Data;


namespace BLLControleUsuarioAplicacao
{
    public class BusGruposUsuarios : IDisposable, IBLLControleUsuarioAplicacao
    {
        private AcessoDados bd;

        private int idGrupoUsuario;

        private int idUsuario;

        private int idGrupo;

        /// <summary>
        /// Built once per instance from BusPermissoes.DiretorioDados, so a later change to that
        /// directory does not reach this object. Every method passes this path to a new
        /// AcessoDados.
        /// </summary>
        private string caminho = BusPermissoes.DiretorioDados + "usuarios.mdb";

        private bool disposed = false;

        /// <summary>
        /// Set only by Pesquisar: true when the key matched a row, false otherwise. It keeps its
        /// last value across all other calls.
        /// </summary>
        private bool obteveRetorno = false;


        public BusGruposUsuarios() { }

        ~BusGruposUsuarios()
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

        public int IdGrupoUsuario
        {
            get { return idGrupoUsuario; }
            set { idGrupoUsuario = value; }
        }
        public int IdUsuario
        {
            get { return idUsuario; }
            set { idUsuario = value; }
        }
        public int IdGrupo
        {
            get { return idGrupo; }
            set { idGrupo = value; }
        }

        public void Inserir()
        {

            // ValidaCamposObrigatorios returns true when something is missing, so true here means
            // stop before any database work.
            if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho);

            string sql = "insert into GruposUsuarios(idUsuario, idGrupo) values('" + this.IdUsuario + "','" + this.IdGrupo + "')";

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                // Rewraps the failure: the new message is the full text of the original, including
                // type and stack trace. The original object is not kept as an inner exception.
                throw new Exception(err.ToString());
            }
        }

        /// <summary>
        /// Replaces every group of the current IdUsuario with listaGrupos. The delete runs first
        /// and throws if IdUsuario is not positive, so nothing is inserted in that case. An empty
        /// list leaves the user with no groups. A zero entry throws mid-loop, after the delete and
        /// any earlier inserts have already run, since each statement executes on its own.
        /// Afterwards IdGrupo holds the last list item.
        /// </summary>
        public void InserirGruposUsuario(List<int> listaGrupos)
        {
            //Antes de inserir, excluir todos  os grupos do usuario
            ExcluirPorUsuario();

            foreach (int item in listaGrupos)
            {
                // The shared field is overwritten so that the validation and SQL below read the
                // current item. For example, the list {3, 7} with IdUsuario 5 yields inserts (5,3)
                // and then (5,7).
                this.IdGrupo = item;

                if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");

                bd = new AcessoDados(caminho);

                string sql = "insert into GruposUsuarios(idUsuario, idGrupo) values(" + this.IdUsuario + "," + this.IdGrupo + ")";

                try
                {
                    bd.ExecutarSQL(sql);
                }
                catch (Exception err)
                {
                    throw new Exception(err.ToString());
                }
            }
        }

        /// <summary>
        /// Mirror of InserirGruposUsuario for one group. It deletes all links of IdGrupo, throwing
        /// if IdGrupo is not positive, then inserts one row per user id. IdUsuario is left set to
        /// the last item.
        /// </summary>
        public void InserirUsuariosGrupo(List<int> listaUsuarios)
        {
            //Antes de inserir, excluir todos os usuarios do grupo
            ExcluirPorGrupo();

            foreach (int item in listaUsuarios)
            {
                this.IdUsuario = item;

                if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");

                bd = new AcessoDados(caminho);

                string sql = "insert into GruposUsuarios(idUsuario, idGrupo) values(" + this.IdUsuario + "," + this.IdGrupo + ")";

                try
                {
                    bd.ExecutarSQL(sql);
                }
                catch (Exception err)
                {
                    throw new Exception(err.ToString());
                }
            }
        }

        public void Alterar()
        {

        }

        public void Excluir()
        {
            // IdGrupoUsuario is the row's own key, unlike the two foreign ids used by the other
            // delete methods.
            if (this.IdGrupoUsuario <= 0) throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new AcessoDados(caminho);

            string sql = "delete * from GruposUsuarios where IdGrupoUsuario=" + this.IdGrupoUsuario;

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
        /// Removes all links of one user. InserirGruposUsuario relies on it both to clear old rows
        /// and to reject a non-positive IdUsuario before inserting.
        /// </summary>
        public void ExcluirPorUsuario()
        {
            if (this.IdUsuario <= 0) throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new AcessoDados(caminho);

            string sql = "delete * from GruposUsuarios where idUsuario=" + this.IdUsuario;

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
        }

        public void ExcluirPorGrupo()
        {
            if (this.IdGrupo <= 0) throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new AcessoDados(caminho);

            string sql = "delete * from GruposUsuarios where IdGrupo=" + this.IdGrupo;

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
        /// Unlinks the listed users from IdGrupo one statement at a time, without clearing anything
        /// first. An empty list does nothing and never checks IdGrupo. A non-positive id throws
        /// only when the loop reaches it, after earlier deletes have already run.
        /// </summary>
        public void ExcluirPorGrupoUsuario(List<int> listaUsuarios)
        {
            foreach (int item in listaUsuarios)
            {
                if (item <= 0 || this.IdGrupo <= 0) throw new Exception("Informe a chave do registro a ser excluido.");

                bd = new AcessoDados(caminho);

                string sql = "delete * from GruposUsuarios where idUsuario=" + item + " and idGrupo=" + this.IdGrupo;

                try
                {
                    bd.ExecutarSQL(sql);
                }
                catch (Exception err)
                {
                    throw new Exception(err.ToString());
                }
            }
        }

        public void Pesquisar()
        {
            if (this.IdGrupoUsuario <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");

            bd = new AcessoDados(caminho);

            string sql = "select * from GruposUsuarios where IdGrupoUsuario=" + this.IdGrupoUsuario;

            try
            {
                OleDbDataReader reader = bd.ExecutarDataReader(sql);

                // Only the first matching row is loaded into the properties. Reading the key back
                // overwrites IdGrupoUsuario with the same number.
                if (reader.HasRows == true)
                {
                    reader.Read();
                    this.obteveRetorno = true;
                    this.IdGrupoUsuario = Convert.ToInt32(reader["idGrupoUsuario"]);
                    this.IdUsuario = Convert.ToInt32(reader["idUsuario"]);
                    this.IdGrupo = Convert.ToInt32(reader["idGrupo"]);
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

        /// <summary>
        /// Returns the group ids linked to IdUsuario, or an empty list when there are none. Unlike
        /// Pesquisar, it opens and closes the connection itself around the reader.
        /// </summary>
        public List<int> PesquisarGrupoPorUsuario()
        {
            List<int> lista = new List<int>();

            if (this.IdUsuario <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");

            bd = new AcessoDados(caminho);

            string sql = "select * from GruposUsuarios where IdUsuario=" + this.IdUsuario;

            try
            {
                bd.AbreConexao();

                OleDbDataReader reader = bd.ExecutarDataReader(sql);

                if (reader.HasRows == true)
                {
                    while (reader.Read())
                    {
                        lista.Add(Convert.ToInt32(reader["idGrupo"]));
                    }
                }

                bd.FechaConexao();

                reader.Close();
                reader.Dispose();
            }
            catch (Exception err)
            {
                throw new Exception(err.ToString());
            }
            return lista;
        }

        public DataSet Dados()
        {
            DataSet ds = new DataSet();

            bd = new AcessoDados(caminho);

            string sql = "select * from GruposUsuarios";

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

        /// <summary>
        /// Returns the Usuarios idUsuario, Usuario, Login and Ativo columns for members of IdGrupo,
        /// joining the two tables on idUsuario. IdGrupo is not checked here, so the query runs with
        /// whatever value the field holds.
        /// </summary>
        public DataSet DadosPorGrupo()
        {
            DataSet ds = new DataSet();

            bd = new AcessoDados(caminho);

            string sql = "select Usuarios.idUsuario, Usuarios.Usuario, Usuarios.Login, Usuarios.Ativo from GruposUsuarios INNER JOIN " +
                "Usuarios ON Usuarios.idUsuario = GruposUsuarios.idUsuario Where GruposUsuarios.idGrupo =" + this.IdGrupo;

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

            // The check runs after the AcessoDados is created, so a non-positive key still builds
            // one before throwing.
            if (this.IdGrupoUsuario <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");

            string sql = "select * from GruposUsuarios where IdGrupoUsuario=" + this.IdGrupoUsuario;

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
        /// Returns true when a required field is missing, meaning either id equals zero. Only zero
        /// counts as missing, so a negative id passes. For example, IdUsuario 5 with IdGrupo 0
        /// gives true, and the caller throws.
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {
            if (this.IdUsuario != 0 && this.IdGrupo != 0) return false;
            else return true;
        }

        #endregion
    }
}
