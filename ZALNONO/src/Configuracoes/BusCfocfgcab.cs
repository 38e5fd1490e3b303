/*
 * Reads and writes rows of the cfocfgcab table in comum.mdb, keyed by the perfil text. A caller
 * sets the four string properties, then calls Inserir, Alterar, Excluir or Pesquisar. Each call
 * opens a new AcessoDados with the path and password taken from BusPermissoes, builds SQL by
 * joining quote-doubled values, and rewraps database errors in a new Exception that carries the
 * original's ToString text. Pesquisar copies the first matching row back into the properties and
 * sets ObteveRetorno; Dados and DadosByChave return DataSets instead.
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
public class BusCfocfgcab: IDisposable, IBLLWBC
{
   private AcessoDados bd;
   private string perfil;									
   private string logo_pagina;									
   private string idioma;									
   private string rtf_rodape;									
   /// <summary>
   /// Field initializers run for each new instance before the constructor body, so the path and
   /// password are read from BusPermissoes every time an object is made.
   /// </summary>
   string caminho = BusPermissoes.DiretorioDados + "comum.mdb";
   string senha = BusPermissoes.RetornaSenhaBanco("comum.mdb");
   private bool disposed = false;
   private bool obteveRetorno = false;

	public BusCfocfgcab()
	{
	}

   ~BusCfocfgcab()
   {
      Dispose(false);
   }
   public void Dispose()
   {
      Dispose(true);
      GC.SuppressFinalize(this);
   }
   /// <summary>
   /// Nothing is released here; the call only sets disposed, whether it comes from Dispose or from
   /// the finalizer.
   /// </summary>
   private void Dispose(bool disposing)
   {
      if (!this.disposed)
         if (disposing)
      {
      }
      disposed = true;
   }

   /// <summary>
   /// False until Pesquisar runs; afterwards true only if its last call found a row.
   /// </summary>
   public bool ObteveRetorno
   {
      get { return obteveRetorno; }
   }

   //Configurações dos parâmetros de acesso na tabela: comum.mdb - Tabela: cfocfgcab

		public string Perfil
		{    
            get { return perfil; }    
            set { perfil=value; }
        }  

		public string Logo_pagina
		{    
            get { return logo_pagina; }    
            set { logo_pagina=value; }
        }  

		public string Idioma
		{    
            get { return idioma; }    
            set { idioma=value; }
        }  

		public string Rtf_rodape
		{    
            get { return rtf_rodape; }    
            set { rtf_rodape=value; }
        }  

   public void Inserir()
   {
      if (ValidaCamposObrigatorios())
         throw new Exception("Há campos obrigatórios não preenchidos.");

      bd = new AcessoDados(caminho,senha);
      string strSql;
      strSql =  "insert into cfocfgcab(perfil, logo_pagina, idioma, rtf_rodape) values('" + Escapar(this.Perfil) + "','" + Escapar(this.Logo_pagina) + "','" + Escapar(this.Idioma) + "','" + Escapar(this.Rtf_rodape) + "')";

      try
      {
         bd.ExecutarSQL(strSql);

      }
      catch (Exception ex)
      {
         // ex.ToString() puts the original type, message and stack trace into the new message
         // text; the original is not attached as InnerException.
         throw new Exception(ex.ToString());
      }
   }

   public void Alterar()
   {

      if (ValidaCamposObrigatorios())
         throw new Exception("Há campos obrigatórios não preenchidos.");

      bd = new AcessoDados(caminho,senha);

      string strSql;
      // Perfil appears only in the where clause, so this cannot rename a profile; when no row
      // matches, nothing is changed.
      strSql =  "update cfocfgcab set logo_pagina='" + Escapar(this.Logo_pagina) + "',idioma='" + Escapar(this.Idioma) + "',rtf_rodape='" + Escapar(this.Rtf_rodape) + "' where perfil='" + Escapar(this.Perfil) + "'";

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
      // Unlike Inserir and Alterar, no field check is made, so an empty or null Perfil deletes the
      // rows whose perfil is the empty string.
      bd = new AcessoDados(caminho,senha);

      string strSql = "delete * from cfocfgcab where Perfil='" + Escapar(this.Perfil) + "'";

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
      bd = new AcessoDados(caminho,senha);

      string strSql = "select * from cfocfgcab where Perfil='" + Escapar(this.Perfil) + "'";
      OleDbDataReader rs;
      try
      {
         rs = bd.ExecutarDataReader(strSql);
         // When no row matches, the properties keep the values the caller set.
         if (rs.HasRows)
         {
            // Only the first matching row is read, and perfil is copied back from it as well.
            rs.Read();
            obteveRetorno = true;
            this.Perfil  = rs["perfil"].ToString();						
            this.Logo_pagina  = rs["logo_pagina"].ToString();						
            this.Idioma  = rs["idioma"].ToString();						
            this.Rtf_rodape  = rs["rtf_rodape"].ToString();						
         }
         else
         {
            obteveRetorno = false;
         }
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

      string strSql = "select * from cfocfgcab";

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

      // Only an exact empty string is refused; null passes and, through Escapar, becomes where
      // Perfil=''.
      if (this.Perfil == string.Empty)
         throw new Exception("Informe a chave do registro a ser pesquisado.");

      string strSql = "select * from cfocfgcab where Perfil='" + Escapar(this.Perfil) + "'";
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
   /// Returns true when something is missing, meaning any of the four properties is empty or
   /// whitespace after Trim; callers throw on true. Every property must be non-null, since Trim is
   /// called on each one.
   /// </summary>
   private bool ValidaCamposObrigatorios()
   {
      if (this.Perfil.Trim() == string.Empty || this.Logo_pagina.Trim() == string.Empty || this.Idioma.Trim() == string.Empty || this.Rtf_rodape.Trim() == string.Empty)
         return true;
      else
         return false;
   }

   /// <summary>
   /// Doubles each single quote so the value fits inside a '...' SQL literal, e.g. d'agua becomes
   /// d''agua. Null is returned as null, and concatenation then turns it into an empty literal.
   /// </summary>
   private static string Escapar(string valor)
   {
      if (valor == null)
         return null;
      return valor.Replace("'", "''");
   }
}
}
