using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1FlexGrid;
using System.IO;
using System.Xml;
using PropertyGridEx;
using C1.Win.C1TrueDBGrid;
using BLLConfiguradorSistema;
using BLLControleUsuarioAplicacao;
using System.Security.Cryptography;

namespace FuncoesUteis
{
   /// <summary>
   /// Funções Gerais
   /// </summary>
   public class Funcoes
   {
      BusConfiguracoesBanco busConfiguracoesBanco;
      private string banco;
      private C1FlexGrid dgv;
      private string colunaSomenteLeitura = "";
      private bool gradeSomenteLeitura;
      string chave = "<CHAVE_CIFRA>";

      /// <summary>
      /// Construtor
      /// </summary>
      public Funcoes()
      {
         
      }

      /// <summary>
      /// Retorna ou Atribui o nome do banco
      /// </summary>
      public string Banco
      {
         get { return banco; }
         set { banco = value; }
      }

      /// <summary>
      /// Customiza as colunas do DataGridView
      /// </summary>
      /// <param name="dgv">DataGridView</param>
      /// <param name="camposTabela">Nomes das tabelas e campos</param>
      /// <param name="readOnly">Propriedade somente leitura na grid</param>
      public void CustomizarGrid(DataGridView dgv, string[] camposTabela, bool readOnly)
      {
         string nomeTabelaAnterior = "";
         string nomeTabela = "";
         string nomeTabelaCampo = "";
         string nomeCampo = "";

         string[] nomeTabelaCampoSplit;
         string[] configColuna;
         bool primeiroCarregamento = false;
         DataSet ds = new DataSet();

         for (int i = 0; i < camposTabela.Length; i++)
         {
            nomeTabelaCampo = camposTabela[i];
            nomeTabelaCampoSplit = nomeTabelaCampo.Split('.');

            if (nomeTabelaCampoSplit.Length == 2)
            {
               nomeTabela = nomeTabelaCampoSplit[0];
               nomeCampo = nomeTabelaCampoSplit[1];

               //Não entrar nessa condição em campo de outra tabela anteriormente lida
               if (nomeTabela != nomeTabelaAnterior)
               {
                  busConfiguracoesBanco = new BusConfiguracoesBanco(2);
                  busConfiguracoesBanco.Banco = Banco;
                  busConfiguracoesBanco.NomeTabela = nomeTabela;
                  busConfiguracoesBanco.Pesquisar();
                  if (busConfiguracoesBanco.ObteveRetorno)
                  {
                     //Cria o dataSet com as configurações do XML
                     ds = LerXML(busConfiguracoesBanco.StringXML);

                     //Primeiro carregamento
                     primeiroCarregamento = true;
                  }
                  else
                     primeiroCarregamento = false;

                  nomeTabelaAnterior = nomeTabela;
               }

               if (primeiroCarregamento)
               {
                  //Busca configurações da coluna
                  configColuna = RetornaConfiguracoesColuna(nomeCampo, ds);

                  dgv.Columns[nomeCampo].HeaderText = configColuna[0];
                  if (configColuna[8] != string.Empty)
                     dgv.Columns[nomeCampo].Width = Convert.ToInt32(configColuna[8]);
                  if (configColuna[7] != string.Empty && Convert.ToInt32(configColuna[7]) > 0)
                     dgv.Columns[nomeCampo].DisplayIndex = Convert.ToInt32(configColuna[7]);

                  //Customiza apenas as colunas que possuem restrição ou nome de exibição
                  switch (configColuna[3]) //Customiza a exibição da coluna
                  {
                     case "Visivel": dgv.Columns[nomeCampo].ReadOnly = false; break;
                     case "Invisivel": dgv.Columns[nomeCampo].Visible = false; break;
                     case "SomenteLeitura": dgv.Columns[nomeCampo].ReadOnly = true; break;
                  }
               }
            }
         }

         //Propriedade estática de leitura (somente leitura)
         dgv.ReadOnly = readOnly;

         dgv.Refresh();
      }

      /// <summary>
      /// Customiza as colunas do TrueDBGrid
      /// </summary>
      /// <param name="dgv">TrueDBGrid</param>
      /// <param name="camposTabela">Nomes das tabelas e campos</param>
      /// <param name="readOnly">Propriedade somente leitura na grid</param>
      public void CustomizarDBGrid(C1.Win.C1TrueDBGrid.C1TrueDBGrid dgv, string[] camposTabela, bool readOnly)
      {
         string nomeTabelaAnterior = "";
         string nomeTabela = "";
         string nomeTabelaCampo = "";
         string nomeCampo = "";

         string[] nomeTabelaCampoSplit;
         string[] configColuna;
         bool primeiroCarregamento = false;
         DataSet ds = new DataSet();

         for (int i = 0; i < camposTabela.Length; i++)
         {
            nomeTabelaCampo = camposTabela[i];
            nomeTabelaCampoSplit = nomeTabelaCampo.Split('.');

            if (nomeTabelaCampoSplit.Length == 2)
            {
               nomeTabela = nomeTabelaCampoSplit[0];
               nomeCampo = nomeTabelaCampoSplit[1];

               //Não entrar nessa condição em campo de outra tabela anteriormente lida
               if (nomeTabela != nomeTabelaAnterior)
               {
                  busConfiguracoesBanco = new BusConfiguracoesBanco(2);
                  busConfiguracoesBanco.Banco = Banco;
                  busConfiguracoesBanco.NomeTabela = nomeTabela;
                  busConfiguracoesBanco.Pesquisar();
                  if (busConfiguracoesBanco.ObteveRetorno)
                  {
                     //Cria o dataSet com as configurações do XML
                     ds = LerXML(busConfiguracoesBanco.StringXML);

                     //Primeiro carregamento
                     primeiroCarregamento = true;
                  }
                  else
                     primeiroCarregamento = false;

                  nomeTabelaAnterior = nomeTabela;
               }

               if (primeiroCarregamento)
               {
                  try
                  {
                     //Busca configurações da coluna
                     configColuna = RetornaConfiguracoesColuna(nomeCampo, ds);

                     dgv.Columns[nomeCampo].Caption = configColuna[0];
                     if (configColuna[8] != string.Empty)
                        dgv.Splits[0].DisplayColumns[nomeCampo].Width = Convert.ToInt32(configColuna[8]);

                     //Customiza apenas as colunas que possuem restrição ou nome de exibição
                     switch (configColuna[3]) //Customiza a exibição da coluna
                     {
                        case "Visivel": dgv.Splits[0].DisplayColumns[nomeCampo].Locked = false; break;
                        case "Invisivel": dgv.Splits[0].DisplayColumns[nomeCampo].Visible = false; break;
                        case "SomenteLeitura": dgv.Splits[0].DisplayColumns[nomeCampo].Locked = true; break;
                     }
                  }
                  catch
                  {

                  }
               }
            }
         }

         //Propriedade estática de leitura (somente leitura)
         dgv.Splits[0].Locked = readOnly;

         dgv.Refresh();
      }

