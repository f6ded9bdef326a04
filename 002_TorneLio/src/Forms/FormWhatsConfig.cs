/*
 * Shows and saves the phone number kept in the settings row as celular_whats_enviar. On load the
 * form reads it through Configs.carregarWhatsEnviar; if that returns null, the form shows an error
 * message and leaves the box empty. Salvar trims the text, rejects a blank value and writes it
 * with Configs.atualizarWhatsEnviar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TorneLio.Entidades;

namespace TorneLio.Forms
{
    /// <summary>
    /// Edits the mobile number WhatsApp messages are sent from, kept in the settings row.
    /// </summary>
    public class FormWhatsConfig : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private Label label1;
        private TextBox txtCelular;
        private Panel panel2;
        private Button btnSalvar;
        private Button btnCancelar;

        private IContainer components = null;

        public FormWhatsConfig()
        {
            InitializeComponent();
        }

        private void FormWhatsConfig_Load(object sender, EventArgs e)
        {
            Configs c = new Configs();
            c = c.carregarWhatsEnviar(BancoDados.tipoConexao);
            if (c == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            txtCelular.Text = c.celular_whats_enviar;
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as blank; any other input is saved trimmed, so " 5511 "
            // is stored as "5511".
            if (txtCelular.Text.Trim() == "")
            {
                MessageBox.Show("Informe o celular para envio.", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Configs c = new Configs();
            if (!c.atualizarWhatsEnviar(BancoDados.tipoConexao, txtCelular.Text.Trim()))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Unlike the password form, a successful save leaves this window open; only Fechar
            // closes it.
            MessageBox.Show("Celular para envio salvo com sucesso!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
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

        /// <summary>
        /// Also wires the Load event, so the stored number is read before the form is first shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitulo = new Label();
            this.label1 = new Label();
            this.txtCelular = new TextBox();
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
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(384, 46);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.White;
            this.lblTitulo.Location = new Point(10, 13);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Text = "Painel WhatsApp.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 66);
            this.label1.Name = "label1";
            this.label1.Text = "Celular para envio:";
            // 
            // txtCelular
            // 
            this.txtCelular.Location = new Point(140, 63);
            this.txtCelular.Name = "txtCelular";
            this.txtCelular.Size = new Size(160, 21);
            this.txtCelular.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(55, 71, 79);
            this.panel2.Controls.Add(this.btnSalvar);
            this.panel2.Controls.Add(this.btnCancelar);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(384, 58);
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = SystemColors.Control;
            this.btnSalvar.Location = new Point(40, 8);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(150, 42);
            this.btnSalvar.TabIndex = 1;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = SystemColors.Control;
            this.btnCancelar.Location = new Point(196, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(150, 42);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Fechar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // FormWhatsConfig
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 160);
            this.Controls.Add(this.txtCelular);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWhatsConfig";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Painel WhatsApp";
            this.Load += new EventHandler(this.FormWhatsConfig_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
