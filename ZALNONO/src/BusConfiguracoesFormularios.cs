/*
 * Stores and reads per-user, per-form settings text in the ConfiguracoesFormularios table of an
 * OLE DB database chosen at construction. Callers fill the public properties, then call one
 * operation. Each operation builds SQL text from those properties, escaping text values with
 * Escapar, and opens a fresh AcessoDados with the stored path and password. Any failure is
 * rethrown as a plain Exception carrying the original's text. The Pesquisar overloads set
 * ObteveRetorno, which AlterarConfiguracoes reads to choose between insert and update, and
 * DadosByFormularioUsuario can first create the table, seeding it with a row for the current form
 * and user.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;
using BLLControleUsuarioAplicacao;

namespace ZALNONO
{
    public class BusConfiguracoesFormularios : IDisposable, IBLLWBC
    {
        /// <summary>
        /// Replaced by a new AcessoDados at the start of every operation, so nothing carries over
        /// between calls.
        /// </summary>
        private AcessoDados bd;
        private Int32 idConfiguracaoFormulario;
        private String nomeFormulario;
        private String configuracoes;
        private int idUsuario;
        /// <summary>
        /// Both stay empty strings unless the string constructor fills them.
        /// </summary>
        private string caminho = "";
        private string senha = "";
        private bool disposed = false;
        /// <summary>
        /// Only the two Pesquisar overloads write this, so it keeps the result of the last lookup
        /// until the next one.
        /// </summary>
        private bool obteveRetorno = false;

        public BusConfiguracoesFormularios()
        {

        }

        public BusConfiguracoesFormularios(string banco)
        {
            // banco is appended directly to the data directory, so it must be a file name, and the
            // same name selects the password.
            this.caminho = BusPermissoes.DiretorioDados + banco;
            this.senha = BusPermissoes.RetornaSenhaBanco(banco);
        }

        ~BusConfiguracoesFormularios()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only records that disposal happened; neither branch releases anything, and the finalizer
        /// call with false reaches the same flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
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

        public Int32 IdConfiguracaoFormulario
        {
            get { return idConfiguracaoFormulario; }
            set { idConfiguracaoFormulario = value; }
        }
        public String NomeFormulario
        {
            get { return nomeFormulario; }
            set { nomeFormulario = value; }
        }
        public String Configuracoes
        {
            get { return configuracoes; }
            set { configuracoes = value; }
        }
        public int IdUsuario
        {
            get { return idUsuario; }
            set { idUsuario = value; }
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s. Null stays null, and a null concatenated into the SQL string adds
        /// nothing, giving ''.
        /// </summary>
        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public void Inserir()
        {
            // ValidaCamposObrigatorios returns true when a required field is blank, so true means
            // reject. The key column is not supplied because CriarTabela declares it COUNTER, so
            // the database numbers it.
            if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho, senha);
            string sql = "insert into ConfiguracoesFormularios(NomeFormulario, Configuracoes, idUsuario) values('" +
            Escapar(this.NomeFormulario) + "','" + Escapar(this.Configuracoes) + "'," + this.IdUsuario + ")";
            try { bd.ExecutarSQL(sql); }
            catch (Exception erro) { throw new Exception(erro.ToString()); }
        }
        public void Alterar()
        {
            // The key check runs before the field check, so a missing key is reported first.
            if (IdConfiguracaoFormulario <= 0) throw new Exception("Informe a chave do registro a ser alterado.");
            if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho, senha);
            // Every column except the key is overwritten from the properties, and the row is
            // matched by IdConfiguracaoFormulario.
            string sql = "update ConfiguracoesFormularios set NomeFormulario='" + Escapar(this.NomeFormulario) + "',Configuracoes='" + Escapar(this.Configuracoes) + "',idUsuario='" + this.IdUsuario.ToString() + "' where IdConfiguracaoFormulario=" + this.IdConfiguracaoFormulario;
            try { bd.ExecutarSQL(sql); }
            catch (Exception erro) { throw new Exception(erro.ToString()); }
        }

        /// <summary>
        /// Insert-or-update keyed by user and form name rather than by id. Example: for user 3 and
        /// a form name with no row, Pesquisar leaves ObteveRetorno false and Inserir runs. With a
        /// matching row, only Configuracoes is rewritten. Pesquisar throws when IdUsuario &lt;= 0,
        /// so a positive user is needed before any field validation.
        /// </summary>
        public void AlterarConfiguracoes()
        {
            this.Pesquisar(this.IdUsuario, this.NomeFormulario);

            if (!ObteveRetorno)
            {
                Inserir();
                return;
            }
            if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho, senha);
            string sql = "update ConfiguracoesFormularios set Configuracoes='" + Escapar(this.Configuracoes) + "' where NomeFormulario='" + Escapar(this.NomeFormulario) + "' and idUsuario=" + this.IdUsuario;
            try { bd.ExecutarSQL(sql); }
            catch (Exception erro) { throw new Exception(erro.ToString()); }
        }
        public void Excluir()
        {
            if (IdConfiguracaoFormulario <= 0) throw new Exception("Informe a chave do registro a ser excluido.");
            bd = new AcessoDados(caminho, senha);
            string sql = "delete * from ConfiguracoesFormularios where IdConfiguracaoFormulario=" + IdConfiguracaoFormulario;
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
        }
        /// <summary>
        /// Copies the first matching row into the four properties and sets ObteveRetorno. When
        /// there are no rows, the properties keep their previous values.
        /// </summary>
        public void Pesquisar()
        {
            if (IdConfiguracaoFormulario <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");
            bd = new AcessoDados(caminho, senha);
            string sql = "select * from ConfiguracoesFormularios where IdConfiguracaoFormulario=" + IdConfiguracaoFormulario;

            try
            {
                bd.AbreConexao();
                OleDbDataReader odr = bd.ExecutarDataReader(sql);
                if (odr.HasRows)
                {
                    odr.Read();
                    obteveRetorno = true;
                    IdConfiguracaoFormulario = Convert.ToInt32(odr["idConfiguracaoFormulario"]);
                    NomeFormulario = odr["NomeFormulario"].ToString();
                    Configuracoes = odr["Configuracoes"].ToString();
                    IdUsuario = Convert.ToInt32(odr["idUsuario"]);
                }
                else { obteveRetorno = false; }
                bd.FechaConexao();
                odr.Close();
                odr.Dispose();
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
        }

        /// <summary>
        /// Uses its parameters instead of the properties and only records whether a row exists. It
        /// loads no fields.
        /// </summary>
        public void Pesquisar(int idUsuario, string formulario)
        {
            if (idUsuario <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");
            bd = new AcessoDados(caminho, senha);
            string sql = "select * from ConfiguracoesFormularios where IdUsuario=" + idUsuario + " and NomeFormulario='" + Escapar(formulario) + "'";

            try
            {
                bd.AbreConexao();
                OleDbDataReader odr = bd.ExecutarDataReader(sql);
                if (odr.HasRows)
                {                 
                    obteveRetorno = true;                    
                }
                else { obteveRetorno = false; }
                bd.FechaConexao();
                odr.Close();
                odr.Dispose();
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
        }
        public DataSet Dados()
        {
            DataSet ds = new DataSet();
            this.bd = new AcessoDados(this.caminho, this.senha);
            string sql = "select * from ConfiguracoesFormularios";
            try
            {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            return ds;
        }
        /// <summary>
        /// Returns a DataSet with the matching row, or with no rows if the key is absent.
        /// </summary>
        public DataSet DadosByChave()
        {
            DataSet ds = new DataSet();
            this.bd = new AcessoDados(this.caminho, this.senha);
            if (IdConfiguracaoFormulario <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");
            string sql = "select * from ConfiguracoesFormularios where IdConfiguracaoFormulario=" + IdConfiguracaoFormulario;
            try
            {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            return ds;
        }

        /// <summary>
        /// NomeFormulario is compared with string.Empty only, so a null name passes this check and
        /// is matched as ''.
        /// </summary>
        public DataSet DadosByFormularioUsuario(bool opc)
        {
            DataSet ds = new DataSet();
            string sql;
            if (NomeFormulario == string.Empty || IdUsuario == 0) throw new Exception("Informe a chave do registro a ser pesquisado.");
            sql = "select * from ConfiguracoesFormularios where NomeFormulario='" + Escapar(NomeFormulario) + "' and idUsuario=" + IdUsuario;
            try
            {

                // When opc is true, the table is created if missing before querying, so the row
                // seeded by CriarTabela for this form and user is then returned.
                if (opc)
                {
                    if (!VerificarTabela())
                        CriarTabela();
                }
                bd = new AcessoDados(this.caminho, this.senha);
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            return ds;
        }
        /// <summary>
        /// True means at least one required field is blank. Whitespace-only counts as blank, and a
        /// null NomeFormulario or Configuracoes throws NullReferenceException from Trim.
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {
            if (NomeFormulario.Trim() == String.Empty || Configuracoes.Trim() == String.Empty || IdUsuario == 0) return true;
            return false;
        }

        /// <summary>
        /// Any exception from the probe query counts as the table being absent.
        /// </summary>
        private bool VerificarTabela()
        {
            bool ok = true;
            bd = new AcessoDados(caminho, senha);
            string sql = "select * from ConfiguracoesFormularios";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch
            {
                ok = false;
            }
            return ok;
        }
        /// <summary>
        /// Creates the table and then inserts a seed row, each step with its own AcessoDados.
        /// Failures here are rethrown with only the original message.
        /// </summary>
        public void CriarTabela()
        {
            String sql = "";
            bd = new AcessoDados(caminho, senha);
            try
            {
                // Rows are per form and user; idConfiguracaoFormulario is an autonumber key.
                sql = "CREATE TABLE ConfiguracoesFormularios ([idConfiguracaoFormulario] COUNTER PRIMARY KEY, [NomeFormulario] TEXT(100), [Configuracoes] Memo, [IdUsuario] LONG);";
                bd.ExecutarSQL(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            bd = new AcessoDados(caminho, senha);
            try
            {
                // The seed row stores a fixed placeholder as its configuration. It uses the
                // current NomeFormulario and IdUsuario, so both must be set before the call.
                sql = "insert into ConfiguracoesFormularios (NomeFormulario, Configuracoes, IdUsuario) VALUES('" + Escapar(NomeFormulario) + "','$colunasGrid#'," + IdUsuario + ")";
                bd.ExecutarSQL(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
