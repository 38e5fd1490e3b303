using System;
using System.Data;

using CamadaAcessoDados;
using System.Data.OleDb;



namespace BLLControleUsuarioAplicacao
{    
    /// <summary>
    /// Business object for the Usuarios table and for the permission lookups of a user. Every
    /// method opens a new AcessoDados on usuarios.mdb under BusPermissoes.DiretorioDados.
    /// </summary>
    public class BusUsuarios : IDisposable, IBLLControleUsuarioAplicacao
    {
        #region Atributos

        // objeto para herdar a classe de acesso a dados
        private AcessoDados bd;

        // diretorio
        private string caminho = BusPermissoes.DiretorioDados + "usuarios.mdb";

        // seta se já foi disposed
        private bool disposed = false;

        // retorno da pesquisa
        bool obteveRetorno = false;

        // propriedades private
        private int idUsuario;
        private string usuario;
        private string login;
        /// <summary>
        /// Senha is written by Inserir and AlterarUsuarioSenha and compared by LoginUsuario.
        /// Alterar leaves the stored value unchanged.
        /// </summary>
        private string senha;
        private string prefixo;
        private string observacoes;
        /// <summary>
        /// Concatenated into SQL through bool.ToString as True or False, the same literal form as
        /// Ativo=true and permitir=False in the other queries.
        /// </summary>
        private bool ativo;

        #endregion
        
        #region Constructor e Destructor

        public BusUsuarios()
        {
        }

        ~BusUsuarios()
        {
            // The finalizer only marks the object disposed. No field here is released by Dispose.
            Dispose(false);
        }

        #endregion

        #region IDisposable Members

