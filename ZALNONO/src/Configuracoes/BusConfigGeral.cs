/*
 * Loads the general settings for one profile from the Config_Geral table of a config.mdb file
 * under the directory given to the constructor. Set PerfilConfig first, then call Pesquisar, which
 * copies four columns into the properties and records in ObteveRetorno whether a row was found.
 * Dados lists every profile name. Each query creates a new AcessoDados in the shared bd field.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;

namespace ZALNONO.Configuracoes
{
    public class BusConfigGeral
    {
        private string perfilConfig;
        private AcessoDados bd;
        private bool obteveRetorno;
        private string dir_sistema;
        private string dir_padrao_dados;
        private string dir_dwg;
        private string prefixo_orcamento;
        /// <summary>
        /// Stays empty when the parameterless constructor is used, and is passed unchanged to
        /// AcessoDados.
        /// </summary>
        private string caminho = "";
        
        public BusConfigGeral()
        {
        }

        public BusConfigGeral(string caminhoBD)
        {
            // Appends a backslash and the file name, so C:\dados becomes C:\dados\config.mdb.
            caminho = caminhoBD + "\\config.mdb";
        }       

        public string PerfilConfig
        {
            get { return perfilConfig; }
            set { perfilConfig = value; }
        }
        public string Dir_sistema
        {
            get { return dir_sistema; }
            set { dir_sistema = value; }
        }
        public string Dir_padrao_dados
        {
            get { return dir_padrao_dados; }
            set { dir_padrao_dados = value; }
        }
        public string Dir_dwg
        {
            get { return dir_dwg; }
            set { dir_dwg = value; }
        }
        public string Prefixo_orcamento
        {
            get { return prefixo_orcamento; }
            set { prefixo_orcamento = value; }
        }

        /// <summary>
        /// Read-only, and set only by Pesquisar, so it is false until the first search.
        /// </summary>
        public bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }
        
        public void Pesquisar()
        {
            string sql;
            OleDbDataReader dr;

            // Only the empty string is rejected; null passes and becomes empty through the ??
            // below, where single quotes are doubled so a'b is sent as a''b.
            if (PerfilConfig == string.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            //Cria um novo objeto de conexão
            bd = new AcessoDados(caminho);

            //Busca o registro solicitado
            sql = "select * from Config_Geral where Perfil_Config='" + (PerfilConfig ?? string.Empty).Replace("'", "''") + "'";
            try
            {
                //Abre a Conexão
                bd.AbreConexao();

                dr = bd.ExecutarDataReader(sql);

                // Only the first matching row is read; when none matches, the four properties keep
                // their earlier values.
                if (dr.HasRows)
                {
                    dr.Read();
                    obteveRetorno = true;
                    Dir_sistema = dr["Dir_sistema"].ToString();
                    Dir_padrao_dados = dr["Dir_padrao_dados"].ToString();
                    Dir_dwg = dr["Dir_dwg"].ToString();
                    Prefixo_orcamento = dr["prefixo_orcamento"].ToString();
                }
                else
                {
                    obteveRetorno = false;
                }
                //Fecha a Conexão
                bd.FechaConexao();
            }
            catch (Exception erro)
            {
                // Wraps the full text of the original exception, stack trace included, in a plain
                // Exception.
                throw new Exception(erro.ToString ());
            }
            //Fecha o DataReader
            dr.Close();
            //Libera o DataReader da memória
            dr.Dispose();			
        }
        
        /// <summary>
        /// Returns only the Perfil_Config column, sorted by profile name.
        /// </summary>
        public DataSet Dados()
        {
            //Cria um novo objeto de conexão
            bd = new AcessoDados(caminho);

            //Busca todos os registros cadastrados
            DataSet ds = bd.RetornaDataSet("select Perfil_Config from Config_Geral order by Perfil_Config");
            
            return ds;
        }
    }
}
