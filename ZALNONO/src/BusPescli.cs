/*
 * Holds one row of the Pescli table as settable properties and moves it to and from the
 * mob_usuario.mdb Access database through AcessoDados. Callers fill the properties and call
 * Inserir, InserirCliente, Alterar or Excluir. Or they set Pescli_codigo and call Pesquisar, which
 * loads the row back into the same properties, then read ObteveRetorno to learn whether a row was
 * found. Each data method opens its own AcessoDados over the shared caminho and senha fields and
 * builds its SQL by string concatenation, with Escapar doubling single quotes in text values. The
 * list methods return DataSets and leave the properties alone; two of them join Pescab by the
 * shared code.
 */
using System;
using CamadaAcessoDados;
using System.Data.OleDb;
using System.Data;

namespace ZALNONO
{
    public class BusPescli : IDisposable, IBLLWBC
    {

        #region Variaveis

        /// <summary>
        /// Replaced by a new instance at the start of every data method, so it holds only the
        /// connection object of the most recent call.
        /// </summary>
        AcessoDados bd;

        private bool disposed = false;
        /// <summary>
        /// Changed only by Pesquisar: true after a row was read, false when the key matched
        /// nothing; it stays false until Pesquisar has run once.
        /// </summary>
        private bool obteveRetorno = false;
        private int pescli_codigo;
        private string pescli_et_especie;
        private string pescli_et_endereco;
        private string pescli_et_numero;
        private string pescli_et_complemento;
        private string pescli_et_bairro;
        private string pescli_et_municipio;
        private string pescli_et_uf;
        /// <summary>
        /// Nullable so a database null can be held. When null, the SQL built by Inserir and Alterar
        /// gets an empty quoted value, because a null int? concatenates as an empty string.
        /// </summary>
        private int? pescli_et_cep;
        private string pescli_cb_especie;
        private string pescli_cb_endereco;
        private string pescli_cb_numero;
        private string pescli_cb_complemento;
        private string pescli_cb_bairro;
        private string pescli_cb_municipio;
        private string pescli_cb_uf;
        private int? pescli_cb_cep;
        /// <summary>
        /// Concatenated into SQL with the current culture's number format, so 2.5 becomes 2,5 under
        /// a culture that uses a comma as decimal separator.
        /// </summary>
        private double? pescli_comissao;
        private string pescli_categoria;
        private string pescli_status;

        /// <summary>
        /// Field initializers run before any constructor body, so these lookups happen for both
        /// constructors. The directory value is joined to the file name as is, with no separator
        /// added here.
        /// </summary>
        private string caminho = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados + "mob_usuario.mdb";
        /// <summary>
        /// The password is looked up by file name only, so the constructor that changes the folder
        /// keeps this same password.
        /// </summary>
        private string senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco("mob_usuario.mdb");

        #endregion

        #region Construtores

        public BusPescli()
        {
        }

        /// <summary>
        /// Identifica um banco especifico
        /// </summary>
        /// <param name="caminhoBD">Emitente</param>
        public BusPescli(string caminhoBD)
        {

            // Unlike the field initializer, this adds the backslash itself, so caminhoBD is
            // expected without a trailing separator: Dados gives Dados\mob_usuario.mdb.
            caminho = caminhoBD + "\\mob_usuario.mdb";

        }

        #endregion

        #region Destrutor

