/*
 * Lets the logged-in user, identified by Perfil.idUsuario, change their own password. Clicking
 * Salvar runs a chain of checks, and any failed check stops with a message and leaves the form
 * open. A user must be logged in, the user row must load, and the typed current password must hash
 * to the stored senhaCripto. The new password must not be blank and must match the confirmation.
 * Only then is the new hash written through Usuarios.atualizarSenha and the form closed.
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
    /// Changes the password of the logged-in user (Perfil.idUsuario).
    /// </summary>
    public class FormUsuariosSenhas : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txtSenhaAtual;
        private TextBox txtNovaSenha;
        private TextBox txtConfirmar;
        private Panel panel2;
        private Button btnSalvar;
        private Button btnCancelar;

        private IContainer components = null;

        public FormUsuariosSenhas()
        {
            this.InitializeComponent();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // An id of 0 is taken to mean that no one is logged in.
            if (Perfil.idUsuario == 0)
            {
                MessageBox.Show("Nenhum usuário logado!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var u = new Usuarios();
            u = u.carregar(BancoDados.tipoConexao, " where registro = " + Perfil.idUsuario.ToString());
            if (u == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Passwords are compared only as hashes from Validacoes.criptografar, so the typed
            // text must match exactly, with spaces and case included.
            if (Validacoes.criptografar(txtSenhaAtual.Text) != u.senhaCripto)
            {
                MessageBox.Show("Senha atual inválida!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Blankness is tested on the trimmed text, but the untrimmed text is what gets hashed
            // and saved, so " a " is stored with its spaces.
            if (txtNovaSenha.Text.Trim().Length == 0)
            {
                MessageBox.Show("Informe a nova senha!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (txtNovaSenha.Text != txtConfirmar.Text)
            {
                MessageBox.Show("A confirmação não confere com a nova senha!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!u.atualizarSenha(BancoDados.tipoConexao, Perfil.idUsuario, Validacoes.criptografar(txtNovaSenha.Text)))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("Senha alterada com sucesso!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The window closes only here, after a successful update.
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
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

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitulo = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtSenhaAtual = new TextBox();
            this.txtNovaSenha = new TextBox();
            this.txtConfirmar = new TextBox();
            this.panel2 = new Panel();
            this.btnSalvar = new Button();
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
            this.lblTitulo.Text = "Alterar Senha.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 62);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Senha atual.";
            // 
            // txtSenhaAtual
            // 
            this.txtSenhaAtual.Location = new Point(20, 78);
            this.txtSenhaAtual.MaxLength = 50;
            this.txtSenhaAtual.Name = "txtSenhaAtual";
            this.txtSenhaAtual.PasswordChar = '*';
            this.txtSenhaAtual.Size = new Size(300, 21);
            this.txtSenhaAtual.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 108);
            this.label2.Name = "label2";
            this.label2.Size = new Size(80, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Nova senha.";
            // 
            // txtNovaSenha
            // 
            this.txtNovaSenha.Location = new Point(20, 124);
            this.txtNovaSenha.MaxLength = 50;
            this.txtNovaSenha.Name = "txtNovaSenha";
            this.txtNovaSenha.PasswordChar = '*';
            this.txtNovaSenha.Size = new Size(300, 21);
            this.txtNovaSenha.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 154);
            this.label3.Name = "label3";
            this.label3.Size = new Size(130, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "Confirmar nova senha.";
            // 
            // txtConfirmar
            // 
            this.txtConfirmar.Location = new Point(20, 170);
            this.txtConfirmar.MaxLength = 50;
            this.txtConfirmar.Name = "txtConfirmar";
            this.txtConfirmar.PasswordChar = '*';
            this.txtConfirmar.Size = new Size(300, 21);
            this.txtConfirmar.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(55, 71, 79);
            this.panel2.Controls.Add(this.btnSalvar);
            this.panel2.Controls.Add(this.btnCancelar);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 212);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(344, 58);
            this.panel2.TabIndex = 3;
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = SystemColors.Control;
            this.btnSalvar.Font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSalvar.ForeColor = Color.FromArgb(0, 64, 128);
            this.btnSalvar.Location = new Point(20, 6);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(145, 46);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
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
            // FormUsuariosSenhas
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 270);
            this.Controls.Add(this.txtConfirmar);
            this.Controls.Add(this.txtNovaSenha);
            this.Controls.Add(this.txtSenhaAtual);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUsuariosSenhas";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Alterar Senha";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
