/*
 * Reads and writes rows of the CfoCfggrupo table, keyed by the text column Grupo, in an Access
 * database whose file is chosen by the constructor. Callers set the properties and call Inserir,
 * Alterar or Excluir, or set Grupo and call Pesquisar, which copies the found row into the
 * properties and sets ObteveRetorno. A second Alterar overload changes a single named column of
 * one group and skips the required-field check. Each call builds a new AcessoDados from the path
 * alone, with no password. All SQL is assembled as text with apostrophes doubled, and database
 * errors come back as a plain Exception carrying the original's text.
 */
using System;
using System.Data;
using CamadaAcessoDados;
using System.Data.OleDb;
using BLLControleUsuarioAplicacao;

namespace ZALNONO.Configuracoes
{
    public class BusCfoCfgGrupo : IDisposable, IBLLWBC
    {
        //PROPRIEDADES
        #region PROPRIEDADES
        AcessoDados bd;
        private string grupo;
        private string logo_pagina;
        private string idioma;
        private string rtf_rodape;
        /// <summary>
        /// PosX, PosY and Rot_Font must be non-zero for ValidaCamposObrigatorios to accept the
        /// record.
        /// </summary>
        private int posX;
        private int posY;
        private int rot_Font;
        private string texto;
        private string fonte;
        /// <summary>
        /// The parameterless constructor leaves this empty; only the other two constructors set a
        /// database path.
        /// </summary>
        private string caminho = "";
        #endregion PROPRIEDADES
        //FIM PROPRIEDADES

        //Construtores
        #region Construtores
        public BusCfoCfgGrupo() { }
        public BusCfoCfgGrupo(string banco) {
            // For banco config.mdb the path becomes DiretorioDados followed by cfocfg\config.mdb;
            // the subfolder name is fixed.
            caminho = BusPermissoes.DiretorioDados + @"cfocfg\" + banco;
        }
        public BusCfoCfgGrupo(string pasta, string banco) {
            // The two parts are joined with no separator, so pasta must already end in a
            // backslash: dados\ plus a.mdb gives dados\a.mdb.
            caminho = pasta+banco;
        }
        ~BusCfoCfgGrupo() { Dispose(false); }
        #endregion Construtores

        //Destrutos
        #region Destrutos
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is no longer needed, so it is removed from
            // the finalization queue.
            GC.SuppressFinalize(this);
        }

