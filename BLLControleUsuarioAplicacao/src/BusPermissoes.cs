/*
 * Holds the logged-in user's and machine's session state in static properties, and looks up
 * connection details for Jet databases listed in comum.mdb. The static constructor fills in the
 * machine IP, machine name and login time the first time the class is used; callers set the other
 * values. Every lookup method opens comum.mdb inside DiretorioDados, so that property must be set
 * first, and each stores its connection in the shared bd field. Stored database passwords are
 * turned back into text by DecriptTexto, and RetornaSenhaBanco depends on RetornaBancosSenhas
 * having filled BancosSenhas.
 */
using System.Net;
using System;
using System.Data.OleDb;
using Microsoft.VisualBasic;
using CamadaAcessoDados;
namespace BLLControleUsuarioAplicacao
{
    public static class BusPermissoes
    {
        /// <summary>
        /// Key for EncriptTexto and DecriptTexto; each character of a message is shifted by the
        /// code of one character of this string.
        /// </summary>
        private const string strPwd = "CHAVE_CRIPTOGRAFIA";
        private const int MaxSenha = 5;
        private static int idUsuario;
        private static int idAplicacao;
        private static string usuarioCodigo = "";
        private static string usuarioLogin = "";
        private static string usuarioSenha = "";
        private static string usuarioPrefixo = "";
        private static string nomeMaquina = "";
        private static string ipMaquina = "";
        private static string nomeUsuario = "";
        private static string linguagem = "";
        private static string diretorioAplicacao = "";
        private static string diretorioTrabalho = "";
        private static string diretorioDados = "";
        private static string diretorioDWG = "";
        private static string perfil = "";
        private static string perfilPrefixo = "";
        private static string[] bancosSenhas;
        private static DateTime dataHoraLogado;
        private static bool obteveRetorno = false;
        /// <summary>
        /// Stays LoginInvalido until a caller assigns Validado.
        /// </summary>
        private static ValidaLogin validado = ValidaLogin.LoginInvalido;
        private static string chave = "CHAVE_APLICACAO";
        /// <summary>
        /// Each lookup method replaces this with a new AcessoDados, so it holds the most recently
        /// opened connection.
        /// </summary>
        private static AcessoDados bd;

        #region Parametros
        /// <summary>
        /// Login outcome codes: 0 means success, and 1 to 3 give the reason for failure.
        /// </summary>
        public enum ValidaLogin
        {
            LoginSucesso = 0,
            LoginInvalido = 1,
            UsuarioInvalido = 2,
            SenhaInvalida = 3
        }

        /// <summary>
        /// Runs once, before the class is first used. AddressList[0] is whichever address DNS
        /// resolution lists first for this host, so it may be IPv4 or IPv6.
        /// </summary>
        static BusPermissoes()
        {
            IpMaquina = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
            NomeMaquina = System.Environment.MachineName.ToString();
            DataHoraLogado = DateTime.Now;
        }
        public static DateTime DataHoraLogado
        {
            get { return dataHoraLogado; }
            set { dataHoraLogado = value; }
        }
        public static string NomeUsuario
        {
            get { return nomeUsuario; }
            set { nomeUsuario = value; }
        }
        public static int IdUsuario
        {
            get { return idUsuario; }
            set { idUsuario = value; }
        }
        public static int IdAplicacao
        {
            get { return idAplicacao; }
            set { idAplicacao = value; }
        }
        public static string UsuarioCodigo
        {
            get { return usuarioCodigo; }
            set { usuarioCodigo = value; }
        }
        public static string UsuarioLogin
        {
            get { return usuarioLogin; }
            set { usuarioLogin = value; }
        }
        public static string UsuarioPrefixo
        {
            get { return usuarioPrefixo; }
            set { usuarioPrefixo = value; }
        }
        public static string UsuarioSenha
        {
            get { return usuarioSenha; }
            set { usuarioSenha = value; }
        }
        public static string NomeMaquina
        {
            get { return nomeMaquina; }
            set { nomeMaquina = value; }
        }
        public static string IpMaquina
        {
            get { return ipMaquina; }
            set { ipMaquina = value; }
        }
        public static string Linguagem
        {
            get { return linguagem; }
            set { linguagem = value; }
        }
        public static string DiretorioAplicacao
        {
            get { return diretorioAplicacao; }
            set { diretorioAplicacao = value; }
        }
        public static string DiretorioTrabalho
        {
            get { return diretorioTrabalho; }
            set { diretorioTrabalho = value; }
        }
        public static string DiretorioDados
        {
            get { return diretorioDados; }
            set { diretorioDados = value; }
        }
        public static string DiretorioDWG
        {
            get { return diretorioDWG; }
            set { diretorioDWG = value; }
        }
        public static string Perfil
        {
            get { return perfil; }
            set { perfil = value; }
        }
        public static string PerfilPrefixo
        {
            get { return perfilPrefixo; }
            set { perfilPrefixo = value; }
        }