        /// <summary>
        /// Finalizer path; it reaches the same Dispose(bool) as the public Dispose, with disposing
        /// set to false.
        /// </summary>
        ~BusPescli()
        {

            this.Dispose(false);

        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {

            this.Dispose(true);

            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// Only sets the disposed flag; the guarded block is empty, so repeat calls change nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {

            if (!this.disposed)
            {
            }

            this.disposed = true;

        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Read-only outside the class; only Pesquisar changes it.
        /// </summary>
        public bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }

        /// <summary>
        /// Record key. Alterar, Excluir, Pesquisar and DadosByChave all require it to be above 0,
        /// Inserir ignores it, and InserirCliente writes it as given.
        /// </summary>
        public int Pescli_codigo
        {
            get { return pescli_codigo; }
            set { pescli_codigo = value; }
        }

        public string Pescli_et_especie
        {
            get { return pescli_et_especie; }
            set { pescli_et_especie = value; }
        }

        public string Pescli_et_endereco
        {
            get { return pescli_et_endereco; }
            set { pescli_et_endereco = value; }
        }

        public string Pescli_et_numero
        {
            get { return pescli_et_numero; }
            set { pescli_et_numero = value; }
        }

        public string Pescli_et_complemento
        {
            get { return pescli_et_complemento; }
            set { pescli_et_complemento = value; }
        }

        public string Pescli_et_bairro
        {
            get { return pescli_et_bairro; }
            set { pescli_et_bairro = value; }
        }

        public string Pescli_et_municipio
        {
            get { return pescli_et_municipio; }
            set { pescli_et_municipio = value; }
        }

        public string Pescli_et_uf
        {
            get { return pescli_et_uf; }
            set { pescli_et_uf = value; }
        }

        public int? Pescli_et_cep
        {
            get { return pescli_et_cep; }
            set { pescli_et_cep = value; }
        }

        public string Pescli_cb_especie
        {
            get { return pescli_cb_especie; }
            set { pescli_cb_especie = value; }
        }

        public string Pescli_cb_endereco
        {
            get { return pescli_cb_endereco; }
            set { pescli_cb_endereco = value; }
        }

        public string Pescli_cb_numero
        {
            get { return pescli_cb_numero; }
            set { pescli_cb_numero = value; }
        }

        public string Pescli_cb_complemento
        {
            get { return pescli_cb_complemento; }
            set { pescli_cb_complemento = value; }
        }

        public string Pescli_cb_bairro
        {
            get { return pescli_cb_bairro; }
            set { pescli_cb_bairro = value; }
        }

        public string Pescli_cb_municipio
        {
            get { return pescli_cb_municipio; }
            set { pescli_cb_municipio = value; }
        }

        public string Pescli_cb_uf
        {
            get { return pescli_cb_uf; }
            set { pescli_cb_uf = value; }
        }

        public int? Pescli_cb_cep
        {
            get { return pescli_cb_cep; }
            set { pescli_cb_cep = value; }
        }

        public double? Pescli_comissao
        {
            get { return pescli_comissao; }
            set { pescli_comissao = value; }
        }

        public string Pescli_categoria
        {
            get { return pescli_categoria; }
            set { pescli_categoria = value; }
        }

        public string Pescli_status
        {
            get { return pescli_status; }
            set { pescli_status = value; }
        }

        #endregion

        #region Métodos

        #region Inserir
        /// <summary>
        /// Insere um registro na tabela Pescli
        /// </summary>
        public void Inserir()
        {

            // No validation and no key check run before this insert, unlike Alterar. pescli_codigo
            // is left out of the column list, so Pescli_codigo is neither written nor updated
            // afterwards.
            bd = new AcessoDados(caminho, senha);

            // Every value, numbers included, is wrapped in single quotes. Text goes through
            // Escapar, so it's is written as 'it''s', and a null string or null nullable number
            // becomes ''.
            string strQuerry = "insert into Pescli(pescli_et_especie, pescli_et_endereco, pescli_et_numero, pescli_et_complemento, pescli_et_bairro, pescli_et_municipio, pescli_et_uf, pescli_et_cep, pescli_cb_especie, pescli_cb_endereco, pescli_cb_numero, pescli_cb_complemento, pescli_cb_bairro, pescli_cb_municipio, pescli_cb_uf, pescli_cb_cep, pescli_comissao, pescli_categoria, pescli_status) values('" + Escapar(Pescli_et_especie) + "','" + Escapar(Pescli_et_endereco) + "','" + Escapar(Pescli_et_numero) + "','" + Escapar(Pescli_et_complemento) + "','" + Escapar(Pescli_et_bairro) + "','" + Escapar(Pescli_et_municipio) + "','" + Escapar(Pescli_et_uf) + "','" + Pescli_et_cep + "','" + Escapar(Pescli_cb_especie) + "','" + Escapar(Pescli_cb_endereco) + "','" + Escapar(Pescli_cb_numero) + "','" + Escapar(Pescli_cb_complemento) + "','" + Escapar(Pescli_cb_bairro) + "','" + Escapar(Pescli_cb_municipio) + "','" + Escapar(Pescli_cb_uf) + "','" + Pescli_cb_cep + "','" + Pescli_comissao + "','" + Escapar(Pescli_categoria) + "','" + Escapar(Pescli_status) + "')";

            try
            {
                bd.ExecutarSQL(strQuerry);
            }
            catch (Exception ex)
            {
                // Rewraps the failure in a plain Exception whose message is the whole ToString of
                // the original, stack trace included; the original exception type is not kept for
                // callers to catch.
                throw new Exception(ex.ToString());

            }
        }
        #endregion

        #region Alterar
        /// <summary>
        /// Altera um registro na tabela Pescli
        /// </summary>
        public void Alterar()
        {

            // Codes of zero or below count as unset, so an object whose key was never filled
            // cannot update.
            if (!(Pescli_codigo > 0))
                throw new Exception("Informe a chave do registro a ser alterado.");

            // ValidaCamposObrigatorios returns true when something is missing, hence the throw on
            // true.
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho, senha);

            // The where clause uses the key unquoted while every set value is quoted, numbers
            // included. All nineteen data columns are overwritten from the current property
            // values; only the key is left as it is.
            string strQuerry = "update Pescli set "
                + "pescli_et_especie='" + Escapar(Pescli_et_especie) + "',"
                + "pescli_et_endereco='" + Escapar(Pescli_et_endereco) + "',"
                + "pescli_et_numero='" + Escapar(Pescli_et_numero) + "',"
                + "pescli_et_complemento='" + Escapar(Pescli_et_complemento) + "',"
                + "pescli_et_bairro='" + Escapar(Pescli_et_bairro) + "',"
                + "pescli_et_municipio='" + Escapar(Pescli_et_municipio) + "',"
                + "pescli_et_uf='" + Escapar(Pescli_et_uf) + "',"
                + "pescli_et_cep='" + Pescli_et_cep + "',"
                + "pescli_cb_especie='" + Escapar(Pescli_cb_especie) + "',"
                + "pescli_cb_endereco='" + Escapar(Pescli_cb_endereco) + "',"
                + "pescli_cb_numero='" + Escapar(Pescli_cb_numero) + "',"
                + "pescli_cb_complemento='" + Escapar(Pescli_cb_complemento) + "',"
                + "pescli_cb_bairro='" + Escapar(Pescli_cb_bairro) + "',"
                + "pescli_cb_municipio='" + Escapar(Pescli_cb_municipio) + "',"
                + "pescli_cb_uf='" + Escapar(Pescli_cb_uf) + "',"
                + "pescli_cb_cep='" + Pescli_cb_cep + "',"
                + "pescli_comissao='" + Pescli_comissao + "',"
                + "pescli_categoria='" + Escapar(Pescli_categoria) + "',"
                + "pescli_status='" + Escapar(Pescli_status) + "'"
                + " where Pescli_codigo=" + this.Pescli_codigo;

            try
            {
                bd.ExecutarSQL(strQuerry);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());

            }
        }
        #endregion

