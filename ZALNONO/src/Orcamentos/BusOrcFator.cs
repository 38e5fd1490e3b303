/*
 * Maps rows of the OrcFator table onto an object with IdOrcFator, Fator, DescricaoFator and Ativo,
 * and builds SQL text from those properties to insert, update, delete and load rows. The load
 * methods copy the first returned row into the properties and set ObteveRetorno. Calling
 * Pesquisar, changing properties and then calling Alterar therefore edits one record.
 * AlterarFatorAtivo treats Ativo as a flag that only rows sharing one Fator can hold. The DataSet
 * methods return the whole table, a grid list with a combined description, or one key's rows, and
 * every operation builds its own AcessoDados from the path given to the constructor.
 */
using System;
using System.Data.OleDb;
using CamadaAcessoDados;
using System.Runtime.Remoting;
using System.Data;

namespace ZALNONO.Orcamentos
{
    public class BusOrcFator : IDisposable, IBLLWBC
    {
        #region Variáveis

        private int idOrcFator;
        private string fator;
        private string descricaoFator;
        private bool ativo;

        private AcessoDados bd;
        private string caminho = "";
        private string senha = "";
        private bool disposed = false;
        private bool obteveRetorno = false;

        #endregion

        #region Construtores

        public BusOrcFator() // Construtor default
        {
        }

        /// <summary>
        /// Only the path is set here; senha keeps its field initializer.
        /// </summary>
        public BusOrcFator(string caminhoBD)
        {
            caminho = caminhoBD;
        }

        // Destrutor da classe.
        ~BusOrcFator()
        {
            Dispose(false);
        }
        #endregion

        #region Propriedades

        public bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }

        /// <summary>
        /// Key used by Alterar, Excluir, Pesquisar and DadosByChave, each of which rejects zero or
        /// negative values before building SQL; Inserir does not use it.
        /// </summary>
        public int IdOrcFator
        {
            get
            {
                return idOrcFator;
            }
            set
            {
                idOrcFator = value;

            }
        }

        public string Fator
        {
            get
            {
                return fator;
            }
            set
            {
                fator = value;

            }
        }

        public string DescricaoFator
        {
            get
            {
                return descricaoFator;
            }
            set
            {
                descricaoFator = value;

            }
        }

        /// <summary>
        /// Written into SQL unquoted through bool.ToString, so true becomes Ativo=True and false
        /// becomes Ativo=False.
        /// </summary>
        public bool Ativo
        {
            get
            {
                return ativo;
            }
            set
            {
                ativo = value;

            }
        }
        #endregion

        #region Métodos

