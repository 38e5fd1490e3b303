// Stand-in for the Jet OLE DB provider (System.Data.OleDb), which Mono does not implement.
// Only the members the project calls. Each class hands on to Mono.Data.Sqlite: a .mdb file here
// is a SQLite database file. The Jet password and OLE DB Services are ignored; JetSql (below)
// adapts, in one place, the Jet SQL the project writes and SQLite lacks. The Excel provider reads
// workbooks through the ExcelDataReader package.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Binary = 128
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
        public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbConnection : IDisposable
    {
        internal SqliteConnection Inner;

        static OleDbConnection()
        {
            JetSql.RegistrarFuncoes();
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        /// <summary>The Data Source of the connection string, with '\' turned into '/'.</summary>
        internal string Arquivo
        {
            get
            {
                var csb = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
                object fonte;
                if (!csb.TryGetValue("Data Source", out fonte) || Convert.ToString(fonte).Trim() == "")
                    throw new InvalidOperationException("The ConnectionString property has not been initialized.");
                return Convert.ToString(fonte).Replace('\\', '/');
            }
        }

        public void Open()
        {
            if (Inner != null)
                throw new InvalidOperationException("The connection is already open.");
            var conn = new SqliteConnection("Data Source=" + Arquivo + ";FailIfMissing=True;Default Timeout=10");
            conn.Open();
            Inner = conn;
        }

        public void Close()
        {
            if (Inner != null)
            {
                Inner.Dispose();
                Inner = null;
            }
        }

        /// <summary>As OLE DB does, a disposed connection forgets its connection string.</summary>
        public void Dispose()
        {
            Close();
            ConnectionString = "";
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand("", this);
        }

        /// <summary>The OLE DB type number of a declared column type (11 is a Yes/No column).</summary>
        private static int TipoOleDb(string tipo)
        {
            if (tipo.StartsWith("BIT")) return 11;
            if (tipo.StartsWith("INT")) return 3;
            if (tipo.StartsWith("DATE")) return 7;
            if (tipo.StartsWith("DOUBLE")) return 5;
            if (tipo.StartsWith("CURRENCY")) return 6;
            if (tipo.StartsWith("BLOB")) return 128;
            return 130;
        }

        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // Only restrictions[2], the table name, is read, and for Tables also restrictions[3],
            // the type. OLE DB's Columns schema also filters by column name in restrictions[3],
            // which is ignored here. Both results carry only the columns added below, far fewer
            // than OLE DB returns.
            string nome = restrictions != null && restrictions.Length > 2 ? restrictions[2] as string : null;
            var tabelas = new OleDbCommand("select name, upper(type) from sqlite_master where type in ('table','view') and name not like 'sqlite_%' order by name", this).ExecuteReader();
            var lista = new List<string[]>();
            while (tabelas.Read())
                if (nome == null || string.Equals(nome, (string)tabelas[0], StringComparison.OrdinalIgnoreCase))
                    lista.Add(new[] { (string)tabelas[0], (string)tabelas[1] });
            tabelas.Close();

            var retorno = new DataTable(schema == OleDbSchemaGuid.Tables ? "Tables" : "Columns");
            retorno.Columns.Add("TABLE_NAME");
            if (schema == OleDbSchemaGuid.Tables)
            {
                string tipo = restrictions != null && restrictions.Length > 3 ? restrictions[3] as string : null;
                retorno.Columns.Add("TABLE_TYPE");
                foreach (string[] t in lista)
                    if (tipo == null || tipo == t[1])
                        retorno.Rows.Add(t[0], t[1]);
                return retorno;
            }
            retorno.Columns.Add("COLUMN_NAME");
            retorno.Columns.Add("ORDINAL_POSITION", typeof(long));
            retorno.Columns.Add("DATA_TYPE", typeof(int));
            foreach (string[] t in lista)
            {
                var colunas = new SqliteCommand("select name, cid + 1, upper(type) from pragma_table_info(@t)", Inner);
                colunas.Parameters.AddWithValue("@t", t[0]);
                using (var r = colunas.ExecuteReader())
                    while (r.Read())
                        retorno.Rows.Add(t[0], r.GetString(0), r.GetInt64(1), TipoOleDb(r.GetString(2)));
            }
            return retorno;
        }
    }

    public sealed class OleDbParameter
    {
        public string ParameterName;
        public OleDbType OleDbType;
        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter Add(string nome, OleDbType tipo)
        {
            var p = new OleDbParameter { ParameterName = nome, OleDbType = tipo };
            Add(p);
            return p;
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        public OleDbCommand() : this("", null) { }

        public OleDbCommand(string sql) : this(sql, null) { }

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            CommandText = sql;
            Connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        /// <summary>The command as SQLite runs it, on the open connection.</summary>
        internal SqliteCommand Sqlite()
        {
            if (Connection == null || Connection.Inner == null)
                throw new InvalidOperationException("The command requires an open and available Connection.");
            var cmd = new SqliteCommand(JetSql.Traduzir(CommandText, Connection.Inner), Connection.Inner);
            foreach (OleDbParameter p in Parameters)
                cmd.Parameters.Add(new SqliteParameter(p.ParameterName, JetSql.Valor(p.Value ?? DBNull.Value)));
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Sqlite())
                return cmd.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Sqlite().ExecuteReader());
        }

        /// <summary>
        /// Empty here, unlike OleDbCommand, whose Dispose releases the command's resources.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Rows of a query. As Jet does, a column name that appears twice in the result is given as
    /// Table.Column.
    /// </summary>
    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader inner;
        private readonly string[] nomes;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            inner = reader;
            nomes = new string[reader.FieldCount];
            DataTable esquema = null;
            for (int i = 0; i < nomes.Length; i++)
            {
                nomes[i] = reader.GetName(i);
                int repetidos = 0;
                for (int j = 0; j < nomes.Length; j++)
                    if (string.Equals(reader.GetName(j), nomes[i], StringComparison.OrdinalIgnoreCase))
                        repetidos++;
                if (repetidos > 1)
                {
                    esquema = esquema ?? reader.GetSchemaTable();
                    nomes[i] = esquema.Rows[i]["BaseTableName"] + "." + nomes[i];
                }
            }
        }

        public bool HasRows { get { return inner.HasRows; } }
        public int FieldCount { get { return nomes.Length; } }
        public bool Read() { return inner.Read(); }
        public string GetName(int i) { return nomes[i]; }
        public Type GetFieldType(int i) { return inner.GetFieldType(i); }
        public object this[int i] { get { return Valor(i); } }

        public object this[string nome]
        {
            get
            {
                for (int i = 0; i < nomes.Length; i++)
                    if (string.Equals(nomes[i], nome, StringComparison.OrdinalIgnoreCase))
                        return Valor(i);
                throw new IndexOutOfRangeException(nome);
            }
        }

        /// <summary>A Yes/No column is never Null in Jet.</summary>
        private object Valor(int i)
        {
            if (inner.GetFieldType(i) == typeof(bool) && inner.IsDBNull(i))
                return false;
            return inner.GetValue(i);
        }

        public void Close() { inner.Close(); }
        public void Dispose() { inner.Dispose(); }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        internal bool TemCommandBuilder;

        public OleDbDataAdapter() { }

        public OleDbDataAdapter(string sql, string connectionString)
        {
            SelectCommand = new OleDbCommand(sql, new OleDbConnection(connectionString));
        }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet ds)
        {
            return Fill(ds, "Table");
        }

        public int Fill(DataSet ds, string tabela)
        {
            if (!ds.Tables.Contains(tabela))
                ds.Tables.Add(tabela);
            return Fill(ds.Tables[tabela]);
        }

        /// <summary>Like OLE DB, opens the connection when closed and leaves it as it found it.</summary>
        public int Fill(DataTable dt)
        {
            if (SelectCommand.Connection.ConnectionString.IndexOf("Excel", StringComparison.OrdinalIgnoreCase) > -1)
                return PreencherDaPlanilha(dt);
            bool abrir = SelectCommand.Connection.Inner == null;
            if (abrir)
                SelectCommand.Connection.Open();
            int linhas = 0;
            try
            {
                using (OleDbDataReader r = SelectCommand.ExecuteReader())
                {
                    for (int i = 0; i < r.FieldCount; i++)
                        if (!dt.Columns.Contains(r.GetName(i)))
                            dt.Columns.Add(r.GetName(i), r.GetFieldType(i));
                    while (r.Read())
                    {
                        DataRow linha = dt.NewRow();
                        for (int i = 0; i < r.FieldCount; i++)
                            linha[r.GetName(i)] = r[i];
                        dt.Rows.Add(linha);
                        linhas++;
                    }
                }
                dt.AcceptChanges();
            }
            finally
            {
                if (abrir)
                    SelectCommand.Connection.Close();
            }
            return linhas;
        }

        /// <summary>
        /// The Excel provider: "SELECT * FROM [Folha$]" reads that sheet of the workbook through
        /// ExcelDataReader, its first row naming the columns (HDR=YES).
        /// </summary>
        private int PreencherDaPlanilha(DataTable dt)
        {
            string folha = Regex.Match(SelectCommand.CommandText, @"\[(.*)\$\]").Groups[1].Value;
            using (var arquivo = System.IO.File.OpenRead(SelectCommand.Connection.Arquivo))
            using (var planilha = ExcelDataReader.ExcelReaderFactory.CreateReader(arquivo))
            {
                while (!string.Equals(planilha.Name, folha, StringComparison.OrdinalIgnoreCase))
                    if (!planilha.NextResult())
                        throw new InvalidOperationException("'" + folha + "$' is not a valid name.");
                // The first row is always read as the header, even when the connection string says
                // HDR=NO. In the Excel provider, HDR=NO keeps that row as data under the names F1,
                // F2 and so on.
                planilha.Read();
                for (int i = 0; i < planilha.FieldCount; i++)
                    dt.Columns.Add(Convert.ToString(planilha.GetValue(i)));
                while (planilha.Read())
                {
                    DataRow linha = dt.NewRow();
                    for (int i = 0; i < planilha.FieldCount; i++)
                        linha[i] = planilha.GetValue(i) ?? DBNull.Value;
                    dt.Rows.Add(linha);
                }
            }
            dt.AcceptChanges();
            return dt.Rows.Count;
        }

        /// <summary>Saves the table's changes with the commands an OleDbCommandBuilder made.</summary>
        public int Update(DataSet ds, string tabela)
        {
            if (!TemCommandBuilder)
                throw new InvalidOperationException("Update requires a valid InsertCommand when passed DataRow collection with new rows.");
            bool abrir = SelectCommand.Connection.Inner == null;
            if (abrir)
                SelectCommand.Connection.Open();
            try
            {
                using (var da = new SqliteDataAdapter(SelectCommand.Sqlite()))
                using (new SqliteCommandBuilder(da))
                {
                    da.RowUpdating += (o, e) =>
                    {
                        foreach (SqliteParameter p in e.Command.Parameters)
                            p.Value = JetSql.Valor(p.Value);
                    };
                    return da.Update(ds, tabela);
                }
            }
            finally
            {
                if (abrir)
                    SelectCommand.Connection.Close();
            }
        }

        public void Dispose()
        {
        }
    }

    public sealed class OleDbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            adapter.TemCommandBuilder = true;
        }
    }

    /// <summary>
    /// The one place where the project's Jet SQL is adapted to SQLite: the string literals are set
    /// aside, the rest is rewritten, and the literals are put back. The functions Jet has and
    /// SQLite lacks are registered as SQLite functions.
    /// </summary>
    internal static class JetSql
    {
        private static readonly Regex Literal = new Regex("'(?:[^']|'')*'|\"(?:[^\"]|\"\")*\"");
        private static readonly Regex Marca = new Regex("\u0001(\\d+)\u0001");
        private const string FuncoesTexto = @"\b(?:ucase|cstr|format|trim|mid|left|right)";

        public static void RegistrarFuncoes()
        {
            SqliteFunction.RegisterFunction(typeof(UCase));
            SqliteFunction.RegisterFunction(typeof(CStr));
            SqliteFunction.RegisterFunction(typeof(Format));
            SqliteFunction.RegisterFunction(typeof(Now));
            SqliteFunction.RegisterFunction(typeof(IsNull));
        }

        /// <summary>A value as Jet stores it: true is -1.</summary>
        public static object Valor(object valor)
        {
            return valor is bool ? ((bool)valor ? -1 : 0) : valor;
        }

        public static string Traduzir(string sql, SqliteConnection conexao)
        {
            var literais = new List<string>();
            string s = Literal.Replace(sql, m =>
            {
                string v = m.Value;
                if (v[0] == '"')
                    v = "'" + v.Substring(1, v.Length - 2).Replace("\"\"", "\"").Replace("'", "''") + "'";
                // A date written as DateTime.ToString() does is a date to Jet: kept sortable.
                DateTime data;
                // Only the culture's full "G" form, with date and time together, is recognised,
                // and in any literal whatever column it goes to. A date-only string or a Jet #...#
                // date literal passes through unchanged.
                if (DateTime.TryParseExact(v.Substring(1, v.Length - 2), "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out data))
                    v = "'" + data.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                literais.Add(v);
                return "\u0001" + (literais.Count - 1) + "\u0001";
            });

            // Jet's LIKE wildcards * and ? are not turned into SQLite's % and _.
            s = Regex.Replace(s, @"\bdelete\s+\*\s+from\b", "delete from", RegexOptions.IgnoreCase);
            Match top = Regex.Match(s, @"^\s*select\s+(distinct\s+)?top\s+(\d+)\s", RegexOptions.IgnoreCase);
            if (top.Success)
                s = "select " + top.Groups[1].Value + s.Substring(top.Length).TrimEnd().TrimEnd(';') + " limit " + top.Groups[2].Value;
            // Jet's one-argument IsNull; in SQLite isnull is an operator.
            s = Regex.Replace(s, @"\bisnull\s*\(", "jet_isnull(", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\btrue\b", "-1", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bfalse\b", "0", RegexOptions.IgnoreCase);
            // Jet joins any two text values with '+'. Here it becomes '||' only beside a literal
            // or one of the text functions in FuncoesTexto, so '+' between two text columns is
            // numeric addition in SQLite.
            for (int i = s.Length - 1; i >= 0; i--)
                if (s[i] == '+' && JuntaTexto(s, i))
                    s = s.Substring(0, i) + "||" + s.Substring(i + 1);
            if (Regex.IsMatch(s, @"^\s*(create|alter)\s+table\b", RegexOptions.IgnoreCase))
                s = TraduzirTipos(s);

            for (int n = 0; n < literais.Count; n++)
                literais[n] = PeloTipoDaColuna(s, n, literais[n], conexao);
            return Marca.Replace(s, m => literais[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>
        /// As Jet does, a quoted 'True' or 'False' given to a Yes/No column, and a number written with
        /// the current culture's decimal comma given to a numeric column, become that column's value.
        /// The column is the one compared with the literal, or its place in an insert's column list,
        /// looked up first in the statement's own table.
        /// </summary>
        private static string PeloTipoDaColuna(string s, int n, string literal, SqliteConnection conexao)
        {
            string texto = literal.Substring(1, literal.Length - 2);
            string virgula = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            bool simNao = Regex.IsMatch(texto, "^(true|false)$", RegexOptions.IgnoreCase);
            bool numero = virgula != "." && Regex.IsMatch(texto, @"^-?\d+" + Regex.Escape(virgula) + @"\d+$");
            if (!simNao && !numero)
                return literal;
            string marca = "\u0001" + n + "\u0001", coluna = null;
            Match comparada = Regex.Match(s, @"([\w.\[\]]+)\s*(?:=|<>|<=|>=|<|>)\s*" + marca);
            Match insercao = Regex.Match(s, @"^\s*insert\s+into\s+[^(]+\(([^)]*)\)\s*values\s*\((.*)\)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (comparada.Success)
                coluna = comparada.Groups[1].Value;
            else if (insercao.Success)
            {
                int i = Array.FindIndex(insercao.Groups[2].Value.Split(','), v => v.Trim() == marca);
                string[] colunas = insercao.Groups[1].Value.Split(',');
                coluna = i >= 0 && i < colunas.Length ? colunas[i] : null;
            }
            if (coluna == null)
                return literal;
            string declarado;
            using (var tipo = new SqliteCommand("select upper(p.type) from sqlite_master m join pragma_table_info(m.name) p where m.type = 'table' and p.name = @c collate nocase order by m.name = @t collate nocase desc", conexao))
            {
                tipo.Parameters.AddWithValue("@c", coluna.Substring(coluna.LastIndexOf('.') + 1).Trim().Trim('[', ']'));
                tipo.Parameters.AddWithValue("@t", Regex.Match(s, @"^\s*(?:insert\s+into|update|delete\s+from|select\b.*?\bfrom)\s+\[?(\w+)", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups[1].Value);
                declarado = Convert.ToString(tipo.ExecuteScalar());
            }
            if (simNao && declarado.StartsWith("BIT"))
                return texto.Equals("true", StringComparison.OrdinalIgnoreCase) ? "-1" : "0";
            if (numero && Regex.IsMatch(declarado, "^(BIT|INT|DOUBLE|CURRENCY)"))
                return texto.Replace(virgula, ".");
            return literal;
        }

        /// <summary>'+' joins strings when a literal or a string function stands beside it.</summary>
        private static bool JuntaTexto(string s, int mais)
        {
            int j = mais - 1;
            while (j >= 0 && s[j] == ' ') j--;
            if (j >= 0 && s[j] == ')')
            {
                for (int nivel = 0; j >= 0; j--)
                    if (s[j] == ')') nivel++;
                    else if (s[j] == '(' && --nivel == 0) break;
                if (Regex.IsMatch(s.Substring(0, Math.Max(j, 0)), FuncoesTexto + @"\s*$", RegexOptions.IgnoreCase))
                    return true;
            }
            else if (j >= 0 && s[j] == '\u0001')
                return true;
            return Regex.IsMatch(s.Substring(mais + 1), @"^\s*(\u0001|" + FuncoesTexto + @"\s*\()", RegexOptions.IgnoreCase);
        }

        /// <summary>Jet column types: COUNTER is an autonumber, text ignores case, OLEObject is a blob.</summary>
        private static string TraduzirTipos(string s)
        {
            const RegexOptions i = RegexOptions.IgnoreCase;
            s = Regex.Replace(s, @"\bCOUNTER\s+PRIMARY\s+KEY\b", "COUNTER", i);
            bool alter = Regex.IsMatch(s, @"^\s*alter\b", i);
            if (Regex.IsMatch(s, @"\bCOUNTER\b", i))
            {
                s = Regex.Replace(s, @"\bPRIMARY\s+KEY\b", alter ? "" : "UNIQUE", i);
                s = Regex.Replace(s, @"\bCOUNTER\b", alter ? "INTEGER" : "INTEGER PRIMARY KEY AUTOINCREMENT", i);
            }
            // SQLite's NOCASE folds only the ASCII letters. Accented letters that differ only in
            // case therefore still compare unequal, unlike in Jet's text comparison.
            s = Regex.Replace(s, @"\b(TEXT|MEMO|VARCHAR|CHAR)\b(\s*\(\s*\d+\s*\))?", "$0 COLLATE NOCASE", i);
            return Regex.Replace(s, @"\b(OLEObject|LONGBINARY)\b", "BLOB", i);
        }

        [SqliteFunction(Name = "ucase", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class UCase : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return args[0] is DBNull ? args[0] : Convert.ToString(args[0]).ToUpper();
            }
        }

        [SqliteFunction(Name = "cstr", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class CStr : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                // A Null argument gives an empty string here, while CStr(Null) is an error in Jet.
                return Convert.ToString(args[0], CultureInfo.CurrentCulture);
            }
        }

        [SqliteFunction(Name = "format", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class Format : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] is DBNull)
                    return "";
                double numero;
                string formato = Convert.ToString(args[1]);
                if (double.TryParse(Convert.ToString(args[0], CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out numero))
                    return numero.ToString(formato);
                // Every mm becomes a month, but in Jet mm right after h or hh means minutes, so
                // "hh:mm" shows the month here. Named formats such as "Short Date" are also not
                // recognised.
                return Convert.ToDateTime(args[0]).ToString(formato.Replace("mm", "MM").Replace("nn", "mm"));
            }
        }

        [SqliteFunction(Name = "now", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class Now : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                // Jet's Now gives a date/time value; here it is text in the same sortable form
                // that date literals are rewritten to, so the two compare as strings.
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>Jet's one-argument IsNull, true as -1.</summary>
        [SqliteFunction(Name = "jet_isnull", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class IsNull : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return args[0] is DBNull || args[0] == null ? -1 : 0;
            }
        }
    }
}