        public static string Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public static string[] BancosSenhas
        {
            get { return BusPermissoes.bancosSenhas; }
            set { BusPermissoes.bancosSenhas = value; }
        }

        public static ValidaLogin Validado
        {
            get { return validado; }
            set { validado = value; }
        }

        /// <summary>
        /// Has no setter, so callers can only read it; the field starts false and nothing in this
        /// class assigns it.
        /// </summary>
        public static bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }

        #endregion

        #region Bancos
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, so d'agua
        /// becomes d''agua. A null value yields an empty string, which then matches an empty group
        /// name.
        /// </summary>
        private static string EscapaSql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Maps a search group name to a complete Jet 4.0 connection string for that group's
        /// database, or returns an empty string when the group has no row.
        /// </summary>
        public static string RetornaBanco(string tipo)
        {            
            string banco = "";

            // Tries the main comum.mdb password first and retries with the alternate one if
            // opening fails; if the retry also fails, that exception reaches the caller.
            try
            {
                bd = new AcessoDados(DiretorioDados + @"\comum.mdb", "SENHA_BANCO_COMUM");
                bd.AbreConexao();
            }
            catch
            {
                bd = new AcessoDados(DiretorioDados + @"\comum.mdb", "SENHA_BANCO_COMUM_ALTERNATIVA");
                bd.AbreConexao();
            }
            // Joins the base table to the search groups, then left-joins TBLSENHA on the database
            // file name compared in upper case. A database without a password entry therefore
            // still returns a row, with an empty password column.
            string sql = "SELECT tblBase.bancoUsar, TBLSENHA.Senha from (tblBase INNER JOIN tblGrupoBusca ON tblGrupoBusca.Base = tblBase.Base) LEFT OUTER JOIN TBLSENHA ON UCASE(TBLSENHA.Banco) = UCASE(tblBase.bancoUsar + '.mdb') WHERE  tblGrupoBusca.GrupoBusca = '" + EscapaSql(tipo) + "'";

            OleDbDataReader reader;
            try
            {
                reader = bd.ExecutarDataReader(sql);
                // Only the first matching row is read; any further rows for the same group are
                // ignored.
                if (reader.HasRows)
                {
                    reader.Read();
                    // The name is appended to DiretorioDados with no separator added, so a folder
                    // C:\dados\ and bancoUsar vendas give Data Source=C:\dados\vendas.mdb.
                    if(reader["senha"]!= null)
                        banco = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + BusPermissoes.DiretorioDados +
                                reader["bancoUsar"].ToString() + ".mdb;Jet OLEDB:Database Password=" + BusPermissoes.DecriptTexto(reader["senha"].ToString());
                    else
                        banco = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + BusPermissoes.DiretorioDados +
                                reader["bancoUsar"].ToString() + ".mdb;";                    
                }
                bd.FechaConexao();
            }
            catch (Exception ex)
            {
                // The new exception carries the full text of the original, stack trace included,
                // as its message. The connection stays open on this path.
                throw new Exception(ex.ToString());
            }
            reader.Close();
            reader.Dispose();
            return banco;
        }