      /// <summary>
      /// Customiza as colunas do FlexGrid
      /// </summary>
      /// <param name="grid">FlexGrid</param>
      /// <param name="camposTabela">Nomes das tabelas e campos</param>
      /// <param name="readOnly">Propriedade somente leitura na grid</param>
      public void CustomizarFlexGrid(C1FlexGrid grid, string[] camposTabela, bool readOnly)
      {
         dgv = null;
         dgv = grid;

         string nomeTabelaAnterior = "";
         string nomeTabela = "";
         string nomeTabelaCampo = "";
         string nomeCampo = "";

         string[] nomeTabelaCampoSplit;
         string[] configColuna;
         bool primeiroCarregamento = false;
         DataSet ds = new DataSet();

         for (int i = 0; i < camposTabela.Length; i++)
         {
            nomeTabelaCampo = camposTabela[i];
            nomeTabelaCampoSplit = nomeTabelaCampo.Split('.');

            if (nomeTabelaCampoSplit.Length == 2)
            {
               nomeTabela = nomeTabelaCampoSplit[0];
               nomeCampo = nomeTabelaCampoSplit[1];

               //Não entrar nessa condição em campo de outra tabela anteriormente lida
               if (nomeTabela != nomeTabelaAnterior)
               {
                  busConfiguracoesBanco = new BusConfiguracoesBanco(2);
                  busConfiguracoesBanco.Banco = Banco;
                  busConfiguracoesBanco.NomeTabela = nomeTabela;
                  busConfiguracoesBanco.Pesquisar();
                  if (busConfiguracoesBanco.ObteveRetorno)
                  {
                     //Cria o dataSet com as configurações do XML
                     ds = LerXML(busConfiguracoesBanco.StringXML);

                     //Primeiro carregamento
                     primeiroCarregamento = true;
                  }
                  else
                     primeiroCarregamento = false;

                  nomeTabelaAnterior = nomeTabela;
               }

               if (primeiroCarregamento)
               {
                  //Busca configurações da coluna
                  configColuna = RetornaConfiguracoesColuna(nomeCampo, ds);

                  dgv.Cols[nomeCampo].Caption = configColuna[0];
                  if (configColuna[8] != string.Empty)
                     dgv.Cols[nomeCampo].Width = Convert.ToInt32(configColuna[8]);
                  if(configColuna[7] != string.Empty && Convert.ToInt32(configColuna[7]) > 0)
                     OrdemColuna(nomeCampo, Convert.ToInt32(configColuna[7]));

                  //Customiza apenas as colunas que possuem restrição ou nome de exibição
                  switch (configColuna[3]) //Customiza a exibição da coluna
                  {
                     case "Invisivel": dgv.Cols[nomeCampo].Visible = false; break;
                     case "SomenteLeitura": colunaSomenteLeitura = colunaSomenteLeitura + "," + nomeCampo + ","; break;
                  }
               }
            }
         }

         dgv.Refresh();

         gradeSomenteLeitura = readOnly;
         dgv.BeforeEdit -= new RowColEventHandler(dgv_BeforeEdit);
         dgv.BeforeEdit += new RowColEventHandler(dgv_BeforeEdit);
      }

      private void OrdemColuna(string coluna, int ordem)
      {
         int colM = dgv.Cols[coluna].Index;
         dgv.Cols.Move(colM, ordem);
      }

      void dgv_BeforeEdit(object sender, RowColEventArgs e)
      {
         e.Cancel = gradeSomenteLeitura || colunaSomenteLeitura.IndexOf("," + dgv.Columns[e.Col].Name + ",") > -1;
      }

