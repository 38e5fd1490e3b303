using System;
using CamadaAcessoDados;
using System.Data.OleDb;
using System.Data;

namespace ZALNONO.Usuarios
{
    /// <summary>
    /// Business object for the GrupoUsuarioTeste table in mob_usuario.mdb. The properties hold one
    /// record between calls, and every operation builds its own AcessoDados from caminho.
    /// </summary>
    public class BusGrupoUsuarioTeste:IDisposable, IBLLWBC 
    {
        private AcessoDados bd;

        /// <summary>
        /// Chave do registro
        /// </summary>
        private int idGrupoUsuario;
        private string grupoUsuario;
        /// <summary>
        /// This is a bare file name with no folder. The path constructor replaces it.
        /// </summary>
        private string caminho = "mob_usuario.mdb";
        private bool disposed=false;
        private bool obteveRetorno=false;

        public BusGrupoUsuarioTeste() { }
        public BusGrupoUsuarioTeste(string caminhoBD) 
        {
            // caminhoBD is a folder without a trailing separator, because a backslash is added
            // here. For example, "C:\dados" gives "C:\dados\mob_usuario.mdb".
            caminho = caminhoBD + "\\mob_usuario.mdb";
        }

        ~BusGrupoUsuarioTeste() 
        {
            //chama o dispose e diz que NÃO é pra dar o comando de finalizar ao garbage colector.
            //obviamente esse obejto não será mais acessivel já que esta no metodo destrutor.
            Dispose(false);
        }

        public void Dispose()
        {
            //chama o dispose e diz que SIM é pra dar o comando de finalizar ao garbage colector.
            Dispose(true);
            GC.SuppressFinalize(this);//da o comando
        }

