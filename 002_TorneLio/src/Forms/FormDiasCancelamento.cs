/*
 * On open, reads the days-for-cancellation setting through Configs.carregarDiasInscricao into a
 * numeric box. Salvar writes the value back with atualizarDiasInscricao and reports
 * GlobalDesktop.msg when the update returns false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Componentes;
using TorneLio.Entidades;
using TorneLio.Negocios;

namespace TorneLio.Forms
{
    /// <summary>
    /// Edits the number of days for cancelling registrations, kept in the settings row.
    /// </summary>
    public class FormDiasCancelamento : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private Label label1;
        private TextBoxInt txtDias;
        private Panel panel2;
        private Button btnSalvar;
        private Button btnCancelar;

        private IContainer components = null;

        public FormDiasCancelamento()
        {
            InitializeComponent();
        }

        private void FormDiasCancelamento_Load(object sender, EventArgs e)
        {
            // A failed query gives 0 as well.
            Configs c = new Configs();
            int dias = c.carregarDiasInscricao(BancoDados.tipoConexao);
            // Shown as plain digits; the box's own formatting decides how it is displayed.
            txtDias.Text = dias.ToString();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // TextBoxInt shows thousands with a "." (e.g. "1.234"), which int parsing refuses.
            int dias = Validacoes.valorInt(txtDias.Text.Replace(".", ""));

            Configs c = new Configs();
            // False means the update failed; the reason is read from GlobalDesktop.msg, not from
            // the return value.
            if (!c.atualizarDiasInscricao(BancoDados.tipoConexao, dias))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The form stays open after a successful save; only Fechar closes it.
            MessageBox.Show("Dias para cancelamento salvos com sucesso!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// panel1 docks to the top and panel2 to the bottom, while the label and text box sit at
        /// fixed positions between them; maximize and minimize are turned off for this fixed-size
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitulo = new Label();
            this.label1 = new Label();
            this.txtDias = new TextBoxInt();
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
            this.lblTitulo.Text = "Inscrições - Dias para Cancelamento.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 66);
            this.label1.Name = "label1";
            this.label1.Text = "Dias para cancelamento:";
            // 
            // txtDias
            // 
            this.txtDias.Location = new Point(170, 63);
            this.txtDias.Name = "txtDias";
            this.txtDias.Size = new Size(80, 21);
            this.txtDias.TabIndex = 0;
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
            // FormDiasCancelamento
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 160);
            this.Controls.Add(this.txtDias);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDiasCancelamento";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Inscrições - Dias para Cancelamento";
            this.Load += new EventHandler(this.FormDiasCancelamento_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