      /// <summary>
      /// Customiza as colunas do PropertyGrid de um DataSet
      /// </summary>
      /// <param name="pg">PropertyGrid</param>
      /// <param name="dsTabelaXML">Configurações da Tabela</param>
      public void CustomizarPropertyGrid(PropertyGridEx.PropertyGridEx pg, DataSet dsTabelaXML)
      {
         //Valor do campo
         string valor = "";

         //Nome da propriedade
         string propriedade = "";

         //Descrição da Propriedade
         string descricao = "";

         //Tipo de dado
         string tipoDado = "";

         //Restrições
         string restricao = "false";

         //Descrição da propriedade
         string descricaoAmigavel = "";

         //Grupo da propriedade
         string categoria = "";

         string[] tdChecks = { "Sim", "Não" };
         string[] tdChecksInvariant = { "Yes", "No" };

         pg.ShowCustomProperties = true;
         pg.Item.Clear();

         //Percorre as colunas do DataSet carregando cada linha com suas propriedades para exibição no PropertyGrid
         for (int i = 0; i < dsTabelaXML.Tables["coluna"].Rows.Count; i++)
         {
            propriedade = dsTabelaXML.Tables["coluna"].Rows[i]["nome"].ToString().ToLower();
            tipoDado = dsTabelaXML.Tables["coluna"].Rows[i]["tipoDado"].ToString();

            switch (BusPermissoes.Linguagem)
            {
               case "pt-BR": descricaoAmigavel = dsTabelaXML.Tables["coluna"].Rows[i]["nomeAmigavel-pt"].ToString(); categoria = dsTabelaXML.Tables["coluna"].Rows[i]["grupo-pt"].ToString(); descricao = dsTabelaXML.Tables["coluna"].Rows[i]["descricao-pt"].ToString(); break;
               case "en-US": descricaoAmigavel = dsTabelaXML.Tables["coluna"].Rows[i]["nomeAmigavel-en"].ToString(); categoria = dsTabelaXML.Tables["coluna"].Rows[i]["grupo-en"].ToString(); descricao = dsTabelaXML.Tables["coluna"].Rows[i]["descricao-en"].ToString(); break;
               case "es-ES": descricaoAmigavel = dsTabelaXML.Tables["coluna"].Rows[i]["nomeAmigavel-es"].ToString(); categoria = dsTabelaXML.Tables["coluna"].Rows[i]["grupo-es"].ToString(); descricao = dsTabelaXML.Tables["coluna"].Rows[i]["descricao-es"].ToString(); break;
            }

            switch (dsTabelaXML.Tables["coluna"].Rows[i]["manutencao"].ToString())
            {
               case "Visivel": restricao = "false"; break;
               case "Invisivel": restricao = "invisivel"; break;
               case "SomenteLeitura": restricao = "true"; break;
            }

            //Atribui a descrição amigável caso a amigável esteja em branco
            if (descricaoAmigavel == string.Empty)
               descricaoAmigavel = propriedade;

            //Restrição Invisível
            if (restricao != "invisivel")
            {
               switch (tipoDado)
               {
                  case "Boleano":
                     switch (BusPermissoes.Linguagem)
                     {
                        case "pt-BR": valor = valor == "Yes" ? "Sim" : "Não"; break;
                     }

                     pg.Item.Add(descricaoAmigavel, "", Convert.ToBoolean(restricao), categoria, descricao, true);
                     pg.Item[pg.Item.Count - 1].Datasource = BusPermissoes.Linguagem == "pt-BR" ? tdChecks : tdChecksInvariant;
                     pg.Item[pg.Item.Count - 1].IsDropdownResizable = true;

                     break;
                  case "Data":
                     pg.Item.Add(descricaoAmigavel, new DateTime(), Convert.ToBoolean(restricao), categoria, descricao, true);
                     break;
                  default:
                     pg.Item.Add(descricaoAmigavel, "", Convert.ToBoolean(restricao), categoria, descricao, true);
                     break;
               }
            }
            else
               pg.Item.Add(descricaoAmigavel, "", false, categoria, descricao, false);
         }

         pg.Refresh();
      }

      /// <summary>
      /// Customiza as colunas do PropertyGrid de um DataSet
      /// </summary>
      /// <param name="pg">PropertyGrid</param>
      /// <param name="ds">DataSet resultado de um Select</param>
      /// <param name="dsTabelaXML">Configurações da Tabela</param>
      public void CustomizarPropertyGrid(PropertyGridEx.PropertyGridEx pg, DataSet ds, DataSet dsTabelaXML)
      {
         //Valor do campo
         string valor = "";

         //Nome da propriedade
         string propriedade = "";

         //Descrição da Propriedade
         string descricao = "";

         //Tipo de dado
         string tipoDado = "";

         //Restrições
         string restricao = "false";

         //Descrição da propriedade
         string descricaoAmigavel = "";

         //Grupo da propriedade
         string categoria = "";

         string[] tdChecks = { "Sim", "Não" };
         string[] tdChecksInvariant = { "Yes", "No" };

         string[] infoColuna;

         pg.ShowCustomProperties = true;
         pg.Item.Clear();

         //Percorre as colunas do DataSet carregando cada linha com suas propriedades para exibição no PropertyGrid
         for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
         {
            propriedade = ds.Tables[0].Columns[i].Caption.ToString().ToLower();
            valor = ds.Tables[0].Rows[0][i].ToString();
            tipoDado = ds.Tables[0].Columns[i].DataType.ToString();

            infoColuna = RetornaConfiguracoesColuna(propriedade, dsTabelaXML, true);
            descricaoAmigavel = infoColuna[0];
            categoria = infoColuna[1];
            descricao = infoColuna[2];

            switch (infoColuna[3])
            {
               case "Visivel": restricao = "false"; break;
               case "Invisivel": restricao = "invisivel"; break;
               case "SomenteLeitura": restricao = "true"; break;
               default: restricao = "false"; break;
            }

            //Restrição Invisível
            if (restricao != "invisivel")
            {
               switch (tipoDado)
               {
                  case "System.Boolean":
                     switch (BusPermissoes.Linguagem)
                     {
                        case "pt-BR": valor = valor == "True" ? "Sim" : "Não"; break;
                     }

                     pg.Item.Add(descricaoAmigavel, valor, Convert.ToBoolean(restricao), categoria, descricao, true);
                     pg.Item[pg.Item.Count - 1].Datasource = BusPermissoes.Linguagem == "pt-BR" ? tdChecks : tdChecksInvariant;
                     pg.Item[pg.Item.Count - 1].IsDropdownResizable = true;

                     break;
                  default:
                     pg.Item.Add(descricaoAmigavel, valor, Convert.ToBoolean(restricao), categoria, descricao, true);
                     break;
               }
            }
            else
               pg.Item.Add(descricaoAmigavel, valor, false, categoria, descricao, false);
         }

         pg.Refresh();
      }

