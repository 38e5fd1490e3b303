/*
 * Exercises the user-control business classes against databases in a folder supplied per test,
 * mixing direct SQL inserts with calls to the business objects. The constructor points the static
 * BusPermissoes at that folder and clears its user id, because those static values outlive a
 * single test. Sql, NovoUsuario, Aplicacao and NovaAcao then seed rows, and each test reads the
 * results back through DataSets or the ObteveRetorno flag. NovaAcao always files actions under
 * application 1, so Aplicacao must run before it within a test. The export test switches to a
 * second folder midway and seeds it again before importing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BLLControleUsuarioAplicacao;
using CamadaAcessoDados;
using Xunit;

namespace Tests
{
    /// <summary>BLLControleUsuarioAplicacao: users, permissions, actions tree, on usuarios.mdb and comum.mdb made from the schema.</summary>
    public class UsuariosTests
    {
        /// <summary>
        /// Folder holding the current test's databases. File names are appended to it directly, so
        /// it must end in a path separator. The export test reassigns it when it moves to a second
        /// folder.
        /// </summary>
        private string dados;

        public UsuariosTests()
        {
            dados = Bancos.Pasta();
            // The business classes read this static folder and user id, so every test sets both
            // again before doing anything else.
            BusPermissoes.DiretorioDados = dados;
            // Zero here; the navigator part of the tree test sets a real user id before it
            // queries.
            BusPermissoes.IdUsuario = 0;
        }

        /// <summary>
        /// Runs each statement, in the order given, through a new AcessoDados opened on the named
        /// file in the current folder. It seeds rows that need fixed ids, or columns the business
        /// objects don't set.
        /// </summary>
        private void Sql(string banco, params string[] comandos)
        {
            foreach (string sql in comandos)
                new AcessoDados(dados + banco).ExecutarSQL(sql);
        }

        private int NovoUsuario(string login, string senha)
        {
            // The prefix is the first two letters upper-cased, so "maria" gives "MA", as the login
            // test checks. A login shorter than two characters makes Substring throw.
            new BusUsuarios { Usuario = "Usuário " + login, Login = login, Senha = senha, Prefixo = login.Substring(0, 2).ToUpper(), Observacoes = "", Ativo = true }.Inserir();
            // The new id is read back by searching on the login.
            var u = new BusUsuarios { Login = login };
            u.PesquisarPorLogin();
            return u.IdUsuario;
        }

        /// <summary>Application 1 (key ARQ) with the action types 1 to 9 (7 = right of the whole application).</summary>
        private void Aplicacao()
        {
            // Inserted by SQL so that idAplicacao is fixed at 1, which NovaAcao depends on.
            Sql("usuarios.mdb", "insert into Aplicacoes(idAplicacao, AplicacaoPT, Executavel, Ativa, Principal, Chave) values(1, 'Arquitetura', 'Arquitetura3D.exe', True, False, 'ARQ')");
            for (int tipo = 1; tipo <= 9; tipo++)
                new BusTiposAcoes { TipoAcao = "Tipo " + tipo, Observacoes = "" }.Inserir();
        }

        /// <summary>
        /// Inserts an action of application 1 with empty text fields and returns the id the insert
        /// left in IdAcao. When pai is null, the tree and import tests expect the action to come
        /// back as its own parent.
        /// </summary>
        private int NovaAcao(int tipo, string chave, int? pai = null, bool exibir = true)
        {
            var a = new BusAcoes { IdTipoAcao = tipo, IdAplicacao = 1, IdAcaoPai = pai, AcaoPT = chave, AcaoEN = "", AcaoES = "", Chave = chave, LinhaComando = "", DiretorioInicial = "", Parametros = "", ObservacoesPT = "", ObservacoesEN = "", ObservacoesES = "", Exibir = exibir };
            a.Inserir();
            return a.IdAcao;
        }

        [Fact]
        public void GrupoDeBuscaLevaAoBancoEAsuaSenha()
        {
            // Group PRODUTOS points to base IX, whose bancoUsar value names the database file; the
            // password row is keyed by the upper-case file name.
            Sql("comum.mdb",
                "insert into tblBase(Base, bancoUsar) values('IX', 'ixtelix')",
                "insert into tblGrupoBusca(GrupoBusca, Base) values('PRODUTOS', 'IX')",
                "insert into TBLSENHA(Banco, Senha) values('IXTELIX.MDB', '')");
            // Loads the name|password list into the static BancosSenhas, which the lookups below
            // read.
            BusPermissoes.RetornaBancosSenhas();

            Assert.Contains("IXTELIX.MDB|", BusPermissoes.BancosSenhas);
            // Given a lower-case name, so the match ignores case.
            Assert.Equal("", BusPermissoes.RetornaSenhaBanco("ixtelix.mdb"));
            // The file name is bancoUsar with ".mdb" appended.
            Assert.Equal("ixtelix.mdb", BusPermissoes.BancoUsar("PRODUTOS"));
            string banco = BusPermissoes.RetornaBanco("PRODUTOS");
            Assert.Contains("Data Source=" + dados + "ixtelix.mdb;", banco);
            // RetornaBancos answers position by position: the known group gets the same connection
            // text as RetornaBanco, and the unknown one gets null.
            Assert.Equal(banco, BusPermissoes.RetornaBancos(new[] { "PRODUTOS", "NADA" })[0]);
            Assert.Null(BusPermissoes.RetornaBancos(new[] { "PRODUTOS", "NADA" })[1]);
            Assert.Equal("", BusPermissoes.BancoUsar("NADA"));
        }

        [Fact]
        public void LoginConfereSenhaEPreencheOUsuario()
        {
            int id = NovoUsuario("maria", "s3nha");

            // A login typed in capitals still matches the stored "maria". A successful login fills
            // IdUsuario and Prefixo from the stored row.
            var u = new BusUsuarios { Login = "MARIA", Senha = "s3nha" };
            Assert.Equal(BusUsuarios.ValidaLogin.LoginSucesso, u.LoginUsuario());
            Assert.Equal(id, u.IdUsuario);
            Assert.Equal("MA", u.Prefixo);
            Assert.Equal(BusUsuarios.ValidaLogin.SenhaInvalida, new BusUsuarios { Login = "maria", Senha = "outra" }.LoginUsuario());
            Assert.Equal(BusUsuarios.ValidaLogin.LoginInvalido, new BusUsuarios { Login = "jose", Senha = "s3nha" }.LoginUsuario());
        }

        [Fact]
        public void PermissoesVemDosGruposEDoUsuarioMenosAsNegadas()
        {
            Aplicacao();
            int usuario = NovoUsuario("maria", "x");
            new BusNiveis { Nivel = "1", Descricao = "", Observacoes = "" }.Inserir();
            new BusGrupos { IdNivel = 1, Grupo = "Projetistas", Observacoes = "", Ativo = true }.Inserir();
            // The id column comes back as a boxed long, so it is unboxed to long before narrowing;
            // a direct int cast would throw InvalidCastException.
            int grupo = (int)(long)new BusGrupos().Dados().Tables[0].Rows[0]["idGrupo"];
            new BusGruposUsuarios { IdUsuario = usuario }.InserirGruposUsuario(new List<int> { grupo });

            // Three type 2 form actions, two on frmOrcamento and one on another form, plus a type
            // 7 right covering the whole application.
            int salvar = NovaAcao(2, "frmOrcamento.Salvar");
            int excluir = NovaAcao(2, "frmOrcamento.Excluir");
            int outroForm = NovaAcao(2, "frmCliente.Salvar");
            int direito = NovaAcao(7, "ARQ.Administrar");
            new BusAcoesGrupos { IdGrupo = grupo }.InserirGruposAcoes(new List<int> { salvar, excluir, outroForm });
            // A list holding an id of 0 is refused before the group loses the actions it has.
            Assert.Throws<System.Exception>(() => new BusAcoesGrupos { IdGrupo = grupo }.InserirGruposAcoes(new List<int> { salvar, 0 }));
            // The user's own rows add the right and deny Excluir, which the group grants.
            new BusAcoesUsuarios { IdAcao = direito, IdUsuario = usuario, Permitir = true }.Inserir();
            new BusAcoesUsuarios { IdAcao = excluir, IdUsuario = usuario, Permitir = false }.Inserir();

            var u = new BusUsuarios { IdUsuario = usuario };
            // Expected rows are the group's frmOrcamento.Salvar and the user-granted
            // ARQ.Administrar. Excluir is removed by the denial and frmCliente.Salvar by the form
            // filter. The keys are sorted because row order is not checked.
            var porId = u.DadosPermissoesAplicacaoFormulario(1, "frmOrcamento").Tables[0].Rows.Cast<DataRow>().Select(r => r["Chave"]).OrderBy(c => c);
            Assert.Equal(new object[] { "ARQ.Administrar", "frmOrcamento.Salvar" }, porId);
            // The overload that takes the key ARQ instead of id 1 gives the same two rows.
            Assert.Equal(2, u.DadosPermissoesAplicacaoFormularioChave("ARQ", "frmOrcamento").Tables[0].Rows.Count);
            // The right query stays empty while the right comes only from the user's own grant;
            // once the next line gives it to the group, the query returns it.
            Assert.Empty(u.DadosPermissoesAplicacaoDireito("ARQ").Tables[0].Rows);
            // This overload takes an untyped list with the ids as strings.
            new BusAcoesGrupos { IdGrupo = grupo }.InserirGruposAcoes(new ArrayList { direito.ToString() });
            Assert.Equal("ARQ.Administrar", u.DadosPermissoesAplicacaoDireito("ARQ").Tables[0].Rows[0]["Chave"]);
        }

        [Fact]
        public void CadastrosDeUsuariosGruposNiveisTiposEAplicacoes()
        {
            int id = NovoUsuario("maria", "x");
            var u = new BusUsuarios { IdUsuario = id };
            u.Pesquisar();
            Assert.True(u.ObteveRetorno);
            u.Usuario = "Maria Silva";
            u.Senha = "nova";
            // Alterar leaves the password unchanged, so the old one still logs in; only
            // AlterarUsuarioSenha stores the new one.
            u.Alterar();
            Assert.Equal(BusUsuarios.ValidaLogin.LoginSucesso, new BusUsuarios { Login = "maria", Senha = "x" }.LoginUsuario());
            u.AlterarUsuarioSenha();
            Assert.Equal(BusUsuarios.ValidaLogin.LoginSucesso, new BusUsuarios { Login = "maria", Senha = "nova" }.LoginUsuario());
            Assert.Equal("Maria Silva", new BusUsuarios { IdUsuario = id }.DadosByChave().Tables[0].Rows[0]["Usuario"]);
            Assert.Single(new BusUsuarios().DadosAtivo().Tables[0].Rows);
            u.Excluir();
            Assert.Empty(new BusUsuarios().Dados().Tables[0].Rows);

            new BusNiveis { Nivel = "1", Descricao = "Básico", Observacoes = "" }.Inserir();
            // A second level with the same Nivel value is refused with an exception.
            Assert.Throws<System.Exception>(() => new BusNiveis { Nivel = "1", Descricao = "Outro", Observacoes = "" }.Inserir());
            var nivel = new BusNiveis { IdNivel = 1 };
            nivel.Pesquisar();
            Assert.Equal("Básico", nivel.Descricao);
            nivel.Descricao = "Inicial";
            nivel.Alterar();
            Assert.Equal("Inicial", new BusNiveis().Dados().Tables[0].Rows[0]["Descricao"]);

            new BusGrupos { IdNivel = 1, Grupo = "Vendas", Observacoes = "", Ativo = false }.Inserir();
            // Id 1 relies on the first group in this database being numbered 1.
            var grupo = new BusGrupos { IdGrupo = 1 };
            grupo.Pesquisar();
            Assert.True(grupo.ObteveRetorno);
            // Inserted with Ativo false, so it stays out of DadosAtivo until the change below.
            Assert.Empty(new BusGrupos().DadosAtivo().Tables[0].Rows);
            grupo.Ativo = true;
            grupo.Alterar();
            Assert.Single(new BusGrupos().DadosAtivo().Tables[0].Rows);
            var semGrupo = new BusGrupos { IdGrupo = 99 };
            semGrupo.Pesquisar();
            Assert.False(semGrupo.ObteveRetorno);
            grupo.Excluir();
            Assert.Empty(new BusGrupos().Dados().Tables[0].Rows);

            new BusTiposAcoes { TipoAcao = "Menu", Observacoes = "" }.Inserir();
            var tipo = new BusTiposAcoes { IdTipoAcao = 1 };
            tipo.Pesquisar();
            Assert.Equal("Menu", tipo.TipoAcao);
            tipo.Excluir();
            Assert.Empty(new BusTiposAcoes().Dados().Tables[0].Rows);

            new BusTiposAcoes { TipoAcao = "Aplicação", Observacoes = "" }.Inserir();
            // Inserting an application also creates its root action, keyed by the executable and
            // of type 9, as the asserts below check. For that reason the only action type left is
            // renumbered to 9 first.
            Sql("usuarios.mdb", "update TiposAcoes set idTipoAcao = 9");
            new BusAplicacoes { AplicacaoPT = "Orçamentos", AplicacaoEN = "Budgets", AplicacaoES = "", Executavel = "orc.exe", Parametros = "", Observacoes = "", Ativa = true, Principal = true }.Inserir();
            var app = new BusAplicacoes { AplicacaoPT = "Orçamentos" };
            // Found by AplicacaoPT, the only field set.
            app.PesquisarPorChave();
            Assert.True(app.ObteveRetorno);
            var raiz = new BusAcoes { Chave = "orc.exe" };
            raiz.PesquisarPorChave();
            Assert.Equal(9, raiz.IdTipoAcao);
            Assert.Equal(app.IdAplicacao, raiz.IdAplicacao);
            app.Ativa = false;
            app.Alterar();
            Assert.Empty(new BusAplicacoes().DadosAtivo().Tables[0].Rows);
            app.Excluir();
            var semApp = new BusAplicacoes { IdAplicacao = app.IdAplicacao };
            semApp.Pesquisar();
            Assert.False(semApp.ObteveRetorno);
        }
            [Fact]
        public void ArvoreDeAcoesEMenuDoNavegador()
        {
            Aplicacao();
            // Ordem follows the type id, so type 1 sorts before type 3.
            Sql("usuarios.mdb", "update TiposAcoes set Ordem = idTipoAcao");
            // Tree: mnuArquivo at the root, mnuAbrir and the hidden mnuOculto under it, and
            // frmAbrir.Salvar under mnuAbrir.
            int menu = NovaAcao(1, "mnuArquivo");
            int abrir = NovaAcao(3, "mnuAbrir", menu);
            int oculto = NovaAcao(3, "mnuOculto", menu, false);
            int form = NovaAcao(2, "frmAbrir.Salvar", abrir);

            var raiz = new BusAcoes { IdAcao = menu };
            raiz.Pesquisar();
            Assert.Equal(menu, raiz.IdAcaoPai);
            // Counts both children of the menu, the hidden one included, but not the grandchild.
            Assert.Equal(2, raiz.PesquisarFilhos());
            var filho = new BusAcoes { Chave = "mnuAbrir" };
            filho.PesquisarPorChave();
            Assert.Equal(menu, filho.IdAcaoPai);
            filho.AcaoPT = "Abrir...";
            filho.Alterar();
            Assert.Equal("Abrir...", new BusAcoes { IdAcao = abrir }.DadosByChave().Tables[0].Rows[0]["AcaoPT"]);

            Assert.Single(new BusAcoes().DadosArvore(0, 0).Tables[0].Rows);
            Assert.Empty(new BusAcoes().DadosArvore(1, 1).Tables[0].Rows);
            Assert.Equal(3, new BusAcoes().DadosArvore(2, 1).Tables[0].Rows.Count);
            // With 3 and the menu id, the rows are the menu itself and then its two children in
            // insertion order; the grandchild is left out.
            Assert.Equal(new object[] { menu, abrir, oculto }, new BusAcoes().DadosArvore(3, menu).Tables[0].Rows.Cast<DataRow>().Select(r => (object)System.Convert.ToInt32(r["idAcao"])));
            DataTable grid = new BusAcoes().DadosGrid().Tables[0];
            // AcaoPai holds the parent's AcaoPT, so the grandchild shows the renamed text.
            Assert.Equal("Abrir...", grid.Select("idAcao = " + form)[0]["AcaoPai"]);

            int usuario = NovoUsuario("maria", "x");
            // DadosArvoreNavegador takes the user from this static value.
            BusPermissoes.IdUsuario = usuario;
            new BusGrupos { IdNivel = 1, Grupo = "Projetistas", Observacoes = "", Ativo = true }.Inserir();
            // Group 1 holds all four actions, and the user's own row denies mnuAbrir.
            new BusAcoesGrupos { IdGrupo = 1 }.InserirGruposAcoes(new List<int> { menu, abrir, oculto, form });
            new BusAcoesUsuarios { IdAcao = abrir, IdUsuario = usuario, Permitir = false }.Inserir();
            Assert.Single(new BusAcoes().DadosArvoreNavegador(1, "1").Tables[0].Rows);
            DataTable menuUsuario = new BusAcoes { IdAplicacao = 1 }.DadosArvoreNavegador(2, "'1'").Tables[0];
            // Only the menu is left. mnuAbrir is denied, mnuOculto has Exibir false, and
            // frmAbrir.Salvar, which sits under the denied action, is absent as well. The row also
            // carries the application's Executavel.
            Assert.Equal(new object[] { menu }, menuUsuario.Rows.Cast<DataRow>().Select(r => (object)System.Convert.ToInt32(r["idAcao"])));
            Assert.Equal("Arquitetura3D.exe", menuUsuario.Rows[0]["Executavel"]);
            // An action the user has through a group and also by a grant of its own is listed once.
            new BusAcoesUsuarios { IdAcao = menu, IdUsuario = usuario, Permitir = true }.Inserir();
            Assert.Single(new BusAcoes { IdAplicacao = 1 }.DadosArvoreNavegador(2, "'1'").Tables[0].Rows);

            new BusAcoes { IdAcao = form }.Excluir();
            var excluida = new BusAcoes { IdAcao = form };
            excluida.Pesquisar();
            Assert.False(excluida.ObteveRetorno);
        }

        [Fact]
        public void GruposDoUsuarioEUsuariosDoGrupo()
        {
            int ana = NovoUsuario("ana", "x"), bia = NovoUsuario("bia", "x");
            // InserirGruposUsuario sets the groups of one user, and InserirUsuariosGrupo sets the
            // users of one group. No group rows are inserted in this test, only links by id.
            new BusGruposUsuarios { IdUsuario = ana }.InserirGruposUsuario(new List<int> { 1, 2 });
            new BusGruposUsuarios { IdGrupo = 3 }.InserirUsuariosGrupo(new List<int> { ana, bia });
            // Adding ana to group 3 kept her groups 1 and 2.
            Assert.Equal(new List<int> { 1, 2, 3 }, new BusGruposUsuarios { IdUsuario = ana }.PesquisarGrupoPorUsuario());
            Assert.Equal(2, new BusGruposUsuarios { IdGrupo = 3 }.DadosPorGrupo().Tables[0].Rows.Count);
            // Replaces ana's whole list, so she also leaves group 3, while bia stays in it.
            new BusGruposUsuarios { IdUsuario = ana }.InserirGruposUsuario(new List<int> { 2 });
            Assert.Equal(new List<int> { 2 }, new BusGruposUsuarios { IdUsuario = ana }.PesquisarGrupoPorUsuario());

            Aplicacao();
            int a1 = NovaAcao(3, "a1"), a2 = NovaAcao(3, "a2");
            new BusAcoesGrupos { IdGrupo = 2 }.InserirGruposAcoes(new List<int> { a1, a2 });
            new BusAcoesGrupos { IdGrupo = 3 }.InserirGruposAcoes(new List<int> { a2 });
            Assert.Equal(2, new BusAcoesGrupos { IdGrupo = 2 }.DadosPorGrupo().Tables[0].Rows.Count);
            // Bia is only in group 3, which holds just a2.
            Assert.Single(new BusAcoesGrupos().DadosPorGrupoUsuario(bia).Tables[0].Rows);

            new BusAcoesUsuarios { IdAcao = a1, IdUsuario = bia, Permitir = false }.Inserir();
            new BusAcoesUsuarios { IdAcao = a2, IdUsuario = ana, Permitir = true }.Inserir();
            DataTable daBia = new BusAcoesUsuarios { IdUsuario = bia }.DadosGridUsuario().Tables[0];
            // Only bia's own row, the denial of a1, appears; ana's grant is not included.
            Assert.Single(daBia.Rows);
            Assert.Equal(false, daBia.Rows[0]["Permitir"]);
            var direito = new BusAcoesUsuarios { IdAcaoUsuario = System.Convert.ToInt32(daBia.Rows[0]["idAcaoUsuario"]) };
            direito.Pesquisar();
            Assert.True(direito.ObteveRetorno);
            Assert.Equal(a1, direito.IdAcao);
            // Excluir takes a list of idAcaoUsuario values.
            direito.Excluir(new List<int> { direito.IdAcaoUsuario });
            Assert.Empty(new BusAcoesUsuarios { IdUsuario = bia }.DadosGridUsuario().Tables[0].Rows);
        }

        [Fact]
        public void AcoesExportadasSaoImportadasEmOutroBanco()
        {
            Aplicacao();
            int menu = NovaAcao(1, "mnuArquivo");
            int abrir = NovaAcao(3, "mnuAbrir", menu);
            int editar = NovaAcao(1, "mnuEditar");
            int copiar = NovaAcao(3, "mnuCopiar", editar);
            // The trailing backslash is trimmed so that each joined path has a single separator.
            string arquivo = dados.TrimEnd('\\') + "/acoes.xml", todas = dados.TrimEnd('\\') + "/todas.xml", orfa = dados.TrimEnd('\\') + "/orfa.xml";
            // DadosExportar takes the ids as comma-separated text. The three files hold a parent
            // with its child, both trees, and the child alone without its parent.
            new BusAcoes().DadosExportar(menu + "," + abrir).WriteXml(arquivo);
            new BusAcoes().DadosExportar(menu + "," + abrir + "," + editar + "," + copiar).WriteXml(todas);
            new BusAcoes().DadosExportar(abrir.ToString()).WriteXml(orfa);

            // The field and the static both move to a fresh folder, so Sql and Achar read the new
            // database too; Aplicacao then seeds application 1 and the types there.
            BusPermissoes.DiretorioDados = dados = Bancos.Pasta();
            Aplicacao();
            // A child whose parent is neither stored nor earlier in the file ends the import, and nothing is saved.
            Assert.Contains("Ação Pai não cadastrada", Assert.Throws<System.Exception>(() => new BusAcoes().ImportarAcoes(orfa)).Message);
            Assert.False(Achar("mnuAbrir").ObteveRetorno);
            // The result pairs two counts with "|": 2|2 for this two-action file into an empty
            // database, and 4|2 below for the four-action file when two of its actions are already
            // stored.
            Assert.Equal("2|2", new BusAcoes().ImportarAcoes(arquivo));
            BusAcoes importada = Achar("mnuAbrir"), pai = Achar("mnuArquivo");
            // The child points at the parent's id in the new database, and the parent is again its
            // own parent.
            Assert.Equal(pai.IdAcao, importada.IdAcaoPai);
            Assert.Equal(pai.IdAcao, pai.IdAcaoPai);
            // Two rows in all, which confirms the failed import stored nothing.
            Assert.Equal(2, new BusAcoes().Dados().Tables[0].Rows.Count);

            // Into a database that already holds some of them, the new ones still hang under their own parents.
            Assert.Equal("4|2", new BusAcoes().ImportarAcoes(todas));
            BusAcoes copia = Achar("mnuCopiar"), edicao = Achar("mnuEditar");
            Assert.Equal(edicao.IdAcao, copia.IdAcaoPai);
            Assert.Equal(edicao.IdAcao, edicao.IdAcaoPai);
        }

        /// <summary>
        /// Loads an action by key from the current folder's database; ObteveRetorno on the result
        /// tells whether the action exists.
        /// </summary>
        private static BusAcoes Achar(string chave)
        {
            var acao = new BusAcoes { Chave = chave };
            acao.PesquisarPorChave();
            return acao;
        }
    }
}