        // dispose public que chama dispose private passando true
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        //dispose private para excluir da memoria os objetos simples
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                }
            }
            disposed = true;
        }

        #endregion

        // retorno da pesquisa obtevedados
        public bool ObteveRetorno
        {
            // Set by Pesquisar and PesquisarPorLogin only. LoginUsuario reports through its return
            // value and leaves this unchanged.
            get { return obteveRetorno; }
        }

        #region Propriedades

        /// <summary>
        /// Must be greater than 0 for Alterar, AlterarUsuarioSenha, Excluir, Pesquisar and
        /// DadosByChave. It is filled by both searches and by a successful LoginUsuario. The
        /// permission queries use it without that check.
        /// </summary>
        public int IdUsuario
        {
            get { return idUsuario; }
            set { idUsuario = value; }
        }

        /// <summary>
        /// Usuario and Login must be non-blank after Trim for Inserir, Alterar and
        /// AlterarUsuarioSenha, and AlterarUsuarioSenha also needs Senha. A null value throws
        /// NullReferenceException inside the check rather than the "campos obrigatórios" exception.
        /// </summary>
        public string Usuario
        {
            get { return usuario; }
            set { usuario = value; }
        }

        public string Login
        {
            get { return login; }
            set { login = value; }
        }

        public string Senha
        {
            get { return senha; }
            set { senha = value; }
        }

        public string Prefixo
        {
            get { return prefixo; }
            set { prefixo = value; }
        }

        public string Observacoes
        {
            get { return observacoes; }
            set { observacoes = value; }
        }

        public bool Ativo
        {
            get { return ativo; }
            set { ativo = value; }
        }

        #endregion

        #region metodos

        /// <summary>
        /// Método para inserir no banco de dados
        /// </summary>
        public void Inserir()
        {
            // valido campos obrigatorios
            if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            string sql = "insert into Usuarios(Usuario, Login, Senha, Prefixo, Observacoes, Ativo) values('" + TrataAspas(Usuario) + "','" + TrataAspas(Login) + "','" + TrataAspas(Senha) + "','" + TrataAspas(Prefixo) + "','" + TrataAspas(Observacoes) + "'," + Ativo + ")";

            try
            {
                // executo e aguardo o retorno
                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                // The rethrown Exception carries ex.ToString() as its message, with no
                // InnerException.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Método para alterar um registro no banco de dados
        /// </summary>
        public void Alterar()
        {
            // valido campos obrigatorios
            if (IdUsuario <= 0) throw new Exception("Informe a chave do registro a ser alterado.");

            // valido campos obrigatorios
            if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            string sql = "update Usuarios set Usuario='" + TrataAspas(Usuario) + "',Login='" + TrataAspas(Login) + "',Prefixo='" + TrataAspas(Prefixo) + "',Observacoes='" + TrataAspas(Observacoes) + "',Ativo=" + Ativo + " where IdUsuario=" + IdUsuario;

            // Senha is not part of this update. AlterarUsuarioSenha runs the same update with
            // Senha added.
            try
            {
                // executo e aguardo o retorno
                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Método para alterar a senha do usuario
        /// </summary>
        public void AlterarUsuarioSenha()
        {
            // valido campos obrigatorios
            if (IdUsuario <= 0) throw new Exception("Informe a chave do registro a ser alterado.");

            // valido campos obrigatorios
            if (ValidaCamposObrigatoriosSenha()) throw new Exception("Há campos obrigatórios não preenchidos.");

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            string sql = "update Usuarios set Usuario='" + TrataAspas(Usuario) + "',Login='" + TrataAspas(Login) + "',Senha='" + TrataAspas(Senha) + "',Prefixo='" + TrataAspas(Prefixo) + "',Observacoes='" + TrataAspas(Observacoes) + "',Ativo=" + Ativo + " where IdUsuario=" + IdUsuario;

            // Rewrites every column, Senha included, from the current properties. Load the record
            // first, or unset fields are stored as ''.
            try
            {
                // executo e aguardo o retorno
                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Método para excluir um registro no banco de dados
        /// </summary>
        public void Excluir()
        {
            // valido campos obrigatorios
            if (IdUsuario <= 0) throw new Exception("Informe a chave do registro a ser excluido.");

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            string sql = "delete * from Usuarios where IdUsuario=" + IdUsuario;

            try
            {
                // executo e aguardo o retorno
                bd.ExecutarSQL(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Método para pesquisar um registro
        /// </summary>
        public void Pesquisar()
        {
            // valido campos obrigatorios      
            if (IdUsuario <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");

            string sql;
            OleDbDataReader reader;

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            sql = "select * from Usuarios where IdUsuario=" + IdUsuario;

            try
            {
                // abre conexão banco de dados
                bd.AbreConexao();

                // execulta o comando no banco retornando o OleDataReader
                reader = bd.ExecutarDataReader(sql);


                // Only the first returned row is copied. When nothing matches, only ObteveRetorno
                // changes and the properties keep their previous values.
                if (reader.HasRows)
                {
                    reader.Read();

                    // preenche retorno da pesquisa obtevedados como true
                    obteveRetorno = true;

                    // preencho os dados que o usuario pesquisou
                    IdUsuario = Convert.ToInt32(reader["idUsuario"]);
                    // DBNull text columns become "" through ToString.
                    Usuario = reader["Usuario"].ToString();
                    Login = reader["Login"].ToString();
                    Senha = reader["Senha"].ToString();
                    Prefixo = reader["Prefixo"].ToString();
                    Observacoes = reader["Observacoes"].ToString();
                    // Convert.ToBoolean and Convert.ToInt32 throw on DBNull, so a null Ativo or
                    // idUsuario column makes the search fail.
                    Ativo = Convert.ToBoolean(reader["Ativo"]);
                    
                }
                else
                {
                    // preenche retorno da pesquisa obtevedados como falso
                    obteveRetorno = false;
                }

                // fecha a conexao
                bd.FechaConexao();
            }

            // exibe uma excessão caso não ocorrer com sucesso
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            // fecha conexão recordset
            reader.Close();

            reader.Dispose();
        }
        
        /// <summary>
        /// Método para pesquisar um registro
        /// </summary>
        public void PesquisarPorLogin()
        {
            // valido campos obrigatorios
            if (Login == string.Empty) throw new Exception("Informe a chave do registro a ser pesquisado.");

            // The check above only rejects an exact empty string. A null Login passes and searches
            // Login='', and a Login of only spaces is not trimmed.
            string sql;
            OleDbDataReader reader;

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            sql = "select * from Usuarios where Login='" + TrataAspas(Login) + "'";

            try
            {
                // abre conexão banco de dados
                bd.AbreConexao();

                // execulta o comando no banco retornando o OleDataReader
                reader = bd.ExecutarDataReader(sql);


                // If several users share this Login, only the first returned row is loaded.
                if (reader.HasRows)
                {
                    reader.Read();

                    // preenche retorno da pesquisa obtevedados como true
                    obteveRetorno = true;

                    // preencho os dados que o usuario pesquisou
                    IdUsuario = Convert.ToInt32(reader["idUsuario"]);
                    Usuario = reader["Usuario"].ToString();
                    // Login is overwritten with the spelling stored in the database.
                    Login = reader["Login"].ToString();
                    Senha = reader["Senha"].ToString();
                    Prefixo = reader["Prefixo"].ToString();
                    Observacoes = reader["Observacoes"].ToString();
                    Ativo = Convert.ToBoolean(reader["Ativo"]);

                }
                else
                {
                    // preenche retorno da pesquisa obtevedados como falso
                    obteveRetorno = false;
                }

                // fecha a conexao
                bd.FechaConexao();
            }

            // exibe uma excessão caso não ocorrer com sucesso
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            // fecha conexão recordset
            reader.Close();

            reader.Dispose();
        }

        /// <summary>
        /// Método para consultar os registros no banco de dados
        /// </summary>
        public DataSet Dados()
        {
            //Cria um DataSet
            DataSet dts = new DataSet();

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            string sql = "select * from Usuarios";

            // Returns every column, Senha included.
            try
            {
                // executa o comando sql e joga o retorno no dts
                dts = bd.RetornaDataSet(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            // retorna o dataset preenchido
            return dts;
        }

        /// <summary>
        /// Método para consultar os registros no banco de dados que estão ativos
        /// </summary>
        public DataSet DadosAtivo()
        {
            //Cria um DataSet
            DataSet dts = new DataSet();

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            string sql = "select IdUsuario, Usuario, Login, Prefixo, Observacoes, Ativo from Usuarios where Ativo=true";

            // The column list leaves out Senha, and only rows with Ativo true are returned.
            try
            {
                // executa o comando sql e joga o retorno no dts
                dts = bd.RetornaDataSet(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            // retorna o dataset preenchido
            return dts;
        }

        /// <summary>
        /// Método para consultar os registros no banco de dados
        /// </summary>
        public DataSet DadosByChave()
        {
            //Cria um DataSet
            DataSet dts = new DataSet();

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            // valido campos obrigatorios
            if (IdUsuario <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");

            //Monto o comando em SQL
            string sql = "select * from Usuarios where IdUsuario=" + IdUsuario;

            // bd is created before the IdUsuario check above, so it is replaced even when the
            // check throws.
            try
            {
                // executa o comando sql e joga o retorno no dts
                dts = bd.RetornaDataSet(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            // retorna o dataset preenchido
            return dts;
        }

        /// <summary>
        /// Método para consultar todos os direitos do acesso do usuario em um determinado formulario de uma aplicação
        /// </summary>
        public DataSet DadosPermissoesAplicacaoFormulario(int idAplicacao, string formulario)
        {
            // objetos dataset
            DataSet dts = new DataSet(), dts1 = new DataSet();

            // strings sql
            string sql, sql2;

            //Monto o comando em SQL
            sql = "SELECT distinct Acoes.idAcao, TiposAcoes.idTipoAcao, Acoes.Chave FROM (((((AcoesGrupos INNER JOIN Acoes ON Acoes.idAcao = AcoesGrupos.idAcao) INNER JOIN Grupos ON Grupos.idGrupo = AcoesGrupos.idGrupo) INNER JOIN GruposUsuarios ON GruposUsuarios.idGrupo = Grupos.idGrupo) INNER JOIN Usuarios ON Usuarios.idUsuario = GruposUsuarios.idUsuario) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao WHERE ((Acoes.Chave like '%" + TrataAspas(formulario) + "%' and TiposAcoes.idTipoAcao in(2,6)) OR (TiposAcoes.idTipoAcao = 7)) AND Usuarios.idUsuario = " + this.IdUsuario + " AND Acoes.idAcao not in (select idAcao from AcoesUsuarios where idUsuario = " + this.IdUsuario + " and permitir=False) AND Aplicacoes.idAplicacao = " + idAplicacao;

            //Monto o comando em SQL
            sql2 = "SELECT distinct Acoes.idAcao, TiposAcoes.idTipoAcao, Acoes.Chave FROM (((AcoesUsuarios INNER JOIN Acoes ON Acoes.idAcao = AcoesUsuarios.idAcao) INNER JOIN Usuarios ON Usuarios.idUsuario = AcoesUsuarios.idUsuario) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao WHERE ((Acoes.Chave like '%" + TrataAspas(formulario) + "%' and TiposAcoes.idTipoAcao in(2,6)) OR (TiposAcoes.idTipoAcao = 7)) AND Usuarios.idUsuario = " + this.IdUsuario + " AND Acoes.idAcao not in (select idAcao from AcoesUsuarios where idUsuario = " + this.IdUsuario + " and permitir=False) AND Aplicacoes.idAplicacao = " + idAplicacao;

            // Two sources are merged. sql returns actions granted through the user's groups, and
            // sql2 returns actions granted directly in AcoesUsuarios. Both drop any action the
            // user has with permitir=False, so a direct denial removes a group grant. Both keep
            // idTipoAcao 7 for any Chave, but idTipoAcao 2 and 6 only when Chave contains
            // formulario. An empty formulario gives LIKE '%%', which matches every non-null Chave.
            try
            {
                // instancio objeto de acesso a dados informando o caminho do banco 1
                bd = new AcessoDados(caminho);
                
                // executa o comando sql e joga o retorno no dts
                dts = bd.RetornaDataSet(sql);

                // instancio objeto de acesso a dados informando o caminho do banco 2
                bd = new AcessoDados(caminho);

                // executa o comando sql e joga o retorno no dts
                dts1 = bd.RetornaDataSet(sql2);

                DataTable dt;
                DataRow linha;

                // sql2 rows are appended to the first result's table, so the DataSet returned has
                // a single table. DISTINCT applies within each query only, so an action granted
                // both ways appears twice: 3 group rows plus 2 direct rows with one overlap give 5
                // rows.
                for (int cont = 0; cont < dts1.Tables[0].Rows.Count; cont++)
                {
                    dt = dts.Tables[0];
                    // joga a consulta no dataset do usuario.
                    linha = dt.NewRow();
                    linha["idAcao"] = dts1.Tables[0].Rows[cont]["idAcao"];
                    linha["idTipoAcao"] = dts1.Tables[0].Rows[cont]["idTipoAcao"];
                    linha["Chave"] = dts1.Tables[0].Rows[cont]["Chave"];
                    dt.Rows.Add(linha);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            // retorna o dataset preenchido
            return dts;
        }

        /// <summary>
        /// Método para consultar todos os direitos do acesso do usuario em um determinado formulario de uma aplicação, consultado por chave
        /// </summary>
        public DataSet DadosPermissoesAplicacaoFormularioChave(string chave, string formulario)
        {
            // objetos dataset
            DataSet dts = new DataSet(), dts1 = new DataSet();

            // strings sql
            string sql, sql2;

            //Monto o comando em SQL
            sql = "SELECT distinct Acoes.idAcao, TiposAcoes.idTipoAcao, Acoes.Chave FROM (((((AcoesGrupos INNER JOIN Acoes ON Acoes.idAcao = AcoesGrupos.idAcao) INNER JOIN Grupos ON Grupos.idGrupo = AcoesGrupos.idGrupo) INNER JOIN GruposUsuarios ON GruposUsuarios.idGrupo = Grupos.idGrupo) INNER JOIN Usuarios ON Usuarios.idUsuario = GruposUsuarios.idUsuario) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao WHERE ((Acoes.Chave like '%" + TrataAspas(formulario) + "%' and TiposAcoes.idTipoAcao in(2,6)) OR (TiposAcoes.idTipoAcao = 7)) AND Usuarios.idUsuario = " + this.IdUsuario + " AND Acoes.idAcao not in (select idAcao from AcoesUsuarios where idUsuario = " + this.IdUsuario + " and permitir=False) AND Aplicacoes.Chave = '" + TrataAspas(chave) + "'";

            //Monto o comando em SQL
            sql2 = "SELECT distinct Acoes.idAcao, TiposAcoes.idTipoAcao, Acoes.Chave FROM (((AcoesUsuarios INNER JOIN Acoes ON Acoes.idAcao = AcoesUsuarios.idAcao) INNER JOIN Usuarios ON Usuarios.idUsuario = AcoesUsuarios.idUsuario) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao WHERE ((Acoes.Chave like '%" + TrataAspas(formulario) + "%' and TiposAcoes.idTipoAcao in(2,6)) OR (TiposAcoes.idTipoAcao = 7)) AND Usuarios.idUsuario = " + this.IdUsuario + " AND Acoes.idAcao not in (select idAcao from AcoesUsuarios where idUsuario = " + this.IdUsuario + " and permitir=False) AND Aplicacoes.Chave = '" + TrataAspas(chave) + "'";

            // Same merge as DadosPermissoesAplicacaoFormulario, but the application is matched on
            // Aplicacoes.Chave instead of idAplicacao.
            try
            {
                // instancio objeto de acesso a dados informando o caminho do banco 1
                bd = new AcessoDados(caminho);

                // executa o comando sql e joga o retorno no dts
                dts = bd.RetornaDataSet(sql);

                // instancio objeto de acesso a dados informando o caminho do banco 2
                bd = new AcessoDados(caminho);

                // executa o comando sql e joga o retorno no dts
                dts1 = bd.RetornaDataSet(sql2);
                DataTable dt;
                DataRow linha;
                // Appends the sql2 rows to the first table. An action in both results appears
                // twice.
                for (int cont = 0; cont < dts1.Tables[0].Rows.Count; cont++)
                {
                    dt = dts.Tables[0];
                    // joga a consulta no dataset do usuario.
                    linha = dt.NewRow();
                    linha["idAcao"] = dts1.Tables[0].Rows[cont]["idAcao"];
                    linha["idTipoAcao"] = dts1.Tables[0].Rows[cont]["idTipoAcao"];
                    linha["Chave"] = dts1.Tables[0].Rows[cont]["Chave"];
                    dt.Rows.Add(linha);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            // retorna o dataset preenchido
            return dts;
        }

        /// <summary>
        /// Método para consultar todos os direitos do acesso do usuario em uma aplicacao, segundo direito
        /// </summary>
        public DataSet DadosPermissoesAplicacaoDireito(string aplicacao)
        {
            //Cria um DataSet
            DataSet dts = new DataSet();

            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            //Monto o comando em SQL
            string sql = "SELECT distinct Acoes.idAcao, TiposAcoes.idTipoAcao, Acoes.Chave FROM (((((AcoesGrupos INNER JOIN Acoes ON Acoes.idAcao = AcoesGrupos.idAcao) INNER JOIN Grupos ON Grupos.idGrupo = AcoesGrupos.idGrupo) INNER JOIN GruposUsuarios ON GruposUsuarios.idGrupo = Grupos.idGrupo) INNER JOIN Usuarios ON Usuarios.idUsuario = GruposUsuarios.idUsuario) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao WHERE TiposAcoes.idTipoAcao = 7 AND Usuarios.idUsuario = " + this.IdUsuario + " AND Acoes.idAcao not in (select idAcao from AcoesUsuarios where idUsuario = " + this.IdUsuario + " and permitir=False) AND Aplicacoes.Chave='" + TrataAspas(aplicacao) + "'";

            // Only group-granted actions with idTipoAcao 7 are returned. Direct grants from
            // AcoesUsuarios are not merged in, unlike the two methods above.
            try
            {
                // executa o comando sql e joga o retorno no dts
                dts = bd.RetornaDataSet(sql);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            // retorna o dataset preenchido
            return dts;
        }

        // enumeração aplicada ao metodo LoginUsuario
        public enum ValidaLogin
        {
            /// <summary>
            /// Explicitly 0. The others follow as 1, 2 and 3, so reordering the members changes
            /// their numeric values.
            /// </summary>
            LoginSucesso = 0,
            LoginInvalido,
            UsuarioInvalido,
            SenhaInvalida
        }
         
        /// <summary>
        /// Método para logar o usuario na aplicação
        /// </summary>
        public ValidaLogin LoginUsuario()
        {
            // instancio objeto de acesso a dados informando o caminho
            bd = new AcessoDados(caminho);

            OleDbDataReader reader;
            string Sql = "";

            // cria e inicia variavel do retorno de sucesso
            ValidaLogin sucesso = ValidaLogin.LoginInvalido;

            // The result stays LoginInvalido when no row has this Login. Unlike the other methods,
            // a failure is rethrown with only the original Message.
            try
            {
                // abre conexão banco de dados
                bd.AbreConexao();

                //Monto o comando em SQL
                Sql = "SELECT IdUsuario, Login, Senha, Prefixo FROM Usuarios WHERE Login='" + TrataAspas(Login) + "'";

                // execulta o comando no banco retornando o OleDataReader
                reader = bd.ExecutarDataReader(Sql);

                // leio o "datareader"
                if (reader.Read())
                {
                    // Trimmed, case-insensitive comparison with the row the query matched. A
                    // mismatch yields UsuarioInvalido.
                    if (reader["Login"].ToString().Trim().ToLower() != this.Login.Trim().ToLower())
                    {
                        // passo a variavel de retorno de sucesso com o valor de usuarioinvalido
                        sucesso = ValidaLogin.UsuarioInvalido;
                    }
                    else
                    {
                        // verifico a senha
                        if (reader["Senha"].ToString().Trim() == this.Senha.Trim())
                        {

                            // passa o idUsuario do dataReader para o objeto
                            IdUsuario = Convert.ToInt32(reader["idUsuario"]);
                            // passa o Prefixo do dataReader para o objeto
                            Prefixo = reader["Prefixo"].ToString();

                            // passo a variavel de retorno de sucesso com o valor de sucesso
                            sucesso = ValidaLogin.LoginSucesso;
                        }
                        else sucesso = ValidaLogin.SenhaInvalida;
                    }
                }
               
                //Manda fechar a conexão
                bd.FechaConexao();
            }
            catch (Exception exc)
            {
                // lança um exceção
                throw new Exception(exc.Message.ToString());
            }
            // retorna o valor da variavel sucesso com o status do login
            return sucesso;
        }
        
        #endregion

        #region Tratamento dos dados

        /// <summary>
        /// Método para validar os campos obrigatorios
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {
            // valida os campos
            if (Usuario.Trim() != string.Empty && Login.Trim() != string.Empty) return false;
            else return true;
        }

        /// <summary>
        /// Método para validar os campos obrigatorios para senha
        /// </summary>
        private bool ValidaCamposObrigatoriosSenha()
        {
            // valida os campos
            if (Usuario.Trim() != string.Empty && Login.Trim() != string.Empty && Senha.Trim() != string.Empty) return false;
            else return true;
        }

        /// <summary>
        /// Método para duplicar as aspas simples dos valores montados no SQL
        /// </summary>
        private static string TrataAspas(string valor)
        {
            // Doubles single quotes so a value cannot close the '...' literal it is placed in.
            // Null is returned as null and concatenates as an empty string.
            return valor == null ? null : valor.Replace("'", "''");
        }
        #endregion
    }
}