      /// <summary>
      /// Customiza as colunas do PropertyGrid de um DataSet
      /// </summary>
      /// <param name="pg">PropertyGrid</param>
      /// <param name="dt">DataTable</param>
      /// <param name="dsTabelaXML">Configurações da Tabela</param>
      public void CustomizarPropertyGrid(PropertyGridEx.PropertyGridEx pg, DataTable dt, DataSet dsTabelaXML)
      {
         //Valor do campo
         string valor = "";

         //Nome da propriedade
         string propriedade = "";

         //Descrição da Propriedade
         string descricao = "";

         //Tipo de dado
         string tipoDado = "";

         //Restrições
         string restricao = "false";

         //Descrição da propriedade
         string descricaoAmigavel = "";

         //Grupo da propriedade
         string categoria = "";

         string[] tdChecks = { "Sim", "Não" };
         string[] tdChecksInvariant = { "Yes", "No" };

         string[] infoColuna;

         pg.ShowCustomProperties = true;
         pg.Item.Clear();

         //Percorre as colunas do DataSet carregando cada linha com suas propriedades para exibição no PropertyGrid
         for (int i = 0; i < dt.Rows.Count; i++)
         {
            propriedade = dt.Rows[i]["COLUMN_NAME"].ToString();
            valor = "";

            infoColuna = RetornaConfiguracoesColuna(propriedade, dsTabelaXML, true);
            descricaoAmigavel = infoColuna[0];
            categoria = infoColuna[1];
            descricao = infoColuna[2];

            tipoDado = infoColuna[4];
            if (tipoDado == null) tipoDado = dt.Rows[i]["DATA_TYPE"].ToString();
            if (tipoDado == "11" || tipoDado == "Boleano") tipoDado = "System.Boolean";

            switch (infoColuna[3])
            {
               case "Visivel": restricao = "false"; break;
               case "Invisivel": restricao = "invisivel"; break;
               case "SomenteLeitura": restricao = "true"; break;
               default: restricao = "false"; break;
            }

            //Restrição Invisível
            if (restricao != "invisivel")
            {
               switch (tipoDado)
               {
                  case "System.Boolean":
                     switch (BusPermissoes.Linguagem)
                     {
                        case "pt-BR": valor = valor == "True" ? "Sim" : "Não"; break;
                     }

                     pg.Item.Add(descricaoAmigavel, valor, Convert.ToBoolean(restricao), categoria, descricao, true);
                     pg.Item[pg.Item.Count - 1].Datasource = BusPermissoes.Linguagem == "pt-BR" ? tdChecks : tdChecksInvariant;
                     pg.Item[pg.Item.Count - 1].IsDropdownResizable = true;

                     break;
                  default:
                     pg.Item.Add(descricaoAmigavel, valor, Convert.ToBoolean(restricao), categoria, descricao, true);
                     break;
               }
            }
            else
               pg.Item.Add(descricaoAmigavel, valor, false, categoria, descricao, false);
         }

         pg.Refresh();
      }

      /// <summary>
      /// Retorna o índice da coluna no PropertyGrid
      /// </summary>
      /// <param name="dsTabelaXML">Configurações da Tabela</param>
      public int PropertyGridIndiceColuna(PropertyGridEx.PropertyGridEx pg, string coluna, DataSet dsTabelaXML)
      {
         int retorno = -1;
         string[] infoColunas;

         for (int i = 0; i < pg.Item.Count; i++)
         {
            infoColunas = RetornaColuna(pg.Item[i].Name, pg.Item[i].Category, dsTabelaXML);

            if (coluna == infoColunas[0])
            {
               retorno = i;

               i = pg.Item.Count; //Caso encontre a coluna, sai do laço de repetição
            }
         }

         return retorno;
      }

      /// <summary>
      /// Monta uma string para instrução SQL de inserção
      /// </summary>
      /// <param name="configColuna">Configurações da coluna</param>
      /// <param name="valor">Valor do campo</param>
      /// <returns>String sql de inserção</returns>
      public string MontarSqlInserir(string[] configColuna, string valor)
      {
         string retorno = "";

         switch (configColuna[2])
         {
            case "Numero":
               if (valor == string.Empty) valor = "0";
               retorno = ValidaNumeroSql(valor) + ",";
               break;
            case "Boleano":
               if (valor == string.Empty) valor = "False";
               retorno = ValidaBoleanoSql(TraduzirValorCampo(valor)) + ",";
               break;
            default:
               retorno = "'" + (valor ?? "").Replace("'", "''") + "',";
               break;
         }

         return retorno;
      }

      /// <summary>
      /// Monta uma string para instrução SQL de alteração
      /// </summary>
      /// <param name="configColuna">Configurações da coluna</param>
      /// <param name="valor">Valor do campo</param>
      /// <returns>String sql de inserção</returns>
      public string MontarSqlAlterar(string[] configColuna, string valor)
      {
         string retorno = "";

         switch (configColuna[2])
         {
            case "Numero":
               if (valor == string.Empty) valor = "0";
               retorno = configColuna[0] + "=" + ValidaNumeroSql(valor) + ",";
               break;
            case "Boleano":
               if (valor == string.Empty) valor = "False";
               retorno = configColuna[0] + "=" + ValidaBoleanoSql(TraduzirValorCampo(valor)) + ",";
               break;
            default:
               retorno = configColuna[0] + "='" + (valor ?? "").Replace("'", "''") + "',";
               break;
         }

         return retorno;
      }

      /// <summary>
      /// Garante que o valor seja um número antes de compor a instrução SQL
      /// </summary>
      private static string ValidaNumeroSql(string valor)
      {
         decimal numero;
         if (!decimal.TryParse(valor, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out numero))
            throw new ArgumentException("Valor numérico inválido");
         return valor;
      }

      /// <summary>
      /// Garante que o valor seja lógico antes de compor a instrução SQL
      /// </summary>
      private static string ValidaBoleanoSql(string valor)
      {
         bool logico;
         string texto = (valor ?? "").Trim().ToLower();
         if (!bool.TryParse(valor, out logico) && texto != "yes" && texto != "no")
            throw new ArgumentException("Valor lógico inválido");
         return valor;
      }

