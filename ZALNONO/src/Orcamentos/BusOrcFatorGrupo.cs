using System;
using CamadaAcessoDados;
using System.Data.OleDb;
using System.Data;

namespace ZALNONO.Orcamentos
{
    /// <summary>
    /// Business object for OrcFatorGrupo, the factor assigned to each budget group. A record is
    /// reached either by IdOrcFatorGrupo or by the pair Grupo and FatorChave, which AtualizarFator
    /// treats as one record.
    /// </summary>
    public class BusOrcFatorGrupo:IDisposable, IBLLWBC 
    {
        private AcessoDados bd;

        /// <summary>
        /// Chave do registro
        /// </summary>
        private int idOrcFatorGrupo;
        private int grupo;
        private string fatorChave;
        private decimal fator;
        private string formula;
        private string caminho = "";
        /// <summary>
        /// senha is never given anything but the empty string in this class.
        /// </summary>
        private string senha = "";
        private bool disposed=false;
        private bool obteveRetorno=false;

        public BusOrcFatorGrupo() 
        { }

        public BusOrcFatorGrupo(string caminhoBD) 
        {
            // Here caminhoBD is the full path of the database file itself. No file name is
            // appended, unlike the other classes.
            caminho = caminhoBD;
        }

        ~BusOrcFatorGrupo() 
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
        public int IdOrcFatorGrupo
        {
            get { return idOrcFatorGrupo; }
            set { idOrcFatorGrupo = value; }
        }	
        public int Grupo
        {
            get { return grupo;}
            set { grupo = value;}
        }	
        public string FatorChave
        {
            get { return fatorChave;}
            set { fatorChave = value;}
        }	
        public decimal Fator
        {
            get { return fator;}
            set { fator = value;}
        }	
        public string Formula
        {
            get { return formula;}
            set { formula = value;}
        }
        /// <summary>
        /// Insere um novo registro
        /// </summary>
        public void Inserir()
        {
            if (ValidaCamposObrigatorios())
                throw (new Exception("Há campos obrigatórios não preenchidos."));
            bd = new AcessoDados(caminho);
            String sqlExpr;
			// Texto returns null for null, and string concatenation turns null into nothing, so a
			// null Formula is stored as ''. Grupo and Fator are written between quotes as well.
			sqlExpr = "insert into OrcFatorGrupo(grupo, fatorChave, fator, formula) values('"+
                Grupo + "','"+ 
                Texto(FatorChave) + "','"+ 
                Fator + "','"+ 
                Texto(Formula) + "')";
            try
            {
                //quando da um insert nao retorna nada.
                bd.ExecutarSQL(sqlExpr);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
        }
        /// <summary>
        /// Altera um registro existente
        /// </summary>
        public void Alterar()
        {
            String sqlExpr;
            if (!(IdOrcFatorGrupo > 0))
                throw (new Exception("Informe a chave do registro a ser alterado."));
            if (ValidaCamposObrigatorios())
                throw (new Exception("Há campos obrigatórios não preenchidos."));
            bd = new AcessoDados(caminho);
            sqlExpr = "update OrcFatorGrupo set grupo='"+ 
                Grupo + "',fatorChave='"+ 
                Texto(FatorChave) + "',fator='"+ 
                Fator + "',formula='" + 
                Texto(Formula) +
				"' where IdOrcFatorGrupo=" + IdOrcFatorGrupo;
            try
            {
                bd.ExecutarSQL(sqlExpr);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
        }

        public void AtualizarFator()
        {
            // This is the same key check as in PesquisarPorGrupoFator, made here so the message
            // speaks of changing a record.
            if (!(Grupo > 0) || FatorChave == String.Empty)
                throw (new Exception("Informe a chave do registro a ser alterado."));
            
            //verifica se existe a chave primaria na base.
            PesquisarPorGrupoFator();
            // The lookup must run first. On a hit it copies the stored IdOrcFatorGrupo into the
            // property, which Alterar needs. On a miss the property keeps its earlier value, and
            // Inserir ignores it.
            if (ObteveRetorno)
            {
                // Alterar runs the required-field check again, so Fator must be nonzero even when
                // only updating.
                Alterar();
            }
            else 
            {
                Inserir();
            }
        }

        /// <summary>
        /// Deleta o registro SOOOMENTE se a chave estiver preenchida.
        /// </summary>
        public void Excluir()
        {
            if (!(IdOrcFatorGrupo > 0))
                throw (new Exception("Informe a chave do registro a ser excluido."));
            bd = new AcessoDados(caminho);
            String sqlExpr;
            sqlExpr = "delete * from OrcFatorGrupo where IdOrcFatorGrupo=" + IdOrcFatorGrupo;
            try
            {
                bd.ExecutarSQL(sqlExpr);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
        }
        public void Pesquisar()
        {
            String sqlExpr;
            OleDbDataReader read_Bd;
            
            if (!(IdOrcFatorGrupo > 0))
                throw (new Exception("Informe a chave do registro a ser pesquisado."));
            bd = new AcessoDados( caminho);
            sqlExpr = "select * from OrcFatorGrupo where IdOrcFatorGrupo=" + IdOrcFatorGrupo;
            try
            {
                // This class opens the connection itself before reading and closes it afterwards.
                // The searches in the other classes don't call AbreConexao.
                bd.AbreConexao();
                read_Bd = bd.ExecutarDataReader(sqlExpr);
                if (read_Bd.HasRows)
                {
                    read_Bd.Read();
                    obteveRetorno = true;
                    IdOrcFatorGrupo = Convert.ToInt32(read_Bd["idOrcFatorGrupo"]);
                    Grupo = Convert.ToInt32(read_Bd["grupo"]);
                    FatorChave = read_Bd["fatorChave"].ToString();
                    Fator = Convert.ToDecimal(read_Bd["fator"]);
                    Formula = read_Bd["formula"].ToString();
                }
                else 
                {
                    obteveRetorno = false;
                }
                bd.FechaConexao();
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
            read_Bd.Close();
            read_Bd.Dispose();
        }

        public void PesquisarPorGrupoFator()
        {
            String sqlExpr;
            OleDbDataReader read_Bd;

            if (!(Grupo > 0) || FatorChave == String.Empty)
                throw (new Exception("Informe a chave do registro a ser pesquisado."));
            bd = new AcessoDados(caminho);
            // Here Grupo is compared as a number without quotes, while inserts and updates write
            // it quoted.
            sqlExpr = "select * from OrcFatorGrupo where Grupo=" + Grupo + " and FatorChave='" + Texto(FatorChave) + "'";
            try
            {
                bd.AbreConexao();
                read_Bd = bd.ExecutarDataReader(sqlExpr);
                if (read_Bd.HasRows)
                {
                    read_Bd.Read();
                    obteveRetorno = true;
                    // Only the key is copied. Grupo, FatorChave, Fator and Formula keep the
                    // caller's values, so a following Alterar writes those rather than the stored
                    // ones.
                    IdOrcFatorGrupo = Convert.ToInt32(read_Bd["idOrcFatorGrupo"]);
                }
                else
                {
                    obteveRetorno = false;
                }
                bd.FechaConexao();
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
            bd = new AcessoDados(caminho);
            String sqlExpr;
			
            sqlExpr = "select * from OrcFatorGrupo";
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
        /// Retorna todos os fatores ativos, convém utilizar este método.
        /// </summary>
        public System.Data.DataSet DadosAtivo()
        {
            DataSet retorno = new DataSet();
            bd = new AcessoDados(caminho);
            String sqlExpr;

            // This is an inner join, so a row whose FatorChave has no OrcFator entry is dropped.
            // Each matching active OrcFator row yields one copy, so repeated Fator values repeat
            // the row.
            sqlExpr = "select OrcFatorGrupo.* from OrcFatorGrupo INNER JOIN OrcFator ON OrcFator.Fator = OrcFatorGrupo.FatorChave WHERE OrcFator.Ativo = true";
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
            bd = new AcessoDados(caminho);
            if (!(IdOrcFatorGrupo > 0))
                throw (new Exception("Informe a chave do registro a ser pesquisado."));
            String sqlExpr;
			
            sqlExpr = "select * from OrcFatorGrupo where IdOrcFatorGrupo=" + IdOrcFatorGrupo;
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
            // True means reject. Zero in Grupo or Fator counts as missing, so a factor of exactly
            // 0 can't be saved, while negative factors pass. FatorChave must not be null, because
            // Trim is called on it.
            if (Grupo == 0 ||
                FatorChave.Trim() == String.Empty ||
                Fator == 0)
                return true;
            return false;
        }
        /// <summary>
        /// Duplica os apóstrofos de um texto usado entre aspas no SQL.
        /// </summary>
        private static string Texto(string valor)
        {
            // For example, "d'água" becomes "d''água", and null stays null.
            return valor == null ? null : valor.Replace("'", "''");
        }
    }
}
