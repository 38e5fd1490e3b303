/*
 * Opens Jet databases through OLE DB and runs SQL text against them, returning either a live data
 * reader or a filled DataSet. Each of the three connections has its own open, close and DataSet
 * method, and the query methods use whichever connection they name, so the matching open must be
 * called first. One command object is shared by the DataSet methods and repointed on each call. On
 * a failed open the error is re-thrown as a plain Exception carrying only the message; on a failed
 * query the connection involved is closed first.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace MELBEVIK
{
    /// <summary>
    /// Holds three connections, each built when an instance is created: the expositor database, the
    /// budget file named by the current budget number, and dados_zalrinex.mdb under the working path. An
    /// instance is meant for one open, query and close cycle.
    /// </summary>
    class AcessoDados
    {
        /// <summary>
        /// Field initializers read the global settings when the object is constructed, so those
        /// values must be set before calling new AcessoDados(); changing them later does not affect
        /// an existing instance.
        /// </summary>
        OleDbConnection sqlConn = new OleDbConnection(GenericoAlterar.VariaveisGlobais.WbancoExpositor);
        /// <summary>
        /// The file path is a plain concatenation with no separator added: a CaminhoOrcamento of
        /// C:\orc\ and a NumeroOrcamento of 123 give C:\orc\123.mdb, so CaminhoOrcamento must end
        /// with a backslash.
        /// </summary>
        OleDbConnection sqlConnOrcamentos = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + GenericoAlterar.VariaveisGlobais.CaminhoOrcamento + GenericoAlterar.VariaveisGlobais.NumeroOrcamento + ".mdb;" + "Jet OLEDB:Database Password=YOUR_PASSWORD");
        
        OleDbConnection sqlConnConfig = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + GenericoAlterar.VariaveisGlobais.Wcaminho + "dados_zalrinex.mdb;" + "Jet OLEDB:Database Password=YOUR_PASSWORD");
        /// <summary>
        /// Shared by the three RetornaDataSet methods, and each of them overwrites its Connection
        /// and CommandText before filling.
        /// </summary>
        OleDbCommand sqlCmd = new OleDbCommand();

        public AcessoDados()
        { }
        public void AbreConexao()
        {
            try
            {
                sqlConn.Open();
            }
            catch (System.Exception ex)
            {
                // The new exception keeps only the message text; the original exception type and
                // stack are not passed on to callers.
                throw new System.Exception(ex.Message);
            }
        }
        public void AbreConexaoConfig()
        {
            try
            {
                sqlConnConfig.Open();
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
        }
        public void AbreConexaoOrcamento()
        {
            try
            {
                sqlConnOrcamentos.Open();
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message);
            }
        }
        public void FechaConexao()
        {
            sqlConn.Close();
            sqlConn.Dispose();
        }
        public void FechaConexaoConfig()
        {
            sqlConnConfig.Close();
            sqlConnConfig.Dispose();
        }
        public void FechaConexaoOrcamentos()
        {
            sqlConnOrcamentos.Close();
            sqlConnOrcamentos.Dispose();
        }       
        /// <summary>
        /// Runs on the expositor connection, so AbreConexao must come first; the returned reader
        /// stays tied to that open connection and must be read before FechaConexao.
        /// </summary>
        public OleDbDataReader ExecutarDataReader(string sql)
        {
            OleDbDataReader DRS;
            try
            {
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = sql;
                //Roda o metodo        
                DRS = sqlCmd.ExecuteReader();
                sqlCmd.Dispose();
            }
            catch (System.Exception ex)
            {
                // Closing here means a caller that catches the error must not expect the
                // connection to still be open.
                FechaConexao();
                throw new System.Exception(ex.Message);
            }

            return DRS;
        }
        /// <summary>
        /// The adapter fills a new DataSet from the open expositor connection, and the rows end up
        /// in its first table.
        /// </summary>
        public DataSet RetornaDataSet(string sql)
        {
            DataSet DS = new DataSet();
            OleDbDataAdapter DB = new OleDbDataAdapter();

            sqlCmd.Connection = sqlConn;
            sqlCmd.CommandText = sql;
            DB.SelectCommand = sqlCmd;

            try
            {
                DB.Fill(DS);
            }

            catch (Exception ex)
            {
                // The connection is closed and disposed before the error is re-thrown, so the
                // caller's own FechaConexao is never reached.
                FechaConexao();
                throw new Exception(ex.Message);
            }

            DB.Dispose();

            return (DS);
        }
        public DataSet RetornaDataSetConfig(string sql)
        {
            DataSet DS = new DataSet();
            OleDbDataAdapter DB = new OleDbDataAdapter();

            // Same as RetornaDataSet but against dados_zalrinex.mdb; AbreConexaoConfig must have been
            // called.
            sqlCmd.Connection = sqlConnConfig;
            sqlCmd.CommandText = sql;
            DB.SelectCommand = sqlCmd;

            try
            {
                DB.Fill(DS);
            }

            catch (Exception ex)
            {
                FechaConexaoConfig();
                throw new Exception(ex.Message);
            }

            DB.Dispose();

            return (DS);
        }
        /// <summary>
        /// Requires AbreConexaoOrcamento; the budget file is chosen when the instance is
        /// constructed, not at this call.
        /// </summary>
        public DataSet RetornaDataSetOrcamentos(string sql)
        {
            DataSet DS = new DataSet();
            OleDbDataAdapter DB = new OleDbDataAdapter();

            sqlCmd.Connection = sqlConnOrcamentos;
            sqlCmd.CommandText = sql;
            DB.SelectCommand = sqlCmd;

            try
            {
                DB.Fill(DS);
            }

            catch (Exception ex)
            {
                FechaConexaoOrcamentos();
                throw new Exception(ex.Message);
            }

            DB.Dispose();

            return (DS);
        }
    }
}