      /// <summary>
      /// Retorna o tipo de dado de uma coluna da tabela
      /// </summary>
      /// <param name="dt">DataTable</param>
      /// <param name="coluna">Nome da coluna</param>
      /// <returns>Tipo de dado da coluna</returns>
      public string RetornaColunaTipo(DataTable dt, string coluna)
      {
         string retorno = "";

         for (int i = 0; i < dt.Columns.Count; i++)
         {
            string nomeColuna = dt.Columns[i].Caption.ToString().ToLower();
            string tipoDado = dt.Columns[i].DataType.ToString();

            if (nomeColuna == coluna)
            {
               switch (tipoDado)
               {
                  case "System.Boolean": tipoDado = "Boleano"; break;
                  case "System.Int32": tipoDado = "Numero"; break;
                  case "System.DateTime": tipoDado = "Data"; break;
               }

               retorno = tipoDado;
               break;
            }
         }

         return retorno;
      }

      /// <summary>
      /// Retorna as configurações da tabela
      /// </summary>
      /// <param name="tabela">Nome da tabela</param>
      /// <returns>DataSet com as configurações do XML ou null</returns>
      public DataSet RetornaConfiguracoes(string tabela)
      {
         DataSet ds = new DataSet();

         busConfiguracoesBanco = new BusConfiguracoesBanco();
         busConfiguracoesBanco.Banco = Banco;
         busConfiguracoesBanco.NomeTabela = tabela;
         busConfiguracoesBanco.Pesquisar();
         if (busConfiguracoesBanco.ObteveRetorno)
            ds = LerXML(busConfiguracoesBanco.StringXML);
         else
            ds = null;

         return ds;
      }

      /// <summary>
      /// Retorna os nomes das colunas da tabela
      /// </summary>
      /// <param name="tabela">Nome da tabela</param>
      /// <returns>DataTable com as colunas</returns>
      public DataTable RetornaColunasTabela(string tabela)
      {
         busConfiguracoesBanco = new BusConfiguracoesBanco();
         busConfiguracoesBanco.Banco = Banco;
         DataTable dt = busConfiguracoesBanco.NomeColunasTabela(tabela);

         return dt;
      }

      /// <summary>
      /// Retorna a coluna do DataSet
      /// </summary>
      public string[] RetornaColuna(string coluna, string grupo, DataSet dsTabelaXML)
      {
         return RetornaColuna(coluna, grupo, dsTabelaXML, true);
      }

      /// <summary>
      /// Retorna a coluna do DataSet
      /// </summary>
      public string[] RetornaColuna(string coluna, string grupo, DataSet dsTabelaXML, bool propertyGrid)
      {
         string[] retorno = { coluna, "Não", "" };
         string nomeGrupo = grupo;
         string nomeAmigavel = "";
         string nomeGrupoAmigavel = "";
         int indice;

         for (int i = 0; i < dsTabelaXML.Tables["coluna"].Rows.Count; i++)
         {
            switch (BusPermissoes.Linguagem)
            {
               case "pt-BR":
                  nomeAmigavel = dsTabelaXML.Tables["coluna"].Rows[i]["nomeAmigavel-pt"].ToString();
                  nomeGrupoAmigavel = dsTabelaXML.Tables["coluna"].Rows[i]["grupo-pt"].ToString();
                  break;
               case "en-US":
                  nomeAmigavel = dsTabelaXML.Tables["coluna"].Rows[i]["nomeAmigavel-en"].ToString();
                  nomeGrupoAmigavel = dsTabelaXML.Tables["coluna"].Rows[i]["grupo-en"].ToString();
                  break;
               case "es-ES":
                  nomeAmigavel = dsTabelaXML.Tables["coluna"].Rows[i]["nomeAmigavel-es"].ToString();
                  nomeGrupoAmigavel = dsTabelaXML.Tables["coluna"].Rows[i]["grupo-es"].ToString();
                  break;
            }

            //Atribui a coluna caso o nomeAmigavel esteja em branco
            if (nomeAmigavel == string.Empty)
               nomeAmigavel = dsTabelaXML.Tables["coluna"].Rows[i]["nome"].ToString();

            if (!propertyGrid)
               if (nomeAmigavel.IndexOf(". ") > -1)
               {
                  indice = nomeAmigavel.IndexOf(". ") + 2;
                  nomeAmigavel = nomeAmigavel.Substring(indice, nomeAmigavel.Length - indice);
               }

            //Coluna e Grupo informados
            if (coluna.ToLower() == nomeAmigavel.ToLower() && nomeGrupo.ToLower() == nomeGrupoAmigavel.ToLower())
            {
               retorno[0] = dsTabelaXML.Tables["coluna"].Rows[i]["nome"].ToString();
               retorno[1] = dsTabelaXML.Tables["coluna"].Rows[i]["obrigatorio"].ToString();
               retorno[2] = dsTabelaXML.Tables["coluna"].Rows[i]["tipoDado"].ToString();

               break;
            }
            //Coluna informada e Grupo em Branco
            else if (coluna.ToLower() == nomeAmigavel.ToLower() && nomeGrupoAmigavel == string.Empty)
            {
               retorno[0] = dsTabelaXML.Tables["coluna"].Rows[i]["nome"].ToString();
               retorno[1] = dsTabelaXML.Tables["coluna"].Rows[i]["obrigatorio"].ToString();
               retorno[2] = dsTabelaXML.Tables["coluna"].Rows[i]["tipoDado"].ToString();

               break;
            }
         }

         return retorno;
      }

      /// <summary>
      /// Retorna a configuração da coluna do DataSet
      /// </summary>
      /// <param name="coluna">Nome da coluna informada</param>
      /// <param name="dsTabelaXML">DataSet das tabelas e suas configurações</param>
      /// <returns>Um array com as configurações da coluna</returns>
      public string[] RetornaConfiguracoesColuna(string coluna, DataSet dsTabelaXML)
      {
         return RetornaConfiguracoesColuna(coluna, dsTabelaXML, false);
      }