        /// <summary>
        /// Runs the same lookup as RetornaBanco for each group name. It reopens comum.mdb on every
        /// pass and puts the result at the same index as the input.
        /// </summary>
        public static string[] RetornaBancos(string[] tipo)
        {
            // The result has ten slots. Slots for groups with no row, and slots past the inputs,
            // stay null.
            string[] banco = new string[10];
            int cont = 0;
            foreach (string strTipo in tipo)
            {
                try
                {
                    bd = new AcessoDados(DiretorioDados + @"\comum.mdb", "SENHA_BANCO_COMUM");
                    bd.AbreConexao();
                }
                catch
                {
                    bd = new AcessoDados(DiretorioDados + @"\comum.mdb", "SENHA_BANCO_COMUM_ALTERNATIVA");
                    bd.AbreConexao();
                }
                string sql = "SELECT tblBase.bancoUsar, TBLSENHA.Senha from (tblBase INNER JOIN tblGrupoBusca ON tblGrupoBusca.Base = tblBase.Base) LEFT OUTER JOIN TBLSENHA ON UCASE(TBLSENHA.Banco) = UCASE(tblBase.bancoUsar + '.mdb') WHERE  tblGrupoBusca.GrupoBusca = '" + EscapaSql(strTipo) + "'";

                OleDbDataReader reader;
                try
                {
                    reader = bd.ExecutarDataReader(sql);
                    if (reader.HasRows)
                    {
                        reader.Read();
                        if (reader["senha"] != null)
                            banco[cont] = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + BusPermissoes.DiretorioDados +
                                reader["bancoUsar"].ToString() + ".mdb;Jet OLEDB:Database Password=" + BusPermissoes.DecriptTexto(reader["senha"].ToString());
                        else
                            banco[cont] = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + BusPermissoes.DiretorioDados +
                                reader["bancoUsar"].ToString() + ".mdb;";
                    }
                    bd.FechaConexao();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.ToString());
                }
                reader.Close();
                reader.Dispose();   
                // Advances even when a group had no row, so output positions always line up with
                // input positions.
                cont++;
            }
            return banco;
        }

        /// <summary>
        /// Same lookup as RetornaBanco, but it returns only the database file name, so bancoUsar
        /// vendas yields vendas.mdb, with no folder and no password.
        /// </summary>
        public static string BancoUsar(string tipo)
        {
            string banco = "";

            try
            {
                bd = new AcessoDados(DiretorioDados + @"\comum.mdb", "SENHA_BANCO_COMUM");
                bd.AbreConexao();
            }
            catch
            {
                bd = new AcessoDados(DiretorioDados + @"\comum.mdb", "SENHA_BANCO_COMUM_ALTERNATIVA");
                bd.AbreConexao();
            }
            string sql = "SELECT tblBase.bancoUsar, TBLSENHA.Senha from (tblBase INNER JOIN tblGrupoBusca ON tblGrupoBusca.Base = tblBase.Base) LEFT OUTER JOIN TBLSENHA ON UCASE(TBLSENHA.Banco) = UCASE(tblBase.bancoUsar + '.mdb') WHERE  tblGrupoBusca.GrupoBusca = '" + EscapaSql(tipo) + "'";

            OleDbDataReader reader;
            try
            {
                reader = bd.ExecutarDataReader(sql);
                if (reader.HasRows)
                {
                    reader.Read();
                    banco = reader["bancoUsar"].ToString()+".mdb";                    
                }
                bd.FechaConexao();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            reader.Close();
            reader.Dispose();
            return banco;
        }

        /// <summary>
        /// Loads every database name and its stored password into BancosSenhas as "name|password"
        /// entries. The passwords stay in stored form until RetornaSenhaBanco decrypts them.
        /// </summary>
        public static void RetornaBancosSenhas()
        {
            string banco = "";

            try
            {
                bd = new AcessoDados(DiretorioDados + @"\comum.mdb", "SENHA_BANCO_COMUM");
                bd.AbreConexao();
                // Seeds the list with comum.mdb itself. The stored password chosen matches
                // whichever password just opened the connection.
                banco = "comum.mdb|ÈÉ#";
            }
            catch
            {
                bd = new AcessoDados(DiretorioDados + @"\comum.mdb", "SENHA_BANCO_COMUM_ALTERNATIVA");
                bd.AbreConexao();
                banco = "comum.mdb|¹ÅÚ”°ÛÄ#";
            }
            string sql = "SELECT * from TBLSENHA";

            OleDbDataReader reader;
            try
            {
                reader = bd.ExecutarDataReader(sql);

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Each row adds "BANCO|SENHA#", so two rows a.mdb/x and b.mdb/y give
                        // "...#a.mdb|x#b.mdb|y#".
                        banco = banco + reader["BANCO"] + "|" + reader["SENHA"] + "#";                        
                    }
                }
                bd.FechaConexao();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            reader.Close();
            reader.Dispose();
            // Because the text ends with '#', splitting leaves an empty string as the last
            // element.
            BancosSenhas = banco.Split('#');
        }

        /// <summary>
        /// Finds a database's password in BancosSenhas. It needs RetornaBancosSenhas to have run
        /// first; otherwise BancosSenhas is null and the loop throws.
        /// </summary>
        public static string RetornaSenhaBanco(string banco)
        {
            string senha = ""; 
            foreach(string bncsenha in BancosSenhas)
            {
                // The search is a case-insensitive substring match against the whole
                // "name|password" entry, and the first hit wins. For example, searching for comum
                // finds the comum.mdb entry. No match leaves the result empty.
                if (bncsenha.ToLower().IndexOf(banco.ToLower())>-1)
                {
                    // The part after '|' is the stored password, which is decrypted before it is
                    // returned.
                    senha = DecriptTexto(bncsenha.Split('|')[1]);
                    break;
                }
            }            
            return senha;
        }
        #endregion

        #region criptografia
        /// <summary>
        /// Shifts each character code up by a key character code, keeping only the low 8 bits. The
        /// result can be reversed by DecriptTexto.
        /// </summary>
        private static string EncriptTexto(string sTexto)
        {
            int iAsc;
            string EncriptTexto = "";
            if (Strings.Len(strPwd) > 0)
            {
                // The Visual Basic Strings functions count positions from 1, so the loop runs from
                // 1 to the text length.
                for (int intCount = 1; intCount <= Strings.Len(sTexto); intCount++)
                {
                    iAsc = Strings.Asc(Strings.Mid(sTexto, intCount, 1));
                    // Position n uses the key character at (n mod key length)+1, so the first text
                    // character uses the second key character. For example, text code 200 plus key
                    // code 100 gives 300, and 300 & 255 is 44.
                    iAsc = (iAsc + Strings.Asc(Strings.Mid(strPwd, (intCount % Strings.Len(strPwd)) + 1, 1))) & 255;
                    EncriptTexto = EncriptTexto + Strings.Chr(iAsc);
                }
            }
            else
            {
                EncriptTexto = sTexto;
            }
            return EncriptTexto;
        }

        /// <summary>
        /// Reverses EncriptTexto by subtracting the same key character code at each position. With
        /// an empty key, the text is returned unchanged.
        /// </summary>
        private static string DecriptTexto(string sTexto)
        {
            string DecriptTexto = "";
            int jAsc;
            int iAsc;
            int KeyAsc;
            int MsgAsc;
            if (Strings.Len(strPwd) > 0)
            {
                DecriptTexto = "";
                for (int intCount = 1; intCount <= Strings.Len(sTexto); intCount++)
                {
                    MsgAsc = Strings.Asc(Strings.Mid(sTexto, intCount, 1));
                    // Must match the index formula in EncriptTexto, or each character would be
                    // shifted back by the wrong key character.
                    jAsc = (intCount % Strings.Len(strPwd)) + 1;
                    KeyAsc = Strings.Asc(Strings.Mid(strPwd, jAsc, 1));
                    // For example, stored code 150 minus key code 100 gives 50, which is the
                    // original character code.
                    iAsc = MsgAsc - KeyAsc;
                    DecriptTexto = DecriptTexto + Strings.Chr(iAsc);
                }
            }
            else
            {
                DecriptTexto = sTexto;
            }
            return DecriptTexto;
        }
        #endregion
    }
}
