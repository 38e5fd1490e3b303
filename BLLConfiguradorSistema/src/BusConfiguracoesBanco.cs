/*
 * Stores and edits per-table configuration in a ConfiguracoesTabelas table of the database whose
 * path is in Banco, where each row pairs a table name with an XML string. Each public method
 * builds its own AcessoDados connection from Banco, so callers must set Banco before any call.
 * Pesquisar loads a row by NomeTabela into the properties and sets ObteveRetorno, and Inserir or
 * AlterarByNomeTabela then write the properties back. ImportarPlanilhaExcel runs that sequence for
 * each spreadsheet row. Further methods add columns to other tables, list tables and columns, and
 * build the XML from header, column and footer pieces.
 */
namespace BLLConfiguradorSistema
{
    using System;
    using System.Data;
    using CamadaAcessoDados;
    using System.Data.OleDb;
    using System.Security;
    using System.Text;

    public class BusConfiguracoesBanco
    {
        /// <summary>
        /// Connection object replaced at the start of each method that uses it, so no connection
        /// state carries over between calls.
        /// </summary>
        AcessoDados bd;

        private string banco;
        /// <summary>
        /// Set only by Pesquisar: true when the last search found a row, otherwise false. It stays
        /// false until the first search.
        /// </summary>
        private bool obteveRetorno;
        /// <summary>
        /// Filled by Pesquisar and used by Alterar as the WHERE key, where it must be greater than
        /// zero.
        /// </summary>
        private int idTabela;
        private string nomeTabela;
        private string stringXML;

        private int opcao = 1;

        public BusConfiguracoesBanco()
        {
        }
        public BusConfiguracoesBanco(int opc)
        {
            opcao = opc;
        }

        #region Propriedades
        public int IdTabela
        {
            get { return idTabela; }
            set { idTabela = value; }
        }

        public string NomeTabela
        {
            get { return nomeTabela; }
            set { nomeTabela = value; }
        }
        public string StringXML
        {
            get { return stringXML; }
            set { stringXML = value; }
        }
        public string Banco
        {
            get { return banco; }
            set { banco = value; }
        }
        public Boolean ObteveRetorno
        {
            get { return obteveRetorno; }
        }
        #endregion Propriedades

        #region CRUD
        public void Inserir()
        {
            // When Perfil is not empty, the connection gets a second argument looked up from the
            // last backslash-separated part of Banco, so "C:\dados\base.mdb" gives "base.mdb".
            // Otherwise only the path is passed. Most methods below repeat this choice.
            if (BLLControleUsuarioAplicacao.BusPermissoes.Perfil != string.Empty)
                bd = new AcessoDados(Banco, BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(Banco.Split('\\')[Banco.Split('\\').Length - 1]));
            else
                bd = new AcessoDados(Banco);

            // ValidaCampos returns true when a field is missing, so the method throws on true. The
            // check runs before the try, so its exception reaches the caller unchanged.
            if (ValidaCampos())
                throw new Exception("Há campos obrigatórios não preenchidos.");
            
            try
            {
                String sql;
                sql = "insert into ConfiguracoesTabelas(NomeTabela, StringXML) values('"
                    + Escapar(NomeTabela) + "','" + Escapar(StringXML) + "')";

                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception with the same message, so the caller sees the
                // database message but not the original exception type.
                throw new Exception(ex.Message);
            }
        }