      /// <summary>
      /// Retorna uma tabela com descrições da coluna do DataSet da classe Configurador do Sistema
      /// </summary>
      /// <param name="coluna">Nome da coluna informada</param>
      /// <param name="dsTabelaXML">DataSet das tabelas e suas configurações</param>
      /// <param name="propertyGrid">Se a chamada vem do PropertyGrid</param>
      /// <returns>Um array com as configurações da coluna</returns>
      public string[] RetornaConfiguracoesColuna(string coluna, DataSet dsTabelaXML, bool propertyGrid)
      {
         string[] retorno = new string[9];
         string sufixo = "pt", nomeColuna = "";
         int indice;

         if (dsTabelaXML != null)
         {
            for (int i = 0; i < dsTabelaXML.Tables["coluna"].Rows.Count; i++)
            {
               nomeColuna = dsTabelaXML.Tables["coluna"].Rows[i]["nome"].ToString();

               if (coluna.ToLower() == nomeColuna.ToLower())
               {
                  switch (BusPermissoes.Linguagem)
                  {
                     case "pt-BR": sufixo = "pt"; break;
                     case "en-US": sufixo = "en"; break;
                     case "es-ES": sufixo = "es"; break;
                  }
               
                  retorno[0] = dsTabelaXML.Tables["coluna"].Rows[i]["nomeAmigavel-" + sufixo].ToString();

                  retorno[1] = dsTabelaXML.Tables["coluna"].Rows[i]["grupo-" + sufixo].ToString();
                  retorno[2] = dsTabelaXML.Tables["coluna"].Rows[i]["descricao-" + sufixo].ToString();
                  retorno[3] = dsTabelaXML.Tables["coluna"].Rows[i]["manutencao"].ToString();
                  retorno[4] = dsTabelaXML.Tables["coluna"].Rows[i]["tipoDado"].ToString();
                  retorno[5] = dsTabelaXML.Tables["coluna"].Rows[i]["mascara"].ToString();
                  retorno[6] = dsTabelaXML.Tables["coluna"].Rows[i]["obrigatorio"].ToString();
                  retorno[7] = dsTabelaXML.Tables["coluna"].Rows[i]["ordem"].ToString();
                  retorno[8] = dsTabelaXML.Tables["coluna"].Rows[i]["tamanho"].ToString();

                  break;
               }
            }
         }

         //Atribui a coluna caso o nomeAmigavel esteja em branco ou caso não encontre a coluna no XML
         if (retorno[0] == string.Empty || retorno[0] == null)
            retorno[0] = coluna;
         else
            if (!propertyGrid)
               if (retorno[0].IndexOf(". ") > -1)
               {
                  indice = retorno[0].IndexOf(". ") + 2;
                  retorno[0] = retorno[0].Substring(indice, retorno[0].Length - indice);
               }

         return retorno;
      }

      /// <summary>
      /// Retorna a configuração da coluna do DataSet apenas considerando a coluna nome 
      /// </summary>
      /// <param name="coluna">Nome da coluna informada</param>
      /// <param name="dsTabelaXML">DataSet das tabelas e suas configurações</param>
      /// <returns>Um array com as configurações da coluna</returns>
      public string[] RetornaConfiguracoesColunaNome(string coluna, DataSet dsTabelaXML)
      {
         return RetornaConfiguracoesColunaNome(coluna, dsTabelaXML, false);
      }

      /// <summary>
      /// Retorna a configuração da coluna do DataSet apenas considerando a coluna nome 
      /// </summary>
      /// <param name="coluna">Nome da coluna informada</param>
      /// <param name="dsTabelaXML">DataSet das tabelas e suas configurações</param>
      /// <param name="propertyGrid">Se a chamada vem do PropertyGrid</param>
      /// <returns>Um array com as configurações da coluna</returns>
      public string[] RetornaConfiguracoesColunaNome(string coluna, DataSet dsTabelaXML, bool propertyGrid)
      {
         string[] retorno = new string[9];
         string sufixo = "pt", nomeColuna = "";
         int indice;

         if (dsTabelaXML != null)
         {
            for (int i = 0; i < dsTabelaXML.Tables["coluna"].Rows.Count; i++)
            {
               switch (BusPermissoes.Linguagem)
               {
                  case "pt-BR":
                     nomeColuna = dsTabelaXML.Tables["coluna"].Rows[i]["nomeAmigavel-pt"].ToString();
                     break;
                  case "en-US":
                     nomeColuna = dsTabelaXML.Tables["coluna"].Rows[i]["nomeAmigavel-en"].ToString();
                     break;
                  case "es-ES":
                     nomeColuna = dsTabelaXML.Tables["coluna"].Rows[i]["nomeAmigavel-es"].ToString();
                     break;
               }

               if (!propertyGrid)
                  if (nomeColuna.IndexOf(". ") > -1)
                  {
                     indice = nomeColuna.IndexOf(". ") + 2;
                     nomeColuna = nomeColuna.Substring(indice, nomeColuna.Length - indice);
                  }

               if (coluna.ToLower() == nomeColuna.ToLower())
               {
                  switch (BusPermissoes.Linguagem)
                  {
                     case "pt-BR": sufixo = "pt"; break;
                     case "en-US": sufixo = "en"; break;
                     case "es-ES": sufixo = "es"; break;
                  }

                  retorno[0] = dsTabelaXML.Tables["coluna"].Rows[i]["nome"].ToString();
                  retorno[1] = dsTabelaXML.Tables["coluna"].Rows[i]["grupo-" + sufixo].ToString();
                  retorno[2] = dsTabelaXML.Tables["coluna"].Rows[i]["descricao-" + sufixo].ToString();
                  retorno[3] = dsTabelaXML.Tables["coluna"].Rows[i]["manutencao"].ToString();
                  retorno[4] = dsTabelaXML.Tables["coluna"].Rows[i]["tipoDado"].ToString();
                  retorno[5] = dsTabelaXML.Tables["coluna"].Rows[i]["mascara"].ToString();
                  retorno[6] = dsTabelaXML.Tables["coluna"].Rows[i]["obrigatorio"].ToString();
                  retorno[7] = dsTabelaXML.Tables["coluna"].Rows[i]["ordem"].ToString();
                  retorno[8] = dsTabelaXML.Tables["coluna"].Rows[i]["tamanho"].ToString();

                  break;
               }
            }
         }
         //Atribui a coluna caso o nomeAmigavel esteja em branco ou caso não encontre a coluna no XML
         if (retorno[0] == string.Empty || retorno[0] == null)
            retorno[0] = coluna;
         
         return retorno;
      }