        /// <summary>
        /// O param booleano disposing indica a origem da chamada.
        /// </summary>
        /// <param name="disposing">True se a chamada vem do próprio programa e
        /// false se veio do método destrutor
        /// </param>
        private void Dispose(bool disposing)
        {
            //verifica se é o garbage colector que esta chamando o metodo
            // ou o dispose.
             if (!this.disposed) 
             {
                 if (disposing) 
                 {
                     //chamou o dispose
                 }
             }
            //registra no obejto que o dispose ja foi chamado.
            disposed = true;
        }
        /// <summary>
        /// Indica se houve retorno de resultados nos campos após pesquisar algum registro.
        /// Só é válido após utilizar algum dos métodos de pesquisar.
        /// </summary>
        public bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }
        /// <summary>
        /// Chave do registro
        /// </summary>
        public int IdGrupoUsuario
        {
            get { return idGrupoUsuario; }
            set { idGrupoUsuario = value; }
        }	
        public string GrupoUsuario
        {
            get { return grupoUsuario;}
            set { grupoUsuario = value;}
        }
        /// <summary>
        /// Insere um novo registro
        /// </summary>
        public void Inserir()
        {
            // ValidaCamposObrigatorios returns true when a field is missing, so true means the
            // record is rejected.
            if (ValidaCamposObrigatorios())
                throw (new Exception("Há campos obrigatórios não preenchidos."));
            bd = new AcessoDados(1, caminho);
            String sqlExpr;
			// Doubling apostrophes keeps the value one SQL literal, so d'água is sent as
			// 'd''água'. IdGrupoUsuario is not part of the insert, so the property is left as it
			// was.
			sqlExpr = "insert into GrupoUsuarioTeste(GrupoUsuario) values('"+
				GrupoUsuario.Replace("'", "''") +
				"')";
            try
            {
                //quando da um insert nao retorna nada.
                bd.ExecutarSQL(sqlExpr);
            }
            catch (Exception ex)
            {
                // Callers only get a plain Exception. The original type, message and stack trace
                // survive only as its message text.
                throw (new Exception(ex.ToString()));
            }
        }
        /// <summary>
        /// Altera um registro existente
        /// </summary>
        public void Alterar()
        {
            String sqlExpr;
            // Zero is the default of an unset int, so a record that was never searched or given a
            // key is refused here.
            if (!(IdGrupoUsuario > 0))
                throw (new Exception("Informe a chave do registro a ser alterado."));
            if (ValidaCamposObrigatorios())
                throw (new Exception("Há campos obrigatórios não preenchidos."));
            bd = new AcessoDados(1, caminho);
            sqlExpr = "update GrupoUsuarioTeste set GrupoUsuario='" +
				GrupoUsuario.Replace("'", "''") + 
				"' where IdGrupoUsuario=" + IdGrupoUsuario;
            try
            {
                bd.ExecutarSQL(sqlExpr);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
        }
        /// <summary>
        /// Deleta o registro SOOOMENTE se a chave estiver preenchida.
        /// </summary>
        public void Excluir()
        {
            if (!(IdGrupoUsuario > 0))
                throw (new Exception("Informe a chave do registro a ser excluido."));
            bd = new AcessoDados(1, caminho);
            String sqlExpr;
            sqlExpr = "delete * from GrupoUsuarioTeste where IdGrupoUsuario=" + IdGrupoUsuario;
            try
            {
                bd.ExecutarSQL(sqlExpr);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
        }
        /// <summary>
        /// Loads the record with key IdGrupoUsuario into the properties. When no row matches,
        /// ObteveRetorno becomes false and the properties keep their earlier values.
        /// </summary>
        public void Pesquisar()
        {
            String sqlExpr;
            OleDbDataReader read_Bd;
            
            if (!(IdGrupoUsuario > 0))
                throw (new Exception("Informe a chave do registro a ser pesquisado."));
            bd = new AcessoDados(1, caminho);
            sqlExpr = "select * from GrupoUsuarioTeste where IdGrupoUsuario=" + IdGrupoUsuario;
            try
            {
                read_Bd = bd.ExecutarDataReader(sqlExpr);
                if (read_Bd.HasRows)
                {
                    // Only the first row is read.
                    read_Bd.Read();
                    obteveRetorno = true;
                    // Lookup by column name falls back to a case-insensitive match, so
                    // "idGrupoUsuario" finds the IdGrupoUsuario column.
                    IdGrupoUsuario = Convert.ToInt32(read_Bd["idGrupoUsuario"]);
                    GrupoUsuario = read_Bd["GrupoUsuario"].ToString();
                }
                else 
                {
                    obteveRetorno = false;
                }
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
            read_Bd.Close();
            read_Bd.Dispose();
        }
        /// <summary>
        /// Retorna todos os id´s existentes na base.
        /// </summary>
        public System.Data.DataSet Dados()
        {
            DataSet retorno = new DataSet();
            bd = new AcessoDados(1, caminho);
            String sqlExpr;
			
            sqlExpr = "select * from GrupoUsuarioTeste";
            try
            {
                retorno = bd.RetornaDataSet(sqlExpr);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
            return retorno;
        }
        /// <summary>
        /// Retorna o registro da chave informada.
        /// </summary>
        public System.Data.DataSet DadosByChave()
        {
            DataSet retorno = new DataSet();
            bd = new AcessoDados(1, caminho);
            if (!(IdGrupoUsuario > 0))
                throw (new Exception("Informe a chave do registro a ser pesquisado."));
            String sqlExpr;
			
            sqlExpr = "select * from GrupoUsuarioTeste where IdGrupoUsuario=" + IdGrupoUsuario;
            try
            {
                retorno = bd.RetornaDataSet(sqlExpr);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
            return retorno;
        }
        /// <summary>
        /// Testa se uma campos não possue valores válidos.
        /// </summary>
        private bool ValidaCamposObrigatorios() 
        {
            // Whitespace-only counts as empty. GrupoUsuario must not be null, because Trim is
            // called on it.
            if (GrupoUsuario.Trim() == String.Empty)
                return true;
            return false;
        }
    }
}