        public void Dispose()
        {
            Dispose(true);
            // uso o GC.SuppressFinalize para que o objeto não possa ser
            // jogado na saída do GC.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Verifica se Dispose já foi chamado.
            if (!this.disposed)
                // Se disposing é true, dispose em todo os outros objetos gerenciados.
                if (disposing)
                {
                }
            disposed = true;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside its quoted SQL literal, for example
        /// d'agua becomes d''agua. A null value passes through, and concatenating it produces an
        /// empty literal ''.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public void Inserir()
        {
            // ValidaCamposObrigatorios returns true when something is missing, so this throws
            // before any connection object is built.
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho, senha);

            // IdOrcFator is not in the column list, so the new row's key is not taken from this
            // object and the property is not updated afterwards. Example: Fator F1, DescricaoFator
            // Base and Ativo true give values('F1', 'Base', True).
            string sql = "insert into OrcFator" +
                "(" +
                "Fator, " +
                "DescricaoFator, " +
                "Ativo" +
                ") " +
                "values(" +
                "'" + EscaparTexto(Fator) + "', " +
                "'" + EscaparTexto(DescricaoFator) + "', " +
                "" + Ativo + "" +
                ")";

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception erro)
            {
                // Data-layer failures are rethrown as a plain Exception carrying the original's
                // full ToString text, so callers see only the base type.
                throw new Exception(erro.ToString());
            }
        }

        public void Alterar()
        {
            if (IdOrcFator <= 0)
                throw new Exception("Informe a chave do registro a ser alterado.");
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho, senha);

            // Rewrites all three data columns of the row with IdOrcFator, so load the record with
            // Pesquisar first to keep the values that are not being changed.
            string sql = "update OrcFator set " +
                "Fator='" + EscaparTexto(Fator) + "'," +
                "DescricaoFator='" + EscaparTexto(DescricaoFator) + "'," +
                "Ativo=" + Ativo + "" +
                " where " +
                "IdOrcFator=" + IdOrcFator;

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
        }

        public void AlterarFatorAtivo()
        {
            // This method keys on Fator rather than IdOrcFator; an empty Fator is rejected.
            if (Fator == string.Empty)
                throw new Exception("Informe a chave do registro a ser alterado.");

            string sql = "";
            try
            {
                bd = new AcessoDados(caminho, senha);

                // Clears the flag on every row first, so after the second statement only rows
                // whose Fator matches can be active; with Ativo false, every row ends inactive.
                // The two statements run separately, so if the second throws, the reset from the
                // first remains.
                sql = "update OrcFator set Ativo=false";

                bd.ExecutarSQL(sql);

                bd = new AcessoDados(caminho, senha);

                sql = "update OrcFator set Ativo=" +
                    "" + Ativo + " " +
                    "where " +
                    "Fator='" + EscaparTexto(Fator) + "'";

                bd.ExecutarSQL(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
        }

        public void Excluir()
        {
            if (IdOrcFator <= 0)
                throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new AcessoDados(caminho, senha);

            string sql = "delete * from OrcFator" +
                " where " +
                "IdOrcFator=" + IdOrcFator;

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
        /// Loads the row with IdOrcFator into the properties. When none matches, ObteveRetorno
        /// becomes false and the properties keep their previous values.
        /// </summary>
        public void Pesquisar()
        {
            if (IdOrcFator <= 0)
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            bd = new AcessoDados(caminho, senha);

            string sql = "select * from OrcFator" +
                " where " +
                "IdOrcFator=" + IdOrcFator;

            OleDbDataReader registrosSelecionados;

            try
            {
                bd.AbreConexao();
                registrosSelecionados = bd.ExecutarDataReader(sql);

                if (registrosSelecionados.HasRows)
                {
                    registrosSelecionados.Read();
                    obteveRetorno = true;
                    IdOrcFator = Convert.ToInt32(registrosSelecionados["idOrcFator"]);
                    Fator = registrosSelecionados["Fator"].ToString();
                    DescricaoFator = registrosSelecionados["DescricaoFator"].ToString();
                    // Convert.ToBoolean and Convert.ToInt32 throw on a NULL column value; that
                    // exception is rewrapped by the catch below.
                    Ativo = Convert.ToBoolean(registrosSelecionados["Ativo"]);
                }
                else
                {
                    obteveRetorno = false;
                }

                bd.FechaConexao();
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            registrosSelecionados.Close();
            registrosSelecionados.Dispose();
        }

        /// <summary>
        /// Loads the first row whose Ativo is True. With no ORDER BY, the database decides which
        /// row that is when several are active; when none is active, the properties are left
        /// unchanged.
        /// </summary>
        public void PesquisarFatorAtivo()
        {
            bd = new AcessoDados(caminho, senha);

            string sql = "select * from OrcFator" +
                " where " +
                "Ativo=True";

            OleDbDataReader registrosSelecionados;

            try
            {
                bd.AbreConexao();
                registrosSelecionados = bd.ExecutarDataReader(sql);

                if (registrosSelecionados.HasRows)
                {
                    registrosSelecionados.Read();
                    obteveRetorno = true;
                    IdOrcFator = Convert.ToInt32(registrosSelecionados["idOrcFator"]);
                    Fator = registrosSelecionados["Fator"].ToString();
                    DescricaoFator = registrosSelecionados["DescricaoFator"].ToString();
                    Ativo = Convert.ToBoolean(registrosSelecionados["Ativo"]);
                }
                else
                {
                    obteveRetorno = false;
                }

                bd.FechaConexao();
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            registrosSelecionados.Close();
            registrosSelecionados.Dispose();
        }

        public DataSet Dados()
        {
            DataSet dados = new DataSet();

            bd = new AcessoDados(caminho, senha);

            string sql = "select * from OrcFator";

            try
            {
                dados = bd.RetornaDataSet(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            return dados;
        }

        public DataSet DadosGrid()
        {
            DataSet dados = new DataSet();

            bd = new AcessoDados(caminho, senha);

            // Adds a computed Descricao column that joins Fator and DescricaoFator, so F1 and Base
            // give F1 - Base.
            string sql = "select idOrcFator, Fator, DescricaoFator, Ativo, Fator +' - '+ DescricaoFator as Descricao from OrcFator Fator";

            try
            {
                dados = bd.RetornaDataSet(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            return dados;
        }

        public DataSet DadosByChave()
        {
            DataSet dados = new DataSet();

            bd = new AcessoDados(caminho, senha);

            // The AcessoDados object is created before this check, so an invalid key throws
            // without running any query.
            if (IdOrcFator <= 0)
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            string sql = "select * from OrcFator where IdOrcFator=" + IdOrcFator;

            try
            {
                dados = bd.RetornaDataSet(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            return dados;
        }

        private bool ValidaCamposObrigatorios()
        {
            // Returns false only when both Fator and DescricaoFator contain non-whitespace text,
            // and true otherwise, which makes callers throw. A null value reaches Trim and throws
            // NullReferenceException instead of returning.
            if (Fator.Trim() != string.Empty &&
                DescricaoFator.Trim() != string.Empty)
                return false;
            return true;
        }
        #endregion
    }
}