      #region Validações

      /// <summary>
      /// Valida uma string para data e hora
      /// </summary>
      /// <param name="data">Data a ser validada</param>
      /// <returns>True ou False</returns>
      public bool ValidaData(string data)
      {
         DateTime dtRetorno;
         return DateTime.TryParse(data, out dtRetorno);
      }

      /// <summary>
      /// Valida uma string para booleano
      /// </summary>
      /// <param name="valor">Boleano a ser validado</param>
      /// <returns>True ou False</returns>
      public bool ValidaBoleano(string valor)
      {
         bool blRetorno;
         return bool.TryParse(valor, out blRetorno);
      }

      /// <summary>
      /// Valida uma string para inteiro
      /// </summary>
      /// <param name="valor">Valor a ser validado</param>
      /// <returns>True ou False</returns>
      public bool ValidaInteiro(string valor)
      {
         int inRetorno;
         return int.TryParse(valor, out inRetorno);
      }

      /// <summary>
      /// Valida uma string para decimal
      /// </summary>
      /// <param name="valor">Valor a ser validado</param>
      /// <returns>True ou False</returns>
      public bool ValidaDecimal(string valor)
      {
         decimal dcRetorno;
         return decimal.TryParse(valor, out dcRetorno);
      }

      #endregion

      /// <summary>
      /// Troca o valor de uma string
      /// </summary>
      /// <param name="campo">Campo a ser alterado</param>
      /// <param name="valor">Valor atual</param>
      /// <param name="valorNovo">Valor Novo</param>
      public string TrocaValor(string campo, string valor, string valorNovo)
      {
         campo = campo.Replace(valor, valorNovo);

         return campo;
      }

      /// <summary>
      /// Escapa os coringas e colchetes de um texto para uso em um filtro Like
      /// </summary>
      /// <param name="valor">Texto digitado</param>
      public string EscaparLike(string valor)
      {
         StringBuilder sb = new StringBuilder();
         foreach (char c in valor)
         {
            if (c == '*' || c == '%' || c == '[' || c == ']')
               sb.Append('[').Append(c).Append(']');
            else
               sb.Append(c);
         }
         return sb.ToString();
      }

      /// <summary>
      /// Formata a data para modos específicos
      /// </summary>
      /// <param name="param">Data a ser concatenada</param>
      /// <param name="padrao">1 - Dia/Mes/Ano | 2 - Mes/Dia/Ano</param>
      public string FormataData(string param, int padrao)
      {
         DateTime data;
         string retorno = "";
         data = Convert.ToDateTime(param);

         switch (padrao)
         {
            case 1:
               retorno = data.Day + "/" + data.Month + "/" + data.Year; break;
            case 2:
               retorno = data.Month + "/" + data.Day + "/" + data.Year; break;
         }

         return retorno;
      }

      /// <summary>
      /// Traduz um valor padrão (Verdaderio para True)
      /// </summary>
      /// <param name="valor">Valor a ser traduzido</param>
      public string TraduzirValorCampo(string valor)
      {
         switch (BusPermissoes.Linguagem)
         {
            case "pt-BR":
               if (valor.ToLower() == "verdadeiro")
                  valor = "True";
               else if (valor.ToLower() == "falso")
                  valor = "False";
               else if (valor.ToLower() == "sim")
                  valor = "True";
               else if (valor.ToLower() == "não")
                  valor = "False";
               else if (valor.ToLower() == "nao")
                  valor = "False";

               break;
         }
         
         return valor;
      }

      /// <summary>
      /// Troca todos os caracteres de uma string com acentos para evitar erro em manipulação de coluna string no SQL
      /// </summary>
      /// <param name="texto">Texto com acento</param>
      /// <returns>Texto sem acento</returns>
      public string TirarAcentos(string texto)
      {
         string retorno = "";

         for (int i = 0; i < texto.Length; i++)
         {
            if (texto[i].ToString() == "ã")
               retorno += "a";
            else if (texto[i].ToString() == "á")
               retorno += "a";
            else if (texto[i].ToString() == "à")
               retorno += "a";
            else if (texto[i].ToString() == "â")
               retorno += "a";
            else if (texto[i].ToString() == "ä")
               retorno += "a";
            else if (texto[i].ToString() == "é")
               retorno += "e";
            else if (texto[i].ToString() == "è")
               retorno += "e";
            else if (texto[i].ToString() == "ê")
               retorno += "e";
            else if (texto[i].ToString() == "ë")
               retorno += "e";
            else if (texto[i].ToString() == "í")
               retorno += "i";
            else if (texto[i].ToString() == "ì")
               retorno += "i";
            else if (texto[i].ToString() == "ï")
               retorno += "i";
            else if (texto[i].ToString() == "õ")
               retorno += "o";
            else if (texto[i].ToString() == "ó")
               retorno += "o";
            else if (texto[i].ToString() == "ò")
               retorno += "o";
            else if (texto[i].ToString() == "ö")
               retorno += "o";
            else if (texto[i].ToString() == "ú")
               retorno += "u";
            else if (texto[i].ToString() == "ù")
               retorno += "u";
            else if (texto[i].ToString() == "ü")
               retorno += "u";
            else if (texto[i].ToString() == "ç")
               retorno += "c";
            else if (texto[i].ToString() == "Ã")
               retorno += "A";
            else if (texto[i].ToString() == "Á")
               retorno += "A";
            else if (texto[i].ToString() == "À")
               retorno += "A";
            else if (texto[i].ToString() == "Â")
               retorno += "A";
            else if (texto[i].ToString() == "Ä")
               retorno += "A";
            else if (texto[i].ToString() == "É")
               retorno += "E";
            else if (texto[i].ToString() == "È")
               retorno += "E";
            else if (texto[i].ToString() == "Ê")
               retorno += "E";
            else if (texto[i].ToString() == "Ë")
               retorno += "E";
            else if (texto[i].ToString() == "Í")
               retorno += "I";
            else if (texto[i].ToString() == "Ì")
               retorno += "I";
            else if (texto[i].ToString() == "Ï")
               retorno += "I";
            else if (texto[i].ToString() == "Õ")
               retorno += "O";
            else if (texto[i].ToString() == "Ó")
               retorno += "O";
            else if (texto[i].ToString() == "Ò")
               retorno += "O";
            else if (texto[i].ToString() == "Ö")
               retorno += "O";
            else if (texto[i].ToString() == "Ú")
               retorno += "U";
            else if (texto[i].ToString() == "Ù")
               retorno += "U";
            else if (texto[i].ToString() == "Ü")
               retorno += "U";
            else if (texto[i].ToString() == "Ç")
               retorno += "C";
            else
               retorno += texto[i];
         }

         return retorno;
      }