        // Indicam se o objeto já foi descartado e se a última
        // pesquisa encontrou registro.
        private bool disposed = false;
        /// <summary>
        /// Only Pesquisar changes this flag; it stays false until the first search and afterwards
        /// reflects the most recent one.
        /// </summary>
        private bool obteveRetorno = false;
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                }
            }
            this.disposed = true;
        }
        #endregion Destrutos

        //OBTEVE RETORNO
        public bool ObteveRetorno
        {
            get { return this.obteveRetorno; }
        }
        //FIM OBTEVE RETORNO

        //GETS/SETS
        #region GETS/SETS
        public string Grupo
        {
            set { grupo = value; }
            get { return grupo; }
        }
        public string Logo_pagina
        {
            set { logo_pagina = value; }
            get { return logo_pagina; }
        }
        public string Idioma
        {
            set { idioma = value; }
            get { return idioma; }
        }
        public string Rtf_rodape
        {
            set { rtf_rodape = value; }
            get { return rtf_rodape; }
        }
        public int PosX
        {
            set { posX = value; }
            get { return posX; }
        }
        public int PosY
        {
            set { posY = value; }
            get { return posY; }
        }
        public int Rot_Font
        {
            set { rot_Font = value; }
            get { return rot_Font; }
        }
        public string Texto
        {
            set { texto = value; }
            get { return texto; }
        }
        public string Fonte
        {
            set { fonte = value; }
            get { return fonte; }
        }

        #endregion GETS/SETS
        //FIM GETS/SETS

        //MÉTODOS PÚBLICOS
        #region MÉTODOS PÚBLICOS INSERIR,ALTERAR,EXCLUIR,PESQUISAR,DADOS,DADOSPORCHAVE
        /// <summary>
        /// Insire os dados da classe em um registro na tabela CfoCfggrupo
        /// </summary>
        public void Inserir() {
            // A true result from the validation means a field is missing, so the insert is refused
            // before the database is touched.
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho);
            // The three integers are placed inside quotes like the text fields, so PosX 10 is sent
            // as '10'; Grupo is inserted as given and is not checked by the validation.
            string sql = "insert into CfoCfggrupo(grupo, logo_pagina, idioma, rtf_rodape, PosX, PosY, Rot_Font, Texto, Fonte) values('"+
                EscapaTexto(Grupo) + "','" + EscapaTexto(Logo_pagina) + "','" + EscapaTexto(Idioma) +"','"+EscapaTexto(Rtf_rodape) + "','" + PosX.ToString() + "','" + PosY.ToString() + "','" + Rot_Font.ToString() + "','" + EscapaTexto(Texto) + "','" + EscapaTexto(Fonte) + "')";
            try{
                bd.ExecutarSQL(sql);
            }
            catch(Exception e) {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Altera registro na tabela CfoCfggrupo com base 
        /// nas propriedades
        /// </summary>
        public void Alterar() {
            // Grupo identifies the row through the where clause and is never itself updated by
            // this statement.
            if (Grupo == string.Empty)
                throw new Exception("Informe a chave do registro a ser alterado.");
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");
            bd = new AcessoDados(caminho);
            string sql = "update CfoCfggrupo set logo_pagina='" + EscapaTexto(Logo_pagina) + "',idioma='" + EscapaTexto(Idioma) +
                "',rtf_rodape='" + EscapaTexto(Rtf_rodape) + "',PosX='" + PosX.ToString() + "',PosY='" + PosY.ToString() + "',Rot_Font='" + Rot_Font.ToString() +
                "',Texto='" + EscapaTexto(Texto)+"',Fonte='"+EscapaTexto(Fonte)+"' where Grupo='" + EscapaTexto(this.Grupo) + "'";
            try {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Altera qualquer variavel
        /// </summary>
        public void Alterar(string grupo, string variavel, string valor) {
            // Only empty strings are refused here; with no required-field check, one column can
            // change while other fields of the group stay blank.
            if (grupo == string.Empty || variavel == string.Empty)
                throw new Exception("Informe a chave do registro a ser alterado.");
            bd = new AcessoDados(caminho);
            // For grupo G1, variavel Fonte and valor Arial this builds update cfocfggrupo set
            // [Fonte]='Arial' where grupo='G1'; the value is always quoted as text, whatever the
            // column type.
            string sql = "update cfocfggrupo set [" + EscapaColuna(variavel) + "]='" + EscapaTexto(valor) +
                   "' where grupo='" + EscapaTexto(grupo)+"'";
            try {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Exclui registro na tabela CfoCfggrupo com base 
        /// nas propriedades
        /// </summary>
        public void Excluir()
        {
            if (Grupo == string.Empty)
                throw new Exception("Informe a chave do registro a ser excluido.");
            bd = new AcessoDados(caminho);
            // Delete * from is the Access form of the delete statement; every row whose Grupo
            // equals the escaped key is removed.
            string sql = "delete * from CfoCfggrupo where Grupo='" + EscapaTexto(this.Grupo) + "'";
            try {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Pesquisa registros na tabela CfoCfggrupo tendo com base
        /// a chave primária Grupo contida nas Propriedades
        /// </summary>
        public void Pesquisar()
        {
            if (Grupo == string.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            bd = new AcessoDados(caminho);
            string sql = "select * from CfoCfggrupo where Grupo='" + EscapaTexto(Grupo) + "'";
            OleDbDataReader dr;
            try
            {
                // The connection is opened explicitly before the reader is created and closed once
                // the values have been copied.
                bd.AbreConexao();
                dr = bd.ExecutarDataReader(sql);
                if (dr.HasRows)
                {
                    dr.Read();
                    obteveRetorno = true;
                    // Text columns go through ToString, so a DBNull becomes an empty string rather
                    // than null.
                    Grupo = dr["grupo"].ToString();
                    Logo_pagina = dr["logo_pagina"].ToString();
                    Idioma = dr["idioma"].ToString();
                    Rtf_rodape = dr["rtf_rodape"].ToString();
                    // A null position or rotation is skipped, so the property keeps its earlier
                    // value instead of becoming zero.
                    if (dr["PosX"] != DBNull.Value)
                        PosX = Convert.ToInt32(dr["PosX"]);
                    if (dr["PosY"] != DBNull.Value)
                        PosY = Convert.ToInt32(dr["PosY"]);
                    if (dr["Rot_Font"] != DBNull.Value)
                        Rot_Font = Convert.ToInt32(dr["Rot_Font"]);
                    Texto = dr["Texto"].ToString();
                    Fonte = dr["Fonte"].ToString();
                }
                else
                    obteveRetorno = false;
                bd.FechaConexao();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            dr.Close();
            dr.Dispose();
        }
        /// <summary>
        /// Retorna um DataSet contendo todos os dados da tabela CfoCfggrupo
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet Dados()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);
            // There is no order by clause, so rows come back in whatever order the database
            // returns them.
            string sql = "select * from CfoCfggrupo";
            try
            {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            return ds;
        }
        /// <summary>
        /// Retorna DataSet contendo dados de um registro pesquisado pela chave
        /// contida nas Propriedades
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet DadosByChave() {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho);
            // The AcessoDados object is created before this check, but no SQL runs when the key is
            // refused.
            if (Grupo == string.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            string sql = "select * from CfoCfggrupo where Grupo='" + EscapaTexto(Grupo) + "'";
            try {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception e) {
                throw new Exception(e.ToString());
            }
            return ds;
        }
        #endregion MÉTODOS PÚBLICOS INSERIR,ALTERAR,EXCLUIR,PESQUISAR,DADOS,DADOSPORCHAVE

        //MÉTODOS PRIVADOS
        #region Métodos Privados
        /// <summary>
        /// Essse método faz a verificação nos campos obrigatórios, retornando
        /// verdadeiro se algum estiver em branco
        /// </summary>
        /// <returns>bool</returns>
        private bool ValidaCamposObrigatorios()
        {
            // Grupo is not checked here; every other field must be non-blank text or a non-zero
            // number, so with PosX 0 this returns true and Inserir or Alterar throws.
            if (Logo_pagina.Trim() != string.Empty &&
                Idioma.Trim() != string.Empty &&
                Rtf_rodape.Trim() != string.Empty &&
                PosX != 0 && PosY != 0 && Rot_Font != 0 && Texto.Trim() != string.Empty && Fonte.Trim()!=string.Empty
                )
                return false;
            return true;
        }
        /// <summary>
        /// Duplica os apóstrofos de um texto para uso em literais SQL
        /// </summary>
        private static string EscapaTexto(string valor)
        {
            // Doubling apostrophes keeps a value such as d'x inside its quotes as 'd''x'; null
            // stays null and concatenates as an empty literal.
            return valor == null ? null : valor.Replace("'", "''");
        }
        /// <summary>
        /// Remove os colchetes de um nome de coluna para uso entre colchetes
        /// </summary>
        private static string EscapaColuna(string valor)
        {
            // Removing the closing bracket keeps the name within the brackets added by the caller:
            // a]b becomes ab, and null stays null.
            return valor == null ? null : valor.Replace("]", "");
        }
        #endregion Métodos Privados
    }
}
