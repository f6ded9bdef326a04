/*
 * Lets the user check the database connection: on load it shows the server name from BancoDados,
 * and the test button opens a new Conexao, reports its status in a message box and the status
 * label, then disconnects it. The finish button just closes the window.
 */
using TorneLio.DAL;
using TorneLio.Entidades;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormConexao2 : Form
    {
        ConexaoAccess conexaoAcc = new ConexaoAccess();

        private Button cmdFinalizar;
        private Button cmdTestar;
        private Label lblStatus;
        private GroupBox groupBox2;
        private Label lblServidor;
        private IContainer components = null;

        public FormConexao2()
        {
            this.InitializeComponent();
        }

        private void FormConexao_Load(object sender, EventArgs e)
        {
            // The server name is read once, when the form loads, so a later change to
            // BancoDados.servidor shows only after the form is reopened.
            this.lblServidor.Text = "Servidor: " + BancoDados.servidor;
        }

        private void cmdTestar_Click(object sender, EventArgs e)
        {
            Conexao conexao = new Conexao();
            conexao.Conectar(1);
            MessageBox.Show(conexao.status, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // A status that begins with "ERRO" turns the label red; any other status turns it
            // green.
            if (conexao.status.Substring(0, 4) == "ERRO")
                this.lblStatus.ForeColor = Color.Red;
            else
                this.lblStatus.ForeColor = Color.Green;

            lblStatus.Text = "Status: - " + conexao.status;

            // Each click opens and closes its own Conexao.
            conexao.Desconectar();
        }

        private void cmdFinalizar_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormConexao2));
            this.lblStatus = new Label();
            this.cmdFinalizar = new Button();
            this.cmdTestar = new Button();
            this.groupBox2 = new GroupBox();
            this.lblServidor = new Label();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            this.lblStatus.BackColor = Color.White;
            this.lblStatus.Font = new Font("Arial", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lblStatus.ForeColor = Color.FromArgb(0, 64, 128);
            this.lblStatus.Location = new Point(3, 106);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(575, 25);
            this.lblStatus.TabIndex = 48;
            this.lblStatus.Text = "Status:";
            this.lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            this.cmdFinalizar.Cursor = Cursors.Hand;
            this.cmdFinalizar.Font = new Font("Georgia", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cmdFinalizar.ForeColor = Color.FromArgb(0, 64, 128);
            this.cmdFinalizar.Image = Properties.Resources.exit;
            this.cmdFinalizar.Location = new Point(296, 50);
            this.cmdFinalizar.Name = "cmdFinalizar";
            this.cmdFinalizar.Size = new Size(203, 40);
            this.cmdFinalizar.TabIndex = 47;
            this.cmdFinalizar.Text = "Finalizar Configuração";
            this.cmdFinalizar.TextAlign = ContentAlignment.MiddleRight;
            this.cmdFinalizar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdFinalizar.UseVisualStyleBackColor = true;
            this.cmdFinalizar.Click += new EventHandler(this.cmdFinalizar_Click);
            this.cmdTestar.Cursor = Cursors.Hand;
            this.cmdTestar.Font = new Font("Georgia", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cmdTestar.ForeColor = Color.FromArgb(0, 64, 128);
            this.cmdTestar.Image = Properties.Resources.doc_save;
            this.cmdTestar.Location = new Point(81, 50);
            this.cmdTestar.Name = "cmdTestar";
            this.cmdTestar.Size = new Size(203, 40);
            this.cmdTestar.TabIndex = 46;
            this.cmdTestar.Text = "Testar Conexão";
            this.cmdTestar.TextAlign = ContentAlignment.MiddleRight;
            this.cmdTestar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdTestar.UseVisualStyleBackColor = true;
            this.cmdTestar.Click += new EventHandler(this.cmdTestar_Click);
            this.groupBox2.BackColor = Color.White;
            this.groupBox2.Controls.Add(this.lblServidor);
            this.groupBox2.Controls.Add(this.cmdTestar);
            this.groupBox2.Controls.Add(this.cmdFinalizar);
            this.groupBox2.Dock = DockStyle.Top;
            this.groupBox2.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.groupBox2.ForeColor = Color.FromArgb(0, 64, 128);
            this.groupBox2.Location = new Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(580, 103);
            this.groupBox2.TabIndex = 46;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Conexão do Sistema.";
            this.lblServidor.AutoSize = true;
            this.lblServidor.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lblServidor.Location = new Point(11, 21);
            this.lblServidor.Name = "lblServidor";
            this.lblServidor.Size = new Size(0, 15);
            this.lblServidor.TabIndex = 48;
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(580, 174);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblStatus);
            this.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "FormConexao2";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Conexão.";
            this.Load += new EventHandler(this.FormConexao_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
