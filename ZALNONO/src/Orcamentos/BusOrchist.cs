/*
 * Stores and looks up texts in the orchist table of a database whose path the caller passes in.
 * The table holds a single text column that is also the key. Every operation opens a new
 * AcessoDados with only the path, builds SQL with the text's quotes doubled, and rewraps failures
 * in a new Exception that carries the original's ToString text. Pesquisar sets ObteveRetorno
 * according to whether the text exists.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using CamadaAcessoDados;

namespace ZALNONO.Orcamentos 
{
public class BusOrchist: IDisposable, IBLLWBC
{
   private AcessoDados bd;
   private string orchist_historico;
   /// <summary>
   /// Stays empty unless the path constructor is used, so an object made with the parameterless
   /// constructor has no path.
   /// </summary>
   string caminho = "";
   private bool disposed = false;
   private bool obteveRetorno = false;

	public BusOrchist()
	{
	}
	public BusOrchist(string caminhoBD)
	{
        this.caminho = caminhoBD;
    }

   ~BusOrchist()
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
      if (!this.disposed)
         if (disposing)
      {
      }
      disposed = true;
   }

   public bool ObteveRetorno
   {
      get { return obteveRetorno; }
   }

   //Configurações dos parâmetros de acesso na tabela: orchist

		public string Orchist_historico
		{    
            get { return orchist_historico; }    
            set { orchist_historico=value; }
        }  

   public void Inserir()
   {
      if (ValidaCamposObrigatorios())
         throw new Exception("Há campos obrigatórios não preenchidos.");

      // Unlike the comum.mdb classes, no password is passed here, only the path.
      bd = new AcessoDados(caminho);
      string strSql;
      strSql =  "insert into orchist(Orchist_historico) values('" + Escapar(this.Orchist_historico) + "')";

      try
      {
         bd.ExecutarSQL(strSql);

      }
      catch (Exception ex)
      {
         throw new Exception(ex.ToString());
      }
   }

   public void Alterar()
   {
      // An exact empty string is refused; null passes this check and ValidaCamposObrigatorios as
      // well.
      if (this.Orchist_historico == string.Empty)
         throw new Exception("Informe a chave do registro a ser alterado.");

      if (ValidaCamposObrigatorios())
         throw new Exception("Há campos obrigatórios não preenchidos.");

      bd = new AcessoDados(caminho);

      string strSql;
      // The text is both the only column and the key.
      strSql =  "update orchist set Orchist_historico='" + Escapar(this.Orchist_historico) + "' where Orchist_historico='" + Escapar(this.Orchist_historico) + "'";

      try
      {
         bd.ExecutarSQL(strSql);

      }
      catch (Exception ex)
      {
         throw new Exception(ex.ToString());
      }
   }

   public void Excluir()
   {
      if (this.Orchist_historico == string.Empty)
         throw new Exception("Informe a chave do registro a ser excluido.");

      bd = new AcessoDados(caminho);

      // Deletes every row with this exact text; Escapar doubles the quotes so that text such as
      // d'agua still matches.
      string strSql = "delete * from orchist where Orchist_historico='" +  Escapar(this.Orchist_historico) + "'";

      try
      {
         bd.ExecutarSQL(strSql);

      }
      catch (Exception ex)
      {
         throw new Exception(ex.ToString());
      }
   }

   /// <summary>
   /// Serves mainly as an existence test, since ObteveRetorno tells whether the text is stored.
   /// </summary>
   public void Pesquisar()
   {
      if (this.Orchist_historico == string.Empty)
         throw new Exception("Informe a chave do registro a ser pesquisado.");

      bd = new AcessoDados(caminho);

      string strSql = "select * from orchist where Orchist_historico='" + Escapar(this.Orchist_historico) + "'";
      OleDbDataReader rs;
      try
      {
          bd.AbreConexao();
          rs = bd.ExecutarDataReader(strSql);
          // On a match the same text is written back, since it was the search key.
          if (rs.HasRows)
          {
              // If several rows hold the same text, only the first is read.
              rs.Read();
              obteveRetorno = true;
              this.Orchist_historico = rs["orchist_historico"].ToString();
          }
          else
          {
              obteveRetorno = false;
          }
          bd.FechaConexao();
      }
      catch (Exception ex)
      {
         throw new Exception(ex.ToString());
      }
      rs.Close();
      rs.Dispose();
   }
   public DataSet Dados()
   {
      DataSet ds = new DataSet();
      bd = new AcessoDados(caminho);

      // Returns all rows, unsorted.
      string strSql = "select * from orchist";

      try
      {
         ds = bd.RetornaDataSet(strSql);

      }
      catch (Exception ex)
      {
         throw new Exception(ex.ToString());
      }
      return ds;
   }

   public DataSet DadosByChave()
   {
      DataSet ds = new DataSet();
      bd = new AcessoDados(caminho);

      if (this.Orchist_historico == string.Empty)
         throw new Exception("Informe a chave do registro a ser pesquisado.");

      // Uses the same filter as Pesquisar, but returns the rows as a DataSet and changes no
      // property.
      string strSql = "select * from orchist where Orchist_historico='" + Escapar(this.Orchist_historico) + "'";
      try
      {
         ds = bd.RetornaDataSet(strSql);

      }
      catch (Exception ex)
      {
         throw new Exception(ex.ToString());
      }
      return ds;
   }



   /// <summary>
   /// Returns true, meaning missing, only for an exact empty string; whitespace-only or null text
   /// is accepted, unlike the Trim checks in the other classes.
   /// </summary>
   private bool ValidaCamposObrigatorios()
   {
      if (this.Orchist_historico == string.Empty)
         return true;
      else
         return false;
   }

   /// <summary>
   /// Doubles single quotes; null is returned as null and concatenates as empty text.
   /// </summary>
   private static string Escapar(string valor)
   {
      if (valor == null)
         return null;
      return valor.Replace("'", "''");
   }
}
}