        public void Alterar()
        {
            if (BLLControleUsuarioAplicacao.BusPermissoes.Perfil != string.Empty)
                bd = new AcessoDados(Banco, BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(Banco.Split('\\')[Banco.Split('\\').Length - 1]));
            else
                bd = new AcessoDados(Banco);

            // Checked before ValidaCampos, so a missing key is reported first even when the fields
            // are also empty.
            if (IdTabela <= 0)
                throw new Exception("É necessário informar a chave do registro para alteração.");
            if (ValidaCampos())
                throw new Exception("Há campos obrigatórios não preenchidos.");
            
            try
            {
                String sql;
                // IdTabela is an int and is concatenated without quotes, while the text fields go
                // through Escapar.
                sql = "update ConfiguracoesTabelas set NomeTabela='" + Escapar(NomeTabela) +
                    "', StringXML='" + Escapar(StringXML) + "' where idTabela=" + IdTabela;

                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void AlterarByNomeTabela()
        {
            if (BLLControleUsuarioAplicacao.BusPermissoes.Perfil != string.Empty)
                bd = new AcessoDados(Banco, BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(Banco.Split('\\')[Banco.Split('\\').Length - 1]));
            else
                bd = new AcessoDados(Banco);

            
            if (ValidaCampos())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            try
            {
                String sql;
                // Matches by name instead of id, so Pesquisar need not have filled IdTabela first.
                // Only StringXML changes.
                sql = "update ConfiguracoesTabelas set StringXML='" + Escapar(StringXML) +
                    "' where NomeTabela='" + Escapar(NomeTabela) + "'";

                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        public void Excluir()
        {
        }

        public void Pesquisar()
        {
            if (NomeTabela.Trim() == String.Empty)
                throw new Exception("É necessário informar a chave da tabela para pesquisa.");
            
            try
            {
                if (BLLControleUsuarioAplicacao.BusPermissoes.Perfil != string.Empty)
                    bd = new AcessoDados(Banco, BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(Banco.Split('\\')[Banco.Split('\\').Length - 1]));
                else
                    bd = new AcessoDados(Banco);
                
                // Probe query: if it fails for any reason, the catch treats the configuration
                // table as missing and creates it. A first search on a new database therefore also
                // prepares the table.
                string sql = "select * from ConfiguracoesTabelas";
                bd.ExecutarSQL(sql);
            }
            catch
            {
                CriarTabelaConfiguracao();
            }

            try
            {
                if (BLLControleUsuarioAplicacao.BusPermissoes.Perfil != string.Empty)
                    bd = new AcessoDados(Banco, BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(Banco.Split('\\')[Banco.Split('\\').Length - 1]));
                else
                    bd = new AcessoDados(Banco);

                // The reader needs an open connection, which is opened here and closed after
                // reading.
                bd.AbreConexao();
                String sql;
                sql = "select * from ConfiguracoesTabelas where NomeTabela='" + Escapar(NomeTabela) + "'";
                OleDbDataReader dr = bd.ExecutarDataReader(sql);

                // Only the first matching row is read. The stored values overwrite the properties,
                // NomeTabela included.
                if (dr.Read())
                {
                    IdTabela = Convert.ToInt32(dr["idTabela"]);
                    NomeTabela = dr["NomeTabela"].ToString();
                    StringXML = dr["StringXML"].ToString();
                    obteveRetorno = true;
                }
                else
                    obteveRetorno = false;
                bd.FechaConexao();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Applies schema changes described by the rows of dt, which must have columns nome, acao,
        /// coluna, tipo, chavePrimaria and instrucaoSQL. Returns how many statements ran without
        /// throwing.
        /// </summary>
        public int ImportarAlteracoes(DataTable dt)
        {
            int quantidadeNovasColunas = 0;

            string nomeTabela = "";
            string acao = "";
            string nomeColuna = "";
            string tipoColuna = "";
            string chavePrimaria = "";
            string instrucaoSQL = "";

            string instrucaoCriaColuna;
            for (int i=0 ; i<dt.Rows.Count; i++)
            {
                instrucaoCriaColuna = "";
                nomeTabela = dt.Rows[i]["nome"].ToString();
                acao = dt.Rows[i]["acao"].ToString();
                nomeColuna = dt.Rows[i]["coluna"].ToString();
                tipoColuna = dt.Rows[i]["tipo"].ToString();
                chavePrimaria = dt.Rows[i]["chavePrimaria"].ToString();
                instrucaoSQL = dt.Rows[i]["instrucaoSQL"].ToString();

                switch (acao)
                {
                    case "Incluir":
                        // An existing column with the same exact name is skipped and not counted.
                        if (VerificarColunaTabela(nomeTabela, nomeColuna))
                            continue;

                        // Example: nome "Clientes", coluna "Email", tipo "TEXT(50)", chavePrimaria
                        // "Sim" gives "ALTER TABLE Clientes ADD COLUMN Email TEXT(50) PRIMARY
                        // KEY". A tipo of "Autonumeracao" puts COUNTER in place of the type.
                        instrucaoCriaColuna = "ALTER TABLE " + nomeTabela + " ADD COLUMN " + nomeColuna;
                     
                        switch (tipoColuna)
                        {
                            case "Autonumeracao":
                                instrucaoCriaColuna += " COUNTER";
                                break;
                            default:
                                instrucaoCriaColuna += " " + tipoColuna;
                                break;
                        }
                        
                        if (chavePrimaria == "Sim")
                            instrucaoCriaColuna += " PRIMARY KEY";
                        break;

                    // The row's own statement runs as written, without the column check.
                    case "InstrucaoSQL":
                        instrucaoCriaColuna = instrucaoSQL;
                        break;
                }

                // Any other acao value leaves the statement empty, so that row is skipped.
                if (instrucaoCriaColuna != string.Empty)
                {
                    // A failing statement is caught before the increment, so it adds nothing to
                    // the count and later rows still run.
                    try
                    {
                        // This connection takes the second argument whatever Perfil holds.
                        bd = new AcessoDados(Banco, BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(Banco.Split('\\')[Banco.Split('\\').Length - 1]));
                        bd.ExecutarSQL(instrucaoCriaColuna);
                        quantidadeNovasColunas++;
                    }
                    catch
                    {
                    }
                }
            }
            return quantidadeNovasColunas;
        }

        public void ImportarPlanilhaExcel(string planilha, string nomePlanilha)
        {
            DataTable dt = new DataTable();
            try
            {
                // Jet reads the workbook as a data source. HDR=YES makes the first row the column
                // names, so the sheet must have NomeTabela and StringXml headers.
                string ConnStr = "Provider=Microsoft.Jet.OLEDB.4.0; " + "Data Source=" + planilha + ";" +
                                 "Extended Properties='Excel 8.0;HDR=YES;'";

                // Sheets are addressed as [name$], so nomePlanilha is the sheet name without the
                // dollar sign.
                OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM [" + nomePlanilha + "$]", ConnStr);
                using (da)
                {
                    da.Fill(dt);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    NomeTabela = dt.Rows[i]["NomeTabela"].ToString();

                    // Pesquisar loads the stored XML, so the sheet's XML is taken after it.
                    Pesquisar();
                    StringXML = dt.Rows[i]["StringXml"].ToString();
                    // Updates by name when the row exists and inserts otherwise; either way the
                    // properties now hold the sheet's values.
                    if (ObteveRetorno)
                        AlterarByNomeTabela();
                    else
                        Inserir();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion CRUD

        public DataTable NomeTabelas()
        {
            if (BLLControleUsuarioAplicacao.BusPermissoes.Perfil != string.Empty)
                bd = new AcessoDados(Banco, BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(Banco.Split('\\')[Banco.Split('\\').Length - 1]));
            else
                bd = new AcessoDados(Banco);

            
            DataTable dtTabelaBanco = bd.TabelasBanco();
            return dtTabelaBanco;
        }

        public DataTable NomeColunas(String tabela)
        {
            if (BLLControleUsuarioAplicacao.BusPermissoes.Perfil != string.Empty)
                bd = new AcessoDados(Banco, BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(Banco.Split('\\')[Banco.Split('\\').Length - 1]));
            else
                bd = new AcessoDados(Banco);

            String sql;
            sql = "select * from " + tabela;
            // Returns the rows of the table, and callers can read its column names from the
            // Columns of the result.
            DataSet ds = bd.RetornaDataSet(sql);
            return ds.Tables[0];
        }

        public DataTable NomeColunasTabela(String tabela)
        {
            if (BLLControleUsuarioAplicacao.BusPermissoes.Perfil != string.Empty)
                bd = new AcessoDados(Banco, BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(Banco.Split('\\')[Banco.Split('\\').Length - 1]));
            else
                bd = new AcessoDados(Banco);

            // Schema rows for the table; VerificarColunaTabela reads their COLUMN_NAME field.
            DataTable dtColunas = bd.ColunasTabelaBanco(tabela);
            return dtColunas;
        }

        public Boolean VerificarTabela(string tabela)
        {
            Boolean existe = true;
            String sql;

            if (BLLControleUsuarioAplicacao.BusPermissoes.Perfil != string.Empty)
                bd = new AcessoDados(Banco, BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(Banco.Split('\\')[Banco.Split('\\').Length - 1]));
            else
                bd = new AcessoDados(Banco);

            // Existence test by query: any failure, not only a missing table, makes the method
            // return false.
            sql = "select * from " + tabela;
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch
            {
                existe = false;
            }

            return existe;
        }

        public void CriarTabelaConfiguracao()
        {
            string sql = "";

            if (BLLControleUsuarioAplicacao.BusPermissoes.Perfil != string.Empty)
                bd = new AcessoDados(Banco, BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(Banco.Split('\\')[Banco.Split('\\').Length - 1]));
            else
                bd = new AcessoDados(Banco);

            try
            {
                // NomeTabela is the primary key, so two rows cannot share a name in a table made
                // here. idTabela is an autonumber filled by the database.
                sql = "CREATE TABLE ConfiguracoesTabelas ([idTabela] COUNTER, [NomeTabela] TEXT(100) PRIMARY KEY, "
                     + "[StringXML] Memo);";

                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Starts the XML kept in StringXML. Callers append MontarColunaXML pieces and then
        /// MontarRodapeXML to close the tabela element. SecurityElement.Escape turns characters
        /// such as &lt; and &amp; into entities, so the name cannot break the attribute.
        /// </summary>
        public StringBuilder MontarCabecalhoXML(string tabela)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>");
            builder.Append("<tabela nome=\"" + SecurityElement.Escape(tabela) + "\">");

            return builder;
        }

        /// <summary>
        /// Each argument becomes the text of one child element of a coluna element, in the order
        /// shown, with the same escaping as the header.
        /// </summary>
        public StringBuilder MontarColunaXML(string coluna, string nomeAmigavelPT, string nomeAmigavelEN, string nomeAmigavelES, string grupoPT, string grupoEN, string grupoES, string descricaoPT, string descricaoEN, string descricaoES, string manutencao, string tipoDado, string mascara, string obrigatorio, string ordem, string tamanho)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("<coluna nome=\"" + SecurityElement.Escape(coluna) + "\">");
            builder.Append("<nomeAmigavel-pt>" + SecurityElement.Escape(nomeAmigavelPT) + "</nomeAmigavel-pt>");
            builder.Append("<nomeAmigavel-en>" + SecurityElement.Escape(nomeAmigavelEN) + "</nomeAmigavel-en>");
            builder.Append("<nomeAmigavel-es>" + SecurityElement.Escape(nomeAmigavelES) + "</nomeAmigavel-es>");
            builder.Append("<grupo-pt>" + SecurityElement.Escape(grupoPT) + "</grupo-pt>");
            builder.Append("<grupo-en>" + SecurityElement.Escape(grupoEN) + "</grupo-en>");
            builder.Append("<grupo-es>" + SecurityElement.Escape(grupoES) + "</grupo-es>");
            builder.Append("<descricao-pt>" + SecurityElement.Escape(descricaoPT) + "</descricao-pt>");
            builder.Append("<descricao-en>" + SecurityElement.Escape(descricaoEN) + "</descricao-en>");
            builder.Append("<descricao-es>" + SecurityElement.Escape(descricaoES) + "</descricao-es>");
            builder.Append("<manutencao>" + SecurityElement.Escape(manutencao) + "</manutencao>");
            builder.Append("<tipoDado>" + SecurityElement.Escape(tipoDado) + "</tipoDado>");
            builder.Append("<mascara>" + SecurityElement.Escape(mascara) + "</mascara>");
            builder.Append("<obrigatorio>" + SecurityElement.Escape(obrigatorio) + "</obrigatorio>");
            builder.Append("<ordem>" + SecurityElement.Escape(ordem) + "</ordem>");
            builder.Append("<tamanho>" + SecurityElement.Escape(tamanho) + "</tamanho>");
            builder.Append("</coluna>");

            return builder;
        }

        public StringBuilder MontarRodapeXML()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("</tabela>");
            return builder;
        }

        #region "Validações"
        /// <summary>
        /// Returns true when data is missing: NomeTabela is blank after trimming, or StringXML is
        /// exactly empty. An XML made only of spaces passes.
        /// </summary>
        private bool ValidaCampos()
        {
            if (NomeTabela.Trim() == string.Empty
                || StringXML == string.Empty)
                return true;
            else
                return false;
        }

        private bool VerificarColunaTabela(string tabela, string coluna)
        {
            bool achou = false;
            DataTable dtColunas = NomeColunasTabela(tabela);
            for (int i = 0; i < dtColunas.Rows.Count; i++)
            {
                // String equality here is case-sensitive, so "email" does not match "Email".
                if (dtColunas.Rows[i]["COLUMN_NAME"].ToString() == coluna)
                {
                    achou = true;
                    break;
                }
            }
            return achou;
        }

        private static string Escapar(string valor)
        {
            // Doubles single quotes so values fit inside the quoted SQL literals; "copo d'água"
            // becomes "copo d''água". A null result concatenates as empty text.
            return valor == null ? null : valor.Replace("'", "''");
        }
        #endregion
    }
}
