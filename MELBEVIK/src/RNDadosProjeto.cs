/*
 * Reads lookup and project tables, building a fixed SELECT in each method and running it through a
 * new AcessoDados instance that is opened, queried and closed in sequence. Four methods read the
 * expositor database and two read dados_zalrinex.mdb through the config connection. Only
 * RetornaRegistrosTipoTubula catches errors and returns null; the other methods let the exception
 * from AcessoDados reach the caller, after that class has closed the connection.
 */
using System.Data;

namespace MELBEVIK
{
    public class RNDadosProjeto
    {
        public RNDadosProjeto()
        {
            
        }

        public DataSet RetornaRegistrosTipoTubula()
        {
            // This empty DataSet is replaced by the one returned from RetornaDataSet.
            DataSet DS = new DataSet();
            AcessoDados objClasseAcessoDados = new AcessoDados();
            //define a sql
            string sqlclausula;
            sqlclausula = "Select * from tubula_perfil order by nome";

            try
            {
                // Open, query and close must run in this order on the same instance, because the
                // connection is built in its constructor.
                objClasseAcessoDados.AbreConexao();
                DS = objClasseAcessoDados.RetornaDataSet(sqlclausula);
                objClasseAcessoDados.FechaConexao();

                return DS;

            }
            catch
            {
                // Any failure, whether opening, querying or closing, gives null here instead of an
                // exception, so callers must check for null.
                return null;
            }
        }

        public DataSet RetornaRegistrosTipoGas()
        {
            DataSet DS = new DataSet();
            AcessoDados objClasseAcessoDados = new AcessoDados();
            //define a sql
            string sqlclausula;
            // Rows come out sorted ascending by e_padrao; the same ordering is used for both valve
            // lists.
            sqlclausula = "Select * from tubula_gas_refrigerante order by e_padrao";
            
            objClasseAcessoDados.AbreConexao();
            DS = objClasseAcessoDados.RetornaDataSet(sqlclausula);
            objClasseAcessoDados.FechaConexao();

            return DS;          
        }

        public DataSet RetornaRegistrosFabricantesValvulaSolenoide()
        {
            DataSet DS = new DataSet();
            AcessoDados objClasseAcessoDados = new AcessoDados();
            //define a sql
            string sqlclausula;
            sqlclausula = "Select * from tubula_acessorio_valvulas_solenoide order by e_padrao";
            
            objClasseAcessoDados.AbreConexao();
            DS = objClasseAcessoDados.RetornaDataSet(sqlclausula);
            objClasseAcessoDados.FechaConexao();

            return DS;
        }

        public DataSet RetornaRegistrosFabricantesValvulaEsfera()
        {
            DataSet DS = new DataSet();
            AcessoDados objClasseAcessoDados = new AcessoDados();
            //define a sql
            string sqlclausula;
            sqlclausula = "Select * from tubula_acessorio_valvulas_esfera order by e_padrao";
            
            objClasseAcessoDados.AbreConexao();
            DS = objClasseAcessoDados.RetornaDataSet(sqlclausula);
            objClasseAcessoDados.FechaConexao();

            return DS;
        }

        public DataSet RetornaDadosProjeto()
        {
            DataSet DS = new DataSet();
            AcessoDados objClasseAcessoDados = new AcessoDados();

            //define a sql
            string sqlclausula;
            // Only rows whose inativo column equals 0 are returned, grouped in order by grupo.
            sqlclausula = "Select * from tblDados_projeto where inativo = 0 order by grupo";

            // Uses the config connection pair, which points at dados_zalrinex.mdb under Wcaminho
            // instead of the expositor database.
            objClasseAcessoDados.AbreConexaoConfig();
            DS = objClasseAcessoDados.RetornaDataSetConfig(sqlclausula);
            objClasseAcessoDados.FechaConexaoConfig();

            return DS;
        }

        public DataSet RetornaPerfil()
        {
            DataSet DS = new DataSet();
            AcessoDados objClasseAcessoDados = new AcessoDados();
            //define a sql
            string sqlclausula;
            sqlclausula = "Select * from tblDados_perfil order by idperfil";

            objClasseAcessoDados.AbreConexaoConfig();
            DS = objClasseAcessoDados.RetornaDataSetConfig(sqlclausula);
            objClasseAcessoDados.FechaConexaoConfig();

            return DS;
        }            
    }
}
