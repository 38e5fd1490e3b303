/*
 * Keeps pairs of origin and destination texts in a Processo table of a database whose path the
 * caller gives, and creates the table when it cannot be read. The path constructor probes with
 * Pesquisar on id 0 and, if that throws, runs CriarTabela, so later calls can assume the table
 * exists. Operations open a new AcessoDados with the path and an empty password, build SQL with
 * quotes doubled, and rewrap failures in a new Exception carrying the original's ToString text.
 * Rows are found by IdProcesso or by either text. The search methods load the first match into the
 * properties and set ObteveRetorno, and AtualizarDados rewrites one column in all rows.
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
public class BusProcesso: IDisposable, IBLLWBC
{
   private AcessoDados bd;
   private int idProcesso;
   private string processoOrigem;
   private string processoDestino;
   string caminho = "";
   /// <summary>
   /// Never assigned elsewhere, so AcessoDados always receives an empty password.
   /// </summary>
   string senha = "";
   private bool disposed = false;
   private bool obteveRetorno = false;

	public BusProcesso()
	{
	}
	public BusProcesso(string caminhoBD)
	{
        this.caminho = caminhoBD;
        // Id 0 passes Pesquisar's check, which refuses only negatives, so the select runs just to
        // see whether the table answers. Any exception, whatever its cause, leads to CriarTabela,
        // and a failure there propagates out of the constructor.
        try
        {
            this.IdProcesso = 0;
            this.Pesquisar();
        }
        catch
        {
            CriarTabela();
        }
    }

   ~BusProcesso()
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

   //Configurações dos parâmetros de acesso na tabela: Processo

     public int IdProcesso
     {    
            get { return idProcesso; }    
            set { idProcesso=value; }
        }  

		public string ProcessoOrigem
		{    
            get { return processoOrigem; }    
            set { processoOrigem=value; }
        }  

		public string ProcessoDestino
		{    
            get { return processoDestino; }    
            set { processoDestino=value; }
        }  

   public void Inserir()
   {
      if (ValidaCamposObrigatorios())
         throw new Exception("Há campos obrigatórios não preenchidos.");

      bd = new AcessoDados(caminho,senha);
      string strSql;
      // idProcesso is left out, so the COUNTER column numbers the new row.
      strSql =  "insert into Processo(ProcessoOrigem, ProcessoDestino) values('" + Escapar(this.ProcessoOrigem) + "','" + Escapar(this.ProcessoDestino) + "')";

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
      // Ids of 0 and below are refused here, in Excluir and in DadosByChave, while the search
      // methods accept 0.
      if (this.IdProcesso <=0)
         throw new Exception("Informe a chave do registro a ser alterado.");

      if (ValidaCamposObrigatorios())
         throw new Exception("Há campos obrigatórios não preenchidos.");

      bd = new AcessoDados(caminho,senha);

      string strSql;
      strSql =  "update Processo set ProcessoOrigem='" + Escapar(this.ProcessoOrigem) + "',ProcessoDestino='" + Escapar(this.ProcessoDestino) + "' where IdProcesso=" + this.IdProcesso;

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
   /// With opcao "origem" or "destino", one column is set in every row, because the statement has
   /// no where clause. Any other opcao leaves strSql empty, and it is still passed to ExecutarSQL.
   /// No field check is made first.
   /// </summary>
   public void AtualizarDados(string opcao)
   {
      string strSql = "";
      bd = new AcessoDados(caminho, senha);

      if (opcao == "origem")
         strSql = "update Processo set ProcessoOrigem='" + Escapar(this.ProcessoOrigem) + "'";
      else if (opcao == "destino")
         strSql = "update Processo set ProcessoDestino='" + Escapar(this.ProcessoDestino) + "'";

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
      if (this.IdProcesso <=0)
         throw new Exception("Informe a chave do registro a ser excluido.");

      bd = new AcessoDados(caminho,senha);

      string strSql = "delete * from Processo where IdProcesso=" +  this.IdProcesso;

      try
      {
         bd.ExecutarSQL(strSql);

      }
      catch (Exception ex)
      {
         throw new Exception(ex.ToString());
      }
   }

   public void Pesquisar()
   {
      // Only negative ids are refused; 0 is allowed, and the constructor's probe relies on this.
      if (this.IdProcesso < 0)
         throw new Exception("Informe a chave do registro a ser pesquisado.");

      bd = new AcessoDados(caminho,senha);

      string strSql = "select * from Processo where IdProcesso=" + this.IdProcesso;
      OleDbDataReader rs;
      try
      {
          bd.AbreConexao();
          rs = bd.ExecutarDataReader(strSql);
          // When no row matches, the properties keep their previous values, including IdProcesso.
          if (rs.HasRows)
          {
              rs.Read();
              obteveRetorno = true;
              this.IdProcesso = Convert.ToInt32(rs["idProcesso"]);
              this.ProcessoOrigem = rs["ProcessoOrigem"].ToString();
              this.ProcessoDestino = rs["ProcessoDestino"].ToString();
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

   /// <summary>
   /// Finds a row by its exact ProcessoOrigem text, though the guard still looks at IdProcesso,
   /// which is not part of the filter. With several matches, only the first row read is kept, and
   /// on a match IdProcesso is replaced by that row's id.
   /// </summary>
   public void PesquisarPorProcessoOrigem()
   {
       if (this.IdProcesso < 0)
           throw new Exception("Informe a chave do registro a ser pesquisado.");

       bd = new AcessoDados(caminho, senha);

       string strSql = "select * from Processo where ProcessoOrigem='" + Escapar(this.ProcessoOrigem) + "'";
       OleDbDataReader rs;
       try
       {
           bd.AbreConexao();
           rs = bd.ExecutarDataReader(strSql);
           if (rs.HasRows)
           {
               rs.Read();
               obteveRetorno = true;
               this.IdProcesso = Convert.ToInt32(rs["idProcesso"]);
               this.ProcessoOrigem = rs["ProcessoOrigem"].ToString();
               this.ProcessoDestino = rs["ProcessoDestino"].ToString();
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

    /// <summary>
    /// Works like PesquisarPorProcessoOrigem, but filters on ProcessoDestino instead.
    /// </summary>
    public void PesquisarPorProcessoDestino()
    {
        if (this.IdProcesso < 0)
            throw new Exception("Informe a chave do registro a ser pesquisado.");

        bd = new AcessoDados(caminho, senha);

        string strSql = "select * from Processo where ProcessoDestino='" + Escapar(this.ProcessoDestino) + "'";
        OleDbDataReader rs;
        try
        {
            bd.AbreConexao();
            rs = bd.ExecutarDataReader(strSql);
            if (rs.HasRows)
            {
                rs.Read();
                obteveRetorno = true;
                this.IdProcesso = Convert.ToInt32(rs["idProcesso"]);
                this.ProcessoOrigem = rs["ProcessoOrigem"].ToString();
                this.ProcessoDestino = rs["ProcessoDestino"].ToString();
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
      bd = new AcessoDados(caminho,senha);

      string strSql = "select * from Processo";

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
      bd = new AcessoDados(caminho,senha);

      if (this.IdProcesso <=0)
         throw new Exception("Informe a chave do registro a ser pesquisado.");

      string strSql = "select * from Processo where IdProcesso=" + this.IdProcesso;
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
   /// True, meaning missing, only when ProcessoOrigem is empty or whitespace. ProcessoDestino may
   /// be blank or null, and null is stored as empty text. ProcessoOrigem must be non-null.
   /// </summary>
   private bool ValidaCamposObrigatorios()
   {
      if (this.ProcessoOrigem.Trim() == string.Empty)
         return true;
      else
         return false;
   }

   /// <summary>
   /// Builds the table with an autonumber COUNTER key and two 255-character text columns. A failure
   /// is rethrown with only ex.Message, so the stack trace is not carried along as it is in the
   /// other methods.
   /// </summary>
   private void CriarTabela()
   {
       string strSql = "";

       bd = new AcessoDados(caminho, senha);

       try
       {
           strSql = "CREATE TABLE Processo ([idProcesso] COUNTER PRIMARY KEY, [ProcessoOrigem] TEXT(255), [ProcessoDestino] TEXT(255));";
           bd.ExecutarSQL(strSql);
       }
       catch(Exception ex){
            throw new Exception(ex.Message);
        }
   }

   /// <summary>
   /// Doubles single quotes, e.g. a'b becomes a''b; null returns null.
   /// </summary>
   private static string Escapar(string valor)
   {
      if (valor == null)
         return null;
      return valor.Replace("'", "''");
   }
}
}
