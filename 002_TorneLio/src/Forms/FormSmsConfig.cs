/*
 * Loads the two registration SMS texts from the settings when the form opens and writes both back
 * on save. It also lists the SMS sendings, newest first, and for the selected sending the messages
 * it sent. Load binds the master grid dgvDatas to a table. Each selection change there rebinds the
 * detail grid dgvEnviados, filtered by the hidden id of the current row. Both grids come from one
 * helper whose columns bind by property name, so cells show data only where the returned tables
 * have matching column names. Data-layer failures are shown with the text left in
 * GlobalDesktop.msg.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TorneLio.Entidades;
using TorneLio.Negocios;

namespace TorneLio.Forms
{
    /// <summary>
    /// Edits the two SMS texts for registrations kept in the settings row, and shows the SMS send
    /// history: the sendings and, for the selected one, the messages sent.
    /// </summary>
    public class FormSmsConfig : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private Label label1;
        private Label label2;
        private TextBox txtPadrao;
        private TextBox txtPersonalizado;
        private Button btnSalvar;
        private Label label3;
        private DataGridView dgvDatas;
        private Label label4;
        private DataGridView dgvEnviados;

        private IContainer components = null;

        public FormSmsConfig()
        {
            InitializeComponent();
        }

        private void FormSmsConfig_Load(object sender, EventArgs e)
        {
            Configs c = new Configs();
            c = c.carregarSMSInscricoes(BancoDados.tipoConexao);
            // A null result means the load failed. The text boxes stay blank, but the history
            // below is still loaded.
            if (c == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                txtPadrao.Text = c.sms_texto_inscricoes_padrao;
                txtPersonalizado.Text = c.sms_texto_inscricoes_person;
            }

            SMSDatas datas = new SMSDatas();
            // AutoGenerateColumns is turned off before binding, so only the columns built by
            // novaGrade appear.
            dgvDatas.AutoGenerateColumns = false;
            // The empty filter and the order clause list every sending, newest first.
            // carregarEnviados is then called directly so the detail grid matches whichever row is
            // current after binding.
            dgvDatas.DataSource = datas.listarTable(BancoDados.tipoConexao, "", " order by data desc");
            carregarEnviados();
        }

        /// <summary>
        /// With no current row, as in an empty history, the detail grid is unbound. Otherwise the
        /// selected id goes into the where clause: a sending with id 12 gives " where id_sms_datas
        /// = 12".
        /// </summary>
        private void carregarEnviados()
        {
            dgvEnviados.AutoGenerateColumns = false;
            if (dgvDatas.CurrentRow == null)
            {
                dgvEnviados.DataSource = null;
                return;
            }

            // ColumnId is the name novaGrade derives from the property id. Its cell text is
            // converted with Validacoes.valorInt before it is placed in the filter.
            int id = Validacoes.valorInt(dgvDatas.CurrentRow.Cells["ColumnId"].Value.ToString());
            SMSEnviados enviados = new SMSEnviados();
            dgvEnviados.DataSource = enviados.listarTable(BancoDados.tipoConexao, " where id_sms_datas = " + id.ToString(), "");
        }

        private void dgvDatas_SelectionChanged(object sender, EventArgs e)
        {
            carregarEnviados();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            Configs c = new Configs();
            // Both texts are written together and saved as typed (not trimmed). The statement
            // binds every setting's parameter, so the unused number is filled too.
            c.sms_texto_inscricoes_padrao = txtPadrao.Text;
            c.sms_texto_inscricoes_person = txtPersonalizado.Text;
            c.celular_whats_enviar = "";

            // False means failure, with the reason in GlobalDesktop.msg. The entered texts stay in
            // the boxes, so the user can retry.
            if (!c.atualizarSMSInscricoes(BancoDados.tipoConexao, c))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("Textos de SMS salvos com sucesso!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// The three arrays are paired by index. Each column name is "Column" plus the property
        /// with its first letter upper-cased, so "funcionario" becomes ColumnFuncionario.
        /// MultiSelect is off, so the current row is the only selection.
        /// </summary>
        private DataGridView novaGrade(string[] propriedades, string[] titulos, int[] larguras)
        {
            DataGridView grade = new DataGridView();
            grade.AllowUserToAddRows = false;
            grade.AllowUserToDeleteRows = false;
            grade.ReadOnly = true;
            grade.RowHeadersVisible = false;
            grade.MultiSelect = false;
            grade.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grade.BackgroundColor = Color.White;
            for (int n = 0; n < propriedades.Length; n++)
            {
                DataGridViewTextBoxColumn coluna = new DataGridViewTextBoxColumn();
                coluna.Name = "Column" + char.ToUpper(propriedades[n][0]) + propriedades[n].Substring(1);
                coluna.DataPropertyName = propriedades[n];
                coluna.HeaderText = titulos[n];
                // A width of 0 marks a hidden column.
                coluna.Visible = larguras[n] > 0;
                if (coluna.Visible)
                    coluna.Width = larguras[n];
                grade.Columns.Add(coluna);
            }
            return grade;
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitulo = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtPadrao = new TextBox();
            this.txtPersonalizado = new TextBox();
            this.btnSalvar = new Button();
            this.label3 = new Label();
            this.dgvDatas = novaGrade(
                new[] { "id", "data", "tipo", "funcionario", "status", "qtdade", "invalidos" },
                new[] { "Id", "Data", "Tipo", "Funcionário", "Status", "Quantidade", "Inválidos" },
                new[] { 0, 115, 40, 110, 70, 75, 65 });
            this.label4 = new Label();
            this.dgvEnviados = novaGrade(
                new[] { "data", "telefone", "status", "mensagem", "contrato", "inscricao" },
                new[] { "Data", "Telefone", "Status", "Mensagem", "Contrato", "Inscrição" },
                new[] { 115, 95, 70, 200, 70, 70 });
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(55, 71, 79);
            this.panel1.Controls.Add(this.lblTitulo);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(900, 36);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.White;
            this.lblTitulo.Location = new Point(10, 8);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Text = "Painel SMS.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 40);
            this.label1.Name = "label1";
            this.label1.Text = "Texto padrão (inscrições):";
            // 
            // txtPadrao
            // 
            this.txtPadrao.Location = new Point(13, 56);
            this.txtPadrao.Multiline = true;
            this.txtPadrao.Name = "txtPadrao";
            this.txtPadrao.ScrollBars = ScrollBars.Vertical;
            this.txtPadrao.Size = new Size(360, 60);
            this.txtPadrao.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(387, 40);
            this.label2.Name = "label2";
            this.label2.Text = "Texto personalizado (inscrições):";
            // 
            // txtPersonalizado
            // 
            this.txtPersonalizado.Location = new Point(387, 56);
            this.txtPersonalizado.Multiline = true;
            this.txtPersonalizado.Name = "txtPersonalizado";
            this.txtPersonalizado.ScrollBars = ScrollBars.Vertical;
            this.txtPersonalizado.Size = new Size(360, 60);
            this.txtPersonalizado.TabIndex = 1;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new Point(760, 56);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(127, 60);
            this.btnSalvar.TabIndex = 2;
            this.btnSalvar.Text = "Salvar Textos";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(13, 124);
            this.label3.Name = "label3";
            this.label3.Text = "Histórico de envios:";
            // 
            // dgvDatas
            // 
            this.dgvDatas.Location = new Point(13, 140);
            this.dgvDatas.Name = "dgvDatas";
            this.dgvDatas.Size = new Size(430, 172);
            this.dgvDatas.TabIndex = 3;
            this.dgvDatas.SelectionChanged += new EventHandler(this.dgvDatas_SelectionChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(457, 124);
            this.label4.Name = "label4";
            this.label4.Text = "SMS enviados no envio selecionado:";
            // 
            // dgvEnviados
            // 
            this.dgvEnviados.Location = new Point(457, 140);
            this.dgvEnviados.Name = "dgvEnviados";
            this.dgvEnviados.Size = new Size(430, 172);
            this.dgvEnviados.TabIndex = 4;
            // 
            // FormSmsConfig
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 322);
            this.Controls.Add(this.dgvEnviados);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dgvDatas);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.txtPersonalizado);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPadrao);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.MaximizeBox = false;
            this.Name = "FormSmsConfig";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Painel SMS";
            this.Load += new EventHandler(this.FormSmsConfig_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
