using System;
using System.Data.OleDb;
using System.Data;
using GenericoAlterar;

namespace Arquitetura3D
{
    // Classe que possibilita acessar o banco de dados e retornar os objetos nessessários
    class AcessoDados
    {
        //Cria as váriáveis para acesso ao banco de dados utilizando a string de conexão passada pelo estrutura
        OleDbConnection sqlConn = new OleDbConnection(VariaveisGlobais.WbancoMobilias);
        OleDbCommand sqlCmd = new OleDbCommand();

        public AcessoDados()
        {
          
        }

       
        // Método que abre a conexão com o banco de dados
        // O try é usado para tratar quaisquer exceções
        public void AbreConexao()
        {
            try
            {
             // O comando conn.Open abre a conexão com o banco de dados
                sqlConn.Open();
            }
            catch (Exception e)
            {
                throw;
                               
            }
        }
        // Métodos que fecham a conexão com o banco de dados


        public void FechaConexao()
        {
            sqlConn.Close();
            sqlConn.Dispose();
        }

     
        /// <summary>
        /// The connection must already be open through AbreConexao, and it must stay open until the
        /// caller has finished reading and closed the returned reader.
        /// </summary>
        public OleDbDataReader ExecutarDataReader(string sql)            
        {
        // Cria um objeto com os parametros indispensáveis para retornar um objeto datareader
            OleDbDataReader dtr; 
            try
            {
                sqlCmd = sqlConn.CreateCommand();
                // Atribui uma string sql passada por parametro a propriedade do objeto
                sqlCmd.CommandText = sql;
                // Executa o comando sql contido na propriedade
                dtr = sqlCmd.ExecuteReader();
                // Disposing the command here does not close the reader, so the reader is still
                // usable after the method returns.
                sqlCmd.Dispose();
            }
            catch (Exception E)
            {
              
                // The connection is closed before the error is passed on, so the caller receives
                // only the message text in a new Exception.
                FechaConexao();
                throw new Exception(E.Message);
          
            }
            // Retorna um objeto datareader caso seja executado um select no banco
            return dtr;
        }

        // Método para retornar um objeto dataset
        public DataSet RetornaDataSet(string sql )             
        {
            DataSet dtsRetorno = new DataSet(); // Instancia um objeto dataset
            OleDbDataAdapter oleDAdapter = new OleDbDataAdapter(); // Instancia um data adapter que é responsável por popular o objeto dataset
            // Fill opens the connection itself when it is closed and closes it again afterwards,
            // so AbreConexao is not required before this call.
            sqlCmd.Connection = sqlConn;
            sqlCmd.CommandText = sql;
            oleDAdapter.SelectCommand = sqlCmd;
       
            try
            {
                // O método fill popula os dados do dataset
                oleDAdapter.Fill(dtsRetorno);
               
            }
            catch (Exception e)
            {
                // On any error the result is null and the connection is closed, so callers must
                // check for null.
                FechaConexao();
                return null; 
        
            }
            // Libera o objeto da memória
            oleDAdapter.Dispose();
            // Retorna uma tabela compreensiva dos dados armasenada em memória
            return dtsRetorno;

        }


	}

}
