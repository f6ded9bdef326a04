/*
 * Tests user registration, login and password change by driving the program's windows through Ui
 * and checking both the screen and the stored Usuarios records. Each test clears the static Perfil
 * login first, opens the main window, and works only with users under freshly generated unique
 * names. A finally block then deletes those users and closes the window, so runs don't leave data
 * or logins behind. Messages shown by the forms are captured with Ui.Executar and compared
 * exactly. The helpers at the end log in through the menu's dialog, fill the password form, find
 * and select grid rows, and create, read and delete users directly through the entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorneLio.Entidades;
using TorneLio.Forms;
using TorneLio.Negocios;
using Xunit;

namespace TorneLio.Tests
{
    public class UsuariosTests
    {
        [Fact]
        public void CadastroIncluiUsuarioQueEntraComSeusDireitos()
        {
            // Perfil is static and shared by every test in the run; clearing it here means the
            // menu opens with nobody logged in, whatever an earlier test left.
            Perfil.idUsuario = 0;
            Perfil.usuario = null;
            string nome = Ui.Unico("usu");
            MenuPrincipal menu = Ui.AbrirPrincipal();
            try
            {
                // The handler opens the registration window without blocking, so it is already in
                // OpenForms when the call returns; Single fails if none or more than one is open.
                Ui.Clicar(menu, "cadastroDeUsuáriosToolStripMenuItem_Click");
                FormUsuariosCadastro tela = Application.OpenForms.OfType<FormUsuariosCadastro>().Single();
                Ui.Campo<TextBox>(tela, "txtNome").Text = nome;
                Ui.Campo<TextBox>(tela, "txtNomeCompleto").Text = "Fulano de Tal";
                Ui.Campo<TextBox>(tela, "txtDepartamento").Text = "Habitação";
                Ui.Campo<TextBox>(tela, "txtEmail").Text = "fulano@exemplo.br";
                Ui.Campo<TextBox>(tela, "txtSenha").Text = "abc";
                Ui.Campo<CheckBox>(tela, "chkMutuarios").Checked = true;
                Ui.Campo<CheckBox>(tela, "chkContabil").Checked = true;
                Ui.Campo<CheckBox>(tela, "chkPainelMensagens").Checked = true;
                // Comparing the whole list also proves no other message box appeared during the
                // save.
                Assert.Equal(new[] { "Usuário salvo com sucesso!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
                Assert.NotNull(Linha(tela, nome));

                Usuarios u = Ler(nome);
                // SHA-256("abc"), the standard test vector.
                Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", u.senhaCripto);
                Assert.Equal("fulano@exemplo.br", u.email);
                // The rights are stored as ints, 1 for a checked box: the three checked boxes give
                // 1, while contratos, boletos and inativo, left unchecked, give 0.
                Assert.Equal(new[] { 1, 1, 1, 0, 0, 0 },
                    new[] { u.acesso_mutuarios, u.acesso_contabil, u.painel_mensagens, u.acesso_contratos, u.acesso_boletos, u.inativo });

                // The name is found trimmed and ignoring case.
                Assert.Empty(Entrar(menu, "  " + nome.ToUpper() + " ", "abc"));
                // Perfil holds the record id and the name as stored, not as typed: the typed name
                // was upper-cased and padded with spaces.
                Assert.Equal(u.id, Perfil.idUsuario);
                Assert.Equal(nome, Perfil.usuario);
                Assert.Equal("Fulano de Tal", Perfil.nomeCompleto);
                Assert.Equal("Habitação", Perfil.departamento);
                // The three granted rights surface as inscricoes, acessoContabil and
                // painelMensagens; the other flags, including ones this form never set, stay
                // false.
                Assert.True(Perfil.inscricoes && Perfil.acessoContabil && Perfil.painelMensagens);
                Assert.False(Perfil.contratos || Perfil.contratosBoletos || Perfil.gerenciar_acessos || Perfil.imoveis);

                // The menu follows the login: the label carries the name, and each toolbar or menu
                // item checked here is enabled only where this user holds the matching right.
                Assert.Equal("Usuário: " + nome, Ui.Campo<Label>(menu, "lblUsuario").Text);
                Assert.True(Ui.Campo<ToolStripButton>(menu, "toolStripButtonInscritos").Enabled);
                Assert.True(Ui.Campo<ToolStripMenuItem>(menu, "contratosContábilidadeToolStripMenuItem").Enabled);
                Assert.True(Ui.Campo<ToolStripMenuItem>(menu, "painelSMSToolStripMenuItem").Enabled);
                Assert.False(Ui.Campo<ToolStripButton>(menu, "toolStripButtonContratos").Enabled);
                Assert.False(Ui.Campo<ToolStripMenuItem>(menu, "contratosToolStripMenuItem").Enabled);
                Assert.False(Ui.Campo<ToolStripMenuItem>(menu, "cadastroDeUsuáriosToolStripMenuItem").Enabled);
            }
            finally
            {
                // Cleanup runs even when an assertion fails, so the user row and the static login
                // never leak into other tests.
                Apagar(nome);
                Sair();
                menu.Close();
            }
        }

        [Fact]
        public void CadastroExigeNomeESenhaMantemSenhaEmBrancoESoExcluiConfirmado()
        {
            Perfil.idUsuario = 0;
            Perfil.usuario = null;
            string nome = Ui.Unico("usu");
            MenuPrincipal menu = Ui.AbrirPrincipal();
            try
            {
                Ui.Clicar(menu, "cadastroDeUsuáriosToolStripMenuItem_Click");
                FormUsuariosCadastro tela = Application.OpenForms.OfType<FormUsuariosCadastro>().Single();
                TextBox txtNome = Ui.Campo<TextBox>(tela, "txtNome");
                TextBox txtSenha = Ui.Campo<TextBox>(tela, "txtSenha");

                // Starts from a blank form, so the values typed next are the only input.
                Ui.Clicar(tela, "btnNovo_Click");
                // A name of only spaces is refused like an empty one.
                txtNome.Text = "   ";
                txtSenha.Text = "x1";
                Assert.Equal(new[] { "Informe o nome do usuário!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
                txtNome.Text = nome;
                txtSenha.Text = "";
                Assert.Equal(new[] { "Informe a senha do usuário!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
                // Neither refused save wrote a row.
                Assert.Null(Ler(nome));

                txtSenha.Text = "x1";
                Ui.Campo<CheckBox>(tela, "chkContratos").Checked = true;
                // A successful save clears the form, which the next assertion checks through the
                // name box.
                Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click"));
                Assert.Equal("", txtNome.Text);

                // Selecting the row loads it; an edit with the password blank keeps the stored one.
                Selecionar(tela, nome);
                Assert.Equal(nome, txtNome.Text);
                Assert.Equal("", txtSenha.Text);
                Assert.True(Ui.Campo<CheckBox>(tela, "chkContratos").Checked);
                Ui.Campo<TextBox>(tela, "txtNomeCompleto").Text = "Outro Nome";
                Ui.Campo<TextBox>(tela, "txtEmail").Text = "outro@exemplo.br";
                Ui.Campo<CheckBox>(tela, "chkInativo").Checked = true;
                Ui.Campo<CheckBox>(tela, "chkContratos").Checked = false;
                Assert.Equal(new[] { "Usuário salvo com sucesso!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
                Usuarios u = Ler(nome);
                // criptografar is compared against the stored hash, so this proves the password is
                // still "x1" even though the box was blank on this save.
                Assert.Equal(Validacoes.criptografar("x1"), u.senhaCripto);
                Assert.Equal("Outro Nome", u.nomeCompleto);
                Assert.Equal("outro@exemplo.br", u.email);
                Assert.Equal(1, u.inativo);
                Assert.Equal(0, u.acesso_contratos);

                // A typed password replaces it.
                Selecionar(tela, nome);
                Assert.True(Ui.Campo<CheckBox>(tela, "chkInativo").Checked);
                txtSenha.Text = "y2";
                Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click"));
                Assert.Equal(Validacoes.criptografar("y2"), Ler(nome).senhaCripto);

                Selecionar(tela, nome);
                // Answering No leaves the record in place; one message means only the confirmation
                // box appeared.
                Assert.Single(Ui.Executar(() => Ui.Clicar(tela, "btnExcluir_Click"), DialogResult.No));
                Assert.NotNull(Ler(nome));
                // With Yes the user is removed from the database and from the grid, and still only
                // one box is shown.
                Assert.Single(Ui.Executar(() => Ui.Clicar(tela, "btnExcluir_Click"), DialogResult.Yes));
                Assert.Null(Ler(nome));
                Assert.Null(Linha(tela, nome));
            }
            finally
            {
                // Apagar skips a user that no longer exists, so this cleanup is harmless after the
                // delete above.
                Apagar(nome);
                menu.Close();
            }
        }

        [Fact]
        public void LoginRecusaNomeVazioDesconhecidoInativoESenhaErrada()
        {
            Sair();
            MenuPrincipal menu = Ui.AbrirPrincipal();
            // The users are created after the main window is open, since its Load is what selects
            // the connection type Criar passes on.
            string ativo = Criar("certa", 0);
            string inativo = Criar("certa", 1);
            try
            {
                // Each refused attempt shows exactly one message.
                Assert.Equal(new[] { "Informe o nome do usuário!" }, Entrar(menu, "   ", "certa"));
                Assert.Equal(new[] { "Usuário não cadastrado!" }, Entrar(menu, Ui.Unico("ninguem"), "certa"));
                Assert.Equal(new[] { "Usuário inativo!" }, Entrar(menu, inativo, "certa"));
                Assert.Equal(new[] { "Senha inválida!" }, Entrar(menu, ativo, "errada"));
                // The password check is case-sensitive, unlike the name lookup in the first test.
                Assert.Equal(new[] { "Senha inválida!" }, Entrar(menu, ativo, "CERTA"));
                // No refused attempt changes Perfil or the menu label.
                Assert.Equal(0, Perfil.idUsuario);
                Assert.Null(Perfil.usuario);
                Assert.Equal("Usuário:", Ui.Campo<Label>(menu, "lblUsuario").Text);
            }
            finally
            {
                Apagar(ativo);
                Apagar(inativo);
                menu.Close();
            }
        }

        [Fact]
        public void AlterarSenhaTrocaASenhaDoUsuarioLogado()
        {
            Sair();
            MenuPrincipal menu = Ui.AbrirPrincipal();
            string nome = Criar("velha", 0);
            try
            {
                // An empty list means the login succeeded without any message box.
                Assert.Empty(Entrar(menu, nome, "velha"));
                Ui.Clicar(menu, "alterarSenhaToolStripMenuItem_Click");
                FormUsuariosSenhas tela = Application.OpenForms.OfType<FormUsuariosSenhas>().Single();
                Preencher(tela, "velha", "nova", "nova");
                // On success the password window closes itself.
                Assert.Equal(new[] { "Senha alterada com sucesso!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
                Assert.Empty(Application.OpenForms.OfType<FormUsuariosSenhas>());

                Sair();
                // After logging out, the old password no longer works and the new one does.
                Assert.Equal(new[] { "Senha inválida!" }, Entrar(menu, nome, "velha"));
                Assert.Empty(Entrar(menu, nome, "nova"));
                Assert.Equal(Ler(nome).id, Perfil.idUsuario);
            }
            finally
            {
                Apagar(nome);
                Sair();
                menu.Close();
            }
        }

        [Fact]
        public void AlterarSenhaRecusaSemLoginSenhaAtualErradaNovaVaziaEConfirmacaoDiferente()
        {
            Sair();
            MenuPrincipal menu = Ui.AbrirPrincipal();
            string nome = Criar("velha", 0);
            try
            {
                Ui.Clicar(menu, "alterarSenhaToolStripMenuItem_Click");
                FormUsuariosSenhas tela = Application.OpenForms.OfType<FormUsuariosSenhas>().Single();
                Preencher(tela, "velha", "nova", "nova");
                // With Perfil.idUsuario at 0 the save is refused even though all three fields are
                // valid.
                Assert.Equal(new[] { "Nenhum usuário logado!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));

                // Setting the id directly is enough for the form to see a logged-in user; no login
                // dialog is needed.
                Perfil.idUsuario = Ler(nome).id;
                Preencher(tela, "errada", "nova", "nova");
                Assert.Equal(new[] { "Senha atual inválida!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
                // A new password of only spaces is refused like an empty one.
                Preencher(tela, "velha", "  ", "  ");
                Assert.Equal(new[] { "Informe a nova senha!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
                Preencher(tela, "velha", "nova1", "nova2");
                Assert.Equal(new[] { "A confirmação não confere com a nova senha!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));

                // None of the refused attempts changed the stored hash, and the window stays open
                // for another try.
                Assert.Equal(Validacoes.criptografar("velha"), Ler(nome).senhaCripto);
                Assert.Single(Application.OpenForms.OfType<FormUsuariosSenhas>());
            }
            finally
            {
                Apagar(nome);
                Sair();
                menu.Close();
            }
        }

        // Login through the main window's menu; the dialog is filled and OK clicked, and closed
        // if the login was refused. Returns the messages shown. The click is queued to the dialog,
        // so its message boxes are answered by the next ticks (and disposed by Ui.Executar).
        static List<string> Entrar(MenuPrincipal menu, string nome, string senha)
        {
            // The filling runs on a later message-loop turn, after the tick that found the dialog
            // has finished, so the boxes btnEntrar_Click opens are new forms a later tick can
            // find.
            return Ui.Executar(() => Ui.Clicar(menu, "loginUsuárioToolStripMenuItem_Click"), dialogo: f => f.BeginInvoke((Action)(() =>
            {
                Ui.Campo<TextBox>(f, "txtUsuario").Text = nome;
                Ui.Campo<TextBox>(f, "txtSenha").Text = senha;
                Ui.Clicar(f, "btnEntrar_Click");
                // A dialog still visible after the click did not close itself; setting
                // DialogResult ends its modal loop so the menu handler, and with it acao, can
                // return.
                if (f.Visible) f.DialogResult = DialogResult.Cancel;
            })));
        }

        static void Preencher(FormUsuariosSenhas tela, string atual, string nova, string confirmar)
        {
            // All three boxes are set on every call, so text from an earlier attempt never carries
            // over.
            Ui.Campo<TextBox>(tela, "txtSenhaAtual").Text = atual;
            Ui.Campo<TextBox>(tela, "txtNovaSenha").Text = nova;
            Ui.Campo<TextBox>(tela, "txtConfirmar").Text = confirmar;
        }

        static DataGridViewRow Linha(FormUsuariosCadastro tela, string nome)
        {
            // Matches the ColumnNome cell exactly and returns null when no row has that name.
            return Ui.Campo<DataGridView>(tela, "dataGridView1").Rows.Cast<DataGridViewRow>()
                .FirstOrDefault(r => (string)r.Cells["ColumnNome"].Value == nome);
        }

        static void Selecionar(FormUsuariosCadastro tela, string nome)
        {
            // Moving CurrentCell selects the row as a click would, and the form loads that user
            // into its fields, as the checks after each call show.
            Ui.Campo<DataGridView>(tela, "dataGridView1").CurrentCell = Linha(tela, nome).Cells["ColumnNome"];
        }

        // A user with a unique name, written straight through the entity.
        static string Criar(string senha, int inativo)
        {
            // Written through the entity, bypassing the form and its checks; every right keeps the
            // entity's default.
            Usuarios u = new Usuarios();
            u.nome = Ui.Unico("usu");
            u.nomeCompleto = "";
            u.departamento = "";
            u.email = "";
            u.senhaCripto = Validacoes.criptografar(senha);
            u.inativo = inativo;
            // A failed insert fails the test right here rather than in a later lookup.
            Assert.True(u.incluir(BancoDados.tipoConexao, u));
            return u.nome;
        }

        static Usuarios Ler(string nome)
        {
            // Finds the id by listing every user with an empty filter and matching the name
            // exactly, then reloads that record through carregar with a where clause on registro;
            // returns null when no user matches.
            Usuarios u = new Usuarios().listar(BancoDados.tipoConexao, "").FirstOrDefault(x => x.nome == nome);
            return u == null ? null : new Usuarios().carregar(BancoDados.tipoConexao, " where registro = " + u.id);
        }

        static void Apagar(string nome)
        {
            Usuarios u = Ler(nome);
            // Does nothing when the user is not found.
            if (u != null) new Usuarios().excluir(BancoDados.tipoConexao, u.id);
        }

        static void Sair()
        {
            // Logging out is only clearing these two static fields; no window is involved.
            Perfil.idUsuario = 0;
            Perfil.usuario = null;
        }
    }
}
