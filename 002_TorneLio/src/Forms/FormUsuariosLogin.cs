/*
 * Login dialog that checks a typed user name and password against the stored users. The Entrar
 * handler trims the name, loads the whole user list and matches it case-insensitively under the
 * current culture. It then reloads that user's record by numeric id and rejects the user if
 * inactive or if the encrypted typed password differs from the stored one. On success it copies
 * the name and rights flags into static Perfil fields and closes with DialogResult.OK. Each failed
 * check shows a message box and leaves the dialog open, while Cancelar closes it with
 * DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TorneLio.Entidades;
using TorneLio.Negocios;

namespace TorneLio.Forms
{
    /// <summary>
    /// Modal dialog opened by MenuPrincipal.login(): checks the user name and password and fills
    /// Perfil; the main window then enables its menus by the user's rights.
    /// </summary>
    public class FormUsuariosLogin : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private Label label1;
        private Label label2;
        private TextBox txtUsuario;
        private TextBox txtSenha;
        private Panel panel2;
        private Button btnEntrar;
        private Button btnCancelar;

        private IContainer components = null;

        public FormUsuariosLogin()
        {
            this.InitializeComponent();
        }

        private void btnEntrar_Click(object sender, EventArgs e)
        {
            // Trimming before the empty check rejects a name of only spaces. Stored names are
            // trimmed in the comparison too, so typed "ana" matches stored " ANA ".
            string nome = txtUsuario.Text.Trim();
            if (nome.Length == 0)
            {
                MessageBox.Show("Informe o nome do usuário!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The typed name never goes into SQL: the list is loaded and scanned.
            var u = new Usuarios();
            var lista = u.listar(BancoDados.tipoConexao, "");
            // A null list is treated as a load failure, with the error text read from
            // GlobalDesktop.msg.
            if (lista == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // An id of 0 means no match. The loop stops at the first matching name, so if two
            // stored names differ only by case or surrounding spaces, the one earlier in the list
            // wins.
            int id = 0;
            foreach (Usuarios item in lista)
            {
                if (string.Equals(item.nome.Trim(), nome, StringComparison.CurrentCultureIgnoreCase))
                {
                    id = item.id;
                    break;
                }
            }
            if (id == 0)
            {
                MessageBox.Show("Usuário não cadastrado!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The where clause is built from the integer id taken from the list, not from typed
            // text.
            u = u.carregar(BancoDados.tipoConexao, " where registro = " + id.ToString());
            if (u == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (u.inativo == 1)
            {
                MessageBox.Show("Usuário inativo!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Unlike the name, the password is not trimmed, so leading or trailing spaces change
            // the encrypted value and the comparison fails.
            if (Validacoes.criptografar(txtSenha.Text) != u.senhaCripto)
            {
                MessageBox.Show("Senha inválida!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Perfil is written only after every check passes, so a failed attempt leaves any
            // earlier Perfil values unchanged.
            Perfil.idUsuario = u.id;
            Perfil.usuario = u.nome;
            Perfil.nomeCompleto = u.nomeCompleto;
            Perfil.departamento = u.departamento;

            // Each right is an integer flag, and only exactly 1 grants it; 0, 2 or any other value
            // becomes false.
            Perfil.gerenciar_acessos = u.gerenciar_acessos == 1;
            Perfil.inscricoes = u.acesso_mutuarios == 1;
            Perfil.inscricoesReabilitar = u.acesso_reabilitar_mutuarios == 1;
            Perfil.inscricoesReabilitar2 = u.acesso_reabilitar_mutuarios2 == 1;
            Perfil.inscricoesPrioridade = u.inscricao_prioridade == 1;
            Perfil.inscricoesRelatorios = u.acesso_relatorio_mutuarios == 1;
            Perfil.contratos = u.acesso_contratos == 1;
            Perfil.contratosRelatorios = u.acesso_relatorio_contratos == 1;
            Perfil.contratosFinanciamentos = u.acesso_financiamentos == 1;
            Perfil.contratosBoletos = u.acesso_boletos == 1;
            Perfil.imoveis = u.acesso_imoveis == 1;
            Perfil.empreendimentos = u.acesso_empreend == 1;
            Perfil.boletosRetorno = u.acesso_retornocx == 1;
            Perfil.acessoContabil = u.acesso_contabil == 1;
            Perfil.painelMensagens = u.painel_mensagens == 1;
            Perfil.msgIncricoes = u.enviar_msg_inscricoes == 1;
            Perfil.msgContratos = u.enviar_msg_contratos == 1;

            // DialogResult is set before Close so the code that called ShowDialog sees OK.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Escape also reaches this handler, because the form's CancelButton is btnCancelar.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting AcceptButton makes Enter in either text box run the login check, and
        /// PasswordChar masks the password as it is typed.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitulo = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtUsuario = new TextBox();
            this.txtSenha = new TextBox();
            this.panel2 = new Panel();
            this.btnEntrar = new Button();
            this.btnCancelar = new Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(55, 71, 79);
            this.panel1.Controls.Add(this.lblTitulo);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(344, 46);
            this.panel1.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.White;
            this.lblTitulo.Location = new Point(10, 13);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(150, 18);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Acesso ao Sistema.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 62);
            this.label1.Name = "label1";
            this.label1.Size = new Size(54, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Usuário.";
            // 
            // txtUsuario
            // 
            this.txtUsuario.Location = new Point(20, 78);
            this.txtUsuario.MaxLength = 50;
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new Size(300, 21);
            this.txtUsuario.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 108);
            this.label2.Name = "label2";
            this.label2.Size = new Size(44, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Senha.";
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new Point(20, 124);
            this.txtSenha.MaxLength = 50;
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new Size(300, 21);
            this.txtSenha.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(55, 71, 79);
            this.panel2.Controls.Add(this.btnEntrar);
            this.panel2.Controls.Add(this.btnCancelar);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 166);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(344, 58);
            this.panel2.TabIndex = 2;
            // 
            // btnEntrar
            // 
            this.btnEntrar.BackColor = SystemColors.Control;
            this.btnEntrar.Font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnEntrar.ForeColor = Color.FromArgb(0, 64, 128);
            this.btnEntrar.Location = new Point(20, 6);
            this.btnEntrar.Name = "btnEntrar";
            this.btnEntrar.Size = new Size(145, 46);
            this.btnEntrar.TabIndex = 0;
            this.btnEntrar.Text = "Entrar";
            this.btnEntrar.UseVisualStyleBackColor = true;
            this.btnEntrar.Click += new EventHandler(this.btnEntrar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = SystemColors.Control;
            this.btnCancelar.Font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.FromArgb(0, 64, 128);
            this.btnCancelar.Location = new Point(175, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(145, 46);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // FormUsuariosLogin
            // 
            this.AcceptButton = this.btnEntrar;
            this.CancelButton = this.btnCancelar;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 224);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUsuariosLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Login Usuário";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