        #region Excluir
        /// <summary>
        /// Exclui um registro na tabela Pescli
        /// </summary>
        public void Excluir()
        {

            // Same key rule as Alterar. The delete uses the Access form delete * from.
            if (!(Pescli_codigo > 0))
                throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new AcessoDados(caminho, senha);

            string strQuerry = "delete * from Pescli where Pescli_codigo=" + this.Pescli_codigo;

            try
            {
                bd.ExecutarSQL(strQuerry);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        #endregion

        #region Pesquisar
        /// <summary>
        /// Pesquisa um registro pela chave na tabela Pescli
        /// </summary>
        public void Pesquisar()
        {
            // Requires a positive key; on a hit the properties are overwritten from the stored
            // row.
            if (!(Pescli_codigo > 0))
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            bd = new AcessoDados(caminho, senha);

            string strQuerry = "select * from Pescli where Pescli_codigo=" + Pescli_codigo;

            OleDbDataReader drResult;

            try
            {
                // Paired with FechaConexao below, which runs only after every value has been
                // copied out of the reader.
                bd.AbreConexao();
                drResult = bd.ExecutarDataReader(strQuerry);

                if (drResult.HasRows)
                {
                    // Only the first row is read; any further rows are ignored.
                    drResult.Read();

                    obteveRetorno = true;

                    this.Pescli_codigo = Convert.ToInt32(drResult["pescli_codigo"]);
                    // ToString on a DBNull column gives an empty string, so text properties become
                    // empty rather than null.
                    this.Pescli_et_especie = drResult["pescli_et_especie"].ToString();
                    this.Pescli_et_endereco = drResult["pescli_et_endereco"].ToString();
                    this.Pescli_et_numero = drResult["pescli_et_numero"].ToString();
                    this.Pescli_et_complemento = drResult["pescli_et_complemento"].ToString();
                    this.Pescli_et_bairro = drResult["pescli_et_bairro"].ToString();
                    this.Pescli_et_municipio = drResult["pescli_et_municipio"].ToString();
                    this.Pescli_et_uf = drResult["pescli_et_uf"].ToString();
                    // The nullable columns are assigned only when not DBNull. A null in the
                    // database therefore leaves whatever value the property held before the call,
                    // not null.
                    if (drResult["pescli_et_cep"] != DBNull.Value) this.Pescli_et_cep = Convert.ToInt32(drResult["pescli_et_cep"]);
                    this.Pescli_cb_especie = drResult["pescli_cb_especie"].ToString();
                    this.Pescli_cb_endereco = drResult["pescli_cb_endereco"].ToString();
                    this.Pescli_cb_numero = drResult["pescli_cb_numero"].ToString();
                    this.Pescli_cb_complemento = drResult["pescli_cb_complemento"].ToString();
                    this.Pescli_cb_bairro = drResult["pescli_cb_bairro"].ToString();
                    this.Pescli_cb_municipio = drResult["pescli_cb_municipio"].ToString();
                    this.Pescli_cb_uf = drResult["pescli_cb_uf"].ToString();
                    if (drResult["pescli_cb_cep"] != DBNull.Value) this.Pescli_cb_cep = Convert.ToInt32(drResult["pescli_cb_cep"]);
                    if (drResult["pescli_comissao"] != DBNull.Value) this.Pescli_comissao = Convert.ToDouble(drResult["pescli_comissao"]);
                    this.Pescli_categoria = drResult["pescli_categoria"].ToString();
                    this.Pescli_status = drResult["pescli_status"].ToString();
                }
                else
                {
                    // On a miss the properties are untouched and keep their earlier values.
                    obteveRetorno = false;
                }
                bd.FechaConexao();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            // These lines run only when the try block finished without throwing, since the catch
            // always rethrows.
            drResult.Close();
            drResult.Dispose();
        }
        #endregion

        #region Pegar Dados
        /// <summary>
        /// Pesquisa todos os registros na tabela Pescli
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet Dados()
        {
            // This empty DataSet is always replaced by the query result, or the method throws.
            DataSet dsDados = new DataSet();

            bd = new AcessoDados(caminho, senha);

            // The inner join on pescab_codigo = pescli_codigo lists only Pescli rows whose code
            // also exists in Pescab. Each row carries that Pescab row's columns, pescab_nome among
            // them.
            string strQuerry = "select *, Pescab.pescab_nome from Pescli INNER JOIN Pescab ON Pescab.pescab_codigo = Pescli.pescli_codigo";

            try
            {
                dsDados = bd.RetornaDataSet(strQuerry);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return dsDados;
        }

        public DataSet DadosGrid()
        {
            DataSet dsDados = new DataSet();

            bd = new AcessoDados(caminho, senha);

            // Same join as Dados, but limited to the key, pescab_nome and the pescli_et_ columns,
            // in this fixed column order.
            string strQuerry = "select pescli_codigo, Pescab.pescab_nome, pescli_et_especie, pescli_et_endereco, pescli_et_numero, pescli_et_complemento, pescli_et_bairro, pescli_et_municipio, pescli_et_uf, pescli_et_cep from Pescli INNER JOIN Pescab ON Pescab.pescab_codigo = Pescli.pescli_codigo";

            try
            {
                dsDados = bd.RetornaDataSet(strQuerry);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return dsDados;
        }

        public DataSet DadosByChave()
        {
            DataSet dsDados = new DataSet();

            // The AcessoDados is created before the key check, so an invalid key still constructs
            // it before throwing.
            bd = new AcessoDados(caminho, senha);

            if (!(Pescli_codigo > 0))
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            // Unlike Pesquisar, this returns the row as a DataSet without changing any property or
            // ObteveRetorno.
            string strQuerry = "select * from Pescli where Pescli_codigo=" + Pescli_codigo;

            try
            {
                dsDados = bd.RetornaDataSet(strQuerry);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return dsDados;
        }
        #endregion


        #region Inserir Cliente
        /// <summary>
        /// Insere um registro na tabela Pescli
        /// </summary>
        public void InserirCliente()
        {

            bd = new AcessoDados(caminho, senha);

            // Writes only the key column, taken from Pescli_codigo; the code is not checked for
            // being positive here.
            string strQuerry = "insert into Pescli(pescli_codigo) values(" + Pescli_codigo + ")";

            try
            {
                bd.ExecutarSQL(strQuerry);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());

            }
        }
        #endregion


        #region Validação dos Campos

        /// <summary>
        /// Returns true when at least one required value is missing and false when all are present.
        /// Every string property must be non-null beforehand, or Trim throws a
        /// NullReferenceException before the check finishes.
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {

            // Each string must be non-blank after trimming. The two ceps are rejected only when
            // equal to 0. Pescli_comissao fails only when null, because a null double? prints as
            // an empty string while any number, 0 included, prints digits.
            if (Pescli_et_especie.Trim() == string.Empty || Pescli_et_endereco.Trim() == string.Empty || Pescli_et_numero.Trim() == string.Empty || Pescli_et_complemento.Trim() == string.Empty || Pescli_et_bairro.Trim() == string.Empty || Pescli_et_municipio.Trim() == string.Empty || Pescli_et_uf.Trim() == string.Empty || Pescli_et_cep == 0 || Pescli_cb_especie.Trim() == string.Empty || Pescli_cb_endereco.Trim() == string.Empty || Pescli_cb_numero.Trim() == string.Empty || Pescli_cb_complemento.Trim() == string.Empty || Pescli_cb_bairro.Trim() == string.Empty || Pescli_cb_municipio.Trim() == string.Empty || Pescli_cb_uf.Trim() == string.Empty || Pescli_cb_cep == 0 || Pescli_comissao.ToString().Trim() == string.Empty || Pescli_categoria.Trim() == string.Empty || Pescli_status.Trim() == string.Empty)
                return true;

            return false;

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so it's
        /// becomes it''s. A null is passed through and then concatenates as an empty string.
        /// </summary>
        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        #endregion

        #endregion
    }
}