      /// <summary>
      /// Configurações de leitura de XML sem resolução de entidades externas
      /// </summary>
      private static XmlReaderSettings ConfiguracoesLeituraXML()
      {
         XmlReaderSettings configuracoes = new XmlReaderSettings();
         configuracoes.DtdProcessing = DtdProcessing.Ignore;
         configuracoes.XmlResolver = null;

         return configuracoes;
      }

      /// <summary>
      /// Lê o conteúdo de um XML do formato string para um DataSet
      /// </summary>
      /// <param name="stringXML">string do XML</param>
      /// <returns>DataSet</returns>
      public DataSet LerXML(string stringXML)
      {
         DataSet ds = new DataSet();
         using (XmlReader leitor = XmlReader.Create(new StringReader(stringXML.ToString()), ConfiguracoesLeituraXML()))
            ds.ReadXml(leitor);

         return ds;
      }

      /// <summary>
      /// Lê o conteúdo de um XML
      /// </summary>
      /// <param name="caminho">Caminho do arquivo XML</param>
      /// <returns>Retorno em DataSet</returns>
      public DataSet LerArquivoXML(string caminho)
      {
         DataSet ds = new DataSet();
         using (XmlReader leitor = XmlReader.Create(caminho, ConfiguracoesLeituraXML()))
            ds.ReadXml(leitor);

         return ds;
      }

      /// <summary>
      /// Grava o conteúdo de um XML
      /// </summary>
      /// <param name="caminho">Caminho do arquivo XML</param>
      public void GravaXML(DataSet ds, string caminho)
      {
         ds.WriteXml(caminho);
      }

      #region Regras Específicas do Projeto

      /// <summary>
      /// Encripta a senha do usuário
      /// </summary>
      /// <param name="sSenha">Senha a ser encriptada</param>
      /// <returns>String de retorno</returns>
      public string EncriptaSenha(string sSenha)
      {
         string Senha = "";

         Int32 j, i;
         string senhaSemEspacos = Microsoft.VisualBasic.Strings.Trim(sSenha);
         i = 0;
         Senha = "";
         while (i < Microsoft.VisualBasic.Strings.Len(senhaSemEspacos))
         {
            j = Microsoft.VisualBasic.Strings.Asc(Microsoft.VisualBasic.Strings.Mid(senhaSemEspacos, i + 1, 1)) + 93;
            Senha = Senha + Microsoft.VisualBasic.Strings.Chr(j);
            i = i + 1;
         }
         return Senha;
      }
      #endregion

      /// <summary>
      /// Cifra um texto no algoritímo TripleDes
      /// </summary>
      /// <param name="texto">Texto a ser cifrado</param>
      /// <returns>Retorno da cifra</returns>
      public string Cifra(string texto)
      {
         TripleDESCryptoServiceProvider tdsProvider = new TripleDESCryptoServiceProvider();
         MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();

         // Atribui a cifra escolhida uma chave formada pelo provedor md5
         tdsProvider.Key = md5Provider.ComputeHash(Encoding.ASCII.GetBytes(chave));
         // Atribui ao tipo de cifra escolhida o critério básico como ECB
         tdsProvider.Mode = CipherMode.ECB;

         //tranformação usada pelo provedor de serviços criptográficos para cifrar dados.
         ICryptoTransform desEncrypt = tdsProvider.CreateEncryptor();

         // Converte o texto em um array de byte
         byte[] byt = Encoding.ASCII.GetBytes(texto);

         // TransformFinalBlock é o método principal a cifrar ou decifrar dados que você pode transferir a matriz de byte que deve ser convertida 
         return Convert.ToBase64String(desEncrypt.TransformFinalBlock(byt, 0, byt.Length));
      }

      /// <summary>
      /// Decifra um texto no algoritímo TripleDes
      /// </summary>
      /// <param name="texto">Texto a ser decifrado</param>
      /// <returns>Retorno da decifra</returns>
      public string DeCifra(string texto)
      {
         TripleDESCryptoServiceProvider tdsProvider = new TripleDESCryptoServiceProvider();
         MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();

         // Atribui a cifra escolhida uma chave formada pelo provedor md5
         tdsProvider.Key = md5Provider.ComputeHash(Encoding.ASCII.GetBytes(chave));
         // Atribui ao tipo de cifra escolhida o critério básico como ECB
         tdsProvider.Mode = CipherMode.ECB;

         //tranformação usada pelo provedor de serviços criptográficos para decifrar dados.
         ICryptoTransform desEncrypt = tdsProvider.CreateDecryptor();

         byte[] byt = Convert.FromBase64String(texto);


         return Encoding.ASCII.GetString(desEncrypt.TransformFinalBlock(byt, 0, byt.Length));
      }

      public string ReadRegistry(Microsoft.Win32.RegistryKey parentKey, string subKey, string valueName, object value)
      {
         string retorno = "";

         try
         {
            Microsoft.Win32.RegistryKey rkRegistry = parentKey.OpenSubKey(subKey, true);
            if (rkRegistry == null) throw new Exception("The registry key doesn't exist");
            value = rkRegistry.GetValue(valueName);

            retorno = value.ToString();
         }
         catch (Exception)
         {
            retorno = "";
         }

         return retorno;
      }
    }
}
