/*
 * Maintains rows of the varusr table in comum.mdb, each with a numeric code, description, type,
 * group, decimal value and default text. Callers fill the properties and call one operation. Each
 * operation opens a new AcessoDados with the path and password from BusPermissoes, builds SQL from
 * the property values with quotes doubled, and rewraps failures in a new Exception holding the
 * original's ToString text. Alterar, Excluir, Pesquisar and DadosByChave locate the row by
 * Varusrcodigo converted to an integer, while Inserir leaves the code out. Pesquisar loads the
 * first matching row into the properties and sets ObteveRetorno.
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
using BLLControleUsuarioAplicacao;

namespace ZALNONO.Configuracoes 
{
public class BusVarusr: IDisposable, IBLLWBC
{
   private AcessoDados bd;
   private string varusrcodigo;									
   private string varusrdescricao;									
   private int varusrtipo;									
   private string varusrgrupo;									
   private decimal vARUSRVALOR;									
   private string vARUSRPADRAO;									
   /// <summary>
   /// Set for each instance from BusPermissoes, before the constructor runs.
   /// </summary>
   string caminho = BusPermissoes.DiretorioDados + "comum.mdb";
   string senha = BusPermissoes.RetornaSenhaBanco("comum.mdb");
   private bool disposed = false;
   private bool obteveRetorno = false;

	public BusVarusr()
	{
	}

   ~BusVarusr()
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

   /// <summary>
   /// Reflects only the last Pesquisar call, and is false before any call.
   /// </summary>
   public bool ObteveRetorno
   {
      get { return obteveRetorno; }
   }

   //Configurações dos parâmetros de acesso na tabela: comum.mdb - Tabela: varusr

		public string Varusrcodigo
		{    
            get { return varusrcodigo; }    
            set { varusrcodigo=value; }
        }  

		public string Varusrdescricao
		{    
            get { return varusrdescricao; }    
            set { varusrdescricao=value; }
        }  

		public int Varusrtipo
		{    
            get { return varusrtipo; }    
            set { varusrtipo=value; }
        }  

		public string Varusrgrupo
		{    
            get { return varusrgrupo; }    
            set { varusrgrupo=value; }
        }  

		public decimal VARUSRVALOR
		{    
            get { return vARUSRVALOR; }    
            set { vARUSRVALOR=value; }
        }  

		public string VARUSRPADRAO
		{    
            get { return vARUSRPADRAO; }    
            set { vARUSRPADRAO=value; }
        }  

   public void Inserir()
   {
      if (ValidaCamposObrigatorios())
         throw new Exception("Há campos obrigatórios não preenchidos.");

      bd = new AcessoDados(caminho,senha);
      string strSql;
      // varusrcodigo is not in the column list, so the new row's code comes from the database and
      // not from this object. Varusrtipo and VARUSRVALOR are written as their default ToString
      // text inside quotes.
      strSql =  "insert into varusr(varusrdescricao, varusrtipo, varusrgrupo, VARUSRVALOR, VARUSRPADRAO) values('" + Escapar(this.Varusrdescricao) + "','" + this.Varusrtipo + "','" + Escapar(this.Varusrgrupo) + "','" + this.VARUSRVALOR + "','" + Escapar(this.VARUSRPADRAO) + "')";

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
      // Only an exact empty string is refused here. Null passes and Convert.ToInt32 turns it into
      // 0. Text that is not a whole number throws FormatException outside the try, so that error
      // is not rewrapped.
      if (this.Varusrcodigo == string.Empty)
         throw new Exception("Informe a chave do registro a ser alterado.");

      if (ValidaCamposObrigatorios())
         throw new Exception("Há campos obrigatórios não preenchidos.");

      bd = new AcessoDados(caminho,senha);

      string strSql;
      strSql =  "update varusr set varusrdescricao='" + Escapar(this.Varusrdescricao) + "',varusrtipo='" + this.Varusrtipo + "',varusrgrupo='" + Escapar(this.Varusrgrupo) + "',VARUSRVALOR='" + this.VARUSRVALOR + "',VARUSRPADRAO='" + Escapar(this.VARUSRPADRAO) + "' where Varusrcodigo=" + Convert.ToInt32(this.Varusrcodigo);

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
      if (this.Varusrcodigo == string.Empty)
         throw new Exception("Informe a chave do registro a ser excluido.");

      bd = new AcessoDados(caminho,senha);

      // The key is built as an integer, e.g. "42" gives where Varusrcodigo=42, so it needs no
      // quotes.
      string strSql = "delete * from varusr where Varusrcodigo=" +  Convert.ToInt32(this.Varusrcodigo);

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
      if (this.Varusrcodigo == string.Empty)
         throw new Exception("Informe a chave do registro a ser pesquisado.");

      bd = new AcessoDados(caminho,senha);

      string strSql = "select * from varusr where Varusrcodigo=" + Convert.ToInt32(this.Varusrcodigo);
      OleDbDataReader rs;
      try
      {
          bd.AbreConexao();
          rs = bd.ExecutarDataReader(strSql);
          // When no row matches, the properties keep the values the caller set.
          if (rs.HasRows)
          {
              rs.Read();
              obteveRetorno = true;
              this.Varusrcodigo = rs["varusrcodigo"].ToString();
              this.Varusrdescricao = rs["varusrdescricao"].ToString();
              // Convert.ToInt32 and Convert.ToDecimal throw on a null database value, and the
              // catch rewraps that error; null string columns become empty text instead.
              this.Varusrtipo = Convert.ToInt32(rs["varusrtipo"]);
              this.Varusrgrupo = rs["varusrgrupo"].ToString();
              this.VARUSRVALOR = Convert.ToDecimal(rs["VARUSRVALOR"]);
              this.VARUSRPADRAO = rs["VARUSRPADRAO"].ToString();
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

      // Sorted by group and then by description, so the rows of one group appear together.
      string strSql = "select * from varusr order by varusrgrupo, varusrdescricao";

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

      if (this.Varusrcodigo == string.Empty)
         throw new Exception("Informe a chave do registro a ser pesquisado.");

      string strSql = "select * from varusr where Varusrcodigo=" + Convert.ToInt32(this.Varusrcodigo);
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
   /// True means a field is missing: a blank description, group or default text after Trim, or a
   /// Varusrtipo of 0. VARUSRVALOR never fails, because decimal text is never empty, so 0 is
   /// accepted. The string properties must be non-null.
   /// </summary>
   private bool ValidaCamposObrigatorios()
   {
      if (this.Varusrdescricao.Trim() == string.Empty || this.Varusrtipo==0 || this.Varusrgrupo.Trim() == string.Empty || this.VARUSRVALOR.ToString().Trim() == string.Empty || this.VARUSRPADRAO.Trim() == string.Empty)
         return true;
      else
         return false;
   }

   /// <summary>
   /// Doubles single quotes for use in a quoted SQL literal; null gives null.
   /// </summary>
   private static string Escapar(string valor)
   {
      if (valor == null)
         return null;
      return valor.Replace("'", "''");
   }
}
}
