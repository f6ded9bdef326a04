/*
 * When Gerar is clicked, builds one inclusive date condition from the two pickers and runs three
 * queries in turn: registrations by registration date, those with situacao 2 by date attended, and
 * updates by date. Each list is bound to its grid with its count shown. A query runs only if the
 * one before it returned a list, so a failure shows one error and leaves all three grids as they
 * were. montarGrade gives the three grids the same read-only setup with fixed columns and a count
 * label above each.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using TorneLio.Entidades;

namespace TorneLio.Forms
{
    /// <summary>
    /// For a date range: the registrations made, those attended and the updates recorded, each
    /// grid with its count.
    /// </summary>
    public class FormInscritosRelatorio1 : Form
    {
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private DateTimePicker dtpInicial;
        private DateTimePicker dtpFinal;
        private Button btnGerar;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBoxInscricoes;
        private GroupBox groupBoxAtendidos;
        private GroupBox groupBoxAtualizacoes;
        private DataGridView gridInscricoes;
        private DataGridView gridAtendidos;
        private DataGridView gridAtualizacoes;
        private Label lblTotalInscricoes;
        private Label lblTotalAtendidos;
        private Label lblTotalAtualizacoes;

        private IContainer components = null;

        public FormInscritosRelatorio1()
        {
            InitializeComponent();
        }

        private void btnGerar_Click(object sender, EventArgs e)
        {
            // The range comes from the pickers only, as ISO dates; both ends are included.
            string periodo = " between '" + dtpInicial.Value.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                + "' and '" + dtpFinal.Value.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";

            Inscricoes inscricoes = new Inscricoes();
            List<Inscricoes> realizadas = inscricoes.listarRelatorio(BancoDados.tipoConexao,
                "where a.data_inscricao" + periodo, " order by a.data_inscricao, a.inscricao");
            // Chained on the previous result, so a failure skips the remaining queries and ends in
            // the single null check below.
            List<Inscricoes> atendidas = realizadas == null ? null : inscricoes.listarRelatorio(BancoDados.tipoConexao,
                "where a.situacao = 2 and a.data_atendido" + periodo, " order by a.data_atendido, a.inscricao");
            List<InscricoesAtualizacoes> atualizacoes = atendidas == null ? null : new InscricoesAtualizacoes().listarRelatorio(
                BancoDados.tipoConexao, " where a.data" + periodo, " order by a.data, a.hora");
            if (atualizacoes == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Binding happens only after all three queries succeeded, so the grids and totals
            // always come from the same run.
            gridInscricoes.DataSource = realizadas;
            lblTotalInscricoes.Text = "Total: " + realizadas.Count.ToString();
            gridAtendidos.DataSource = atendidas;
            lblTotalAtendidos.Text = "Total: " + atendidas.Count.ToString();
            gridAtualizacoes.DataSource = atualizacoes;
            lblTotalAtualizacoes.Text = "Total: " + atualizacoes.Count.ToString();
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
        /// Puts the grid and its count label into the group box and fills the box's cell in the
        /// table layout.
        /// </summary>
        private static void montarGrade(DataGridView grid, GroupBox grupo, Label total, string titulo, params DataGridViewColumn[] colunas)
        {
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            // With generation off, only the columns passed in here appear, whatever other
            // properties the bound objects have.
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = Color.WhiteSmoke;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Columns.AddRange(colunas);
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.RowTemplate.Height = 20;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            total.Dock = DockStyle.Top;
            total.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            total.Height = 20;
            // Shows zero until the first successful Gerar.
            total.Text = "Total: 0";
            grupo.Controls.Add(grid);
            // Added after the grid, the label is docked first and takes the top strip, and the
            // Fill grid takes the space left below it.
            grupo.Controls.Add(total);
            grupo.Dock = DockStyle.Fill;
            grupo.Text = titulo;
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.dtpInicial = new DateTimePicker();
            this.dtpFinal = new DateTimePicker();
            this.btnGerar = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBoxInscricoes = new GroupBox();
            this.groupBoxAtendidos = new GroupBox();
            this.groupBoxAtualizacoes = new GroupBox();
            this.gridInscricoes = new DataGridView();
            this.gridAtendidos = new DataGridView();
            this.gridAtualizacoes = new DataGridView();
            this.lblTotalInscricoes = new Label();
            this.lblTotalAtendidos = new Label();
            this.lblTotalAtualizacoes = new Label();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.White;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dtpInicial);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dtpFinal);
            this.groupBox1.Controls.Add(this.btnGerar);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = Color.FromArgb(0, 64, 128);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(900, 60);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Período.";
            // 
            // label1, dtpInicial, label2, dtpFinal
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 27);
            this.label1.Text = "De:";
            this.dtpInicial.Format = DateTimePickerFormat.Short;
            this.dtpInicial.Location = new Point(45, 23);
            this.dtpInicial.Name = "dtpInicial";
            this.dtpInicial.Size = new Size(110, 21);
            this.dtpInicial.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(175, 27);
            this.label2.Text = "Até:";
            this.dtpFinal.Format = DateTimePickerFormat.Short;
            this.dtpFinal.Location = new Point(210, 23);
            this.dtpFinal.Name = "dtpFinal";
            this.dtpFinal.Size = new Size(110, 21);
            this.dtpFinal.TabIndex = 1;
            // 
            // btnGerar
            // 
            this.btnGerar.Cursor = Cursors.Hand;
            this.btnGerar.Font = new Font("Georgia", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnGerar.Location = new Point(345, 18);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new Size(120, 32);
            this.btnGerar.TabIndex = 2;
            this.btnGerar.Text = "Gerar";
            this.btnGerar.UseVisualStyleBackColor = true;
            this.btnGerar.Click += new EventHandler(this.btnGerar_Click);
            // 
            // the three grids, each in its box with its count above it
            // 
            montarGrade(this.gridInscricoes, this.groupBoxInscricoes, this.lblTotalInscricoes, "Inscrições realizadas.",
                Grades.coluna("inscricao", "Inscrição", 80, ""),
                Grades.coluna("data_inscricao", "Data Inscrição", 100, "dd/MM/yyyy"),
                Grades.coluna("situacao_descricao", "Situação", 100, ""),
                Grades.coluna("titular1Nome", "Titular", 300, ""),
                Grades.coluna("titular1CPF", "CPF", 120, ""));
            montarGrade(this.gridAtendidos, this.groupBoxAtendidos, this.lblTotalAtendidos, "Inscrições atendidas.",
                Grades.coluna("inscricao", "Inscrição", 80, ""),
                Grades.coluna("data_atendido", "Data Atendido", 100, "dd/MM/yyyy"),
                Grades.coluna("data_inscricao", "Data Inscrição", 100, "dd/MM/yyyy"),
                Grades.coluna("titular1Nome", "Titular", 300, ""),
                Grades.coluna("atendimento", "Atendimento", 200, ""));
            montarGrade(this.gridAtualizacoes, this.groupBoxAtualizacoes, this.lblTotalAtualizacoes, "Atualizações.",
                Grades.coluna("inscricao", "Inscrição", 80, ""),
                Grades.coluna("data", "Data", 100, "dd/MM/yyyy"),
                Grades.coluna("hora", "Hora", 60, ""),
                Grades.coluna("funcionario", "Funcionário", 120, ""),
                Grades.coluna("t1Nome", "Titular", 250, ""),
                Grades.coluna("situacao", "Situação", 100, ""),
                Grades.coluna("atualizacoes", "Atualizações", 300, ""));
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.4F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxInscricoes, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxAtendidos, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxAtualizacoes, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // FormInscritosRelatorio1
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 640);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.Name = "FormInscritosRelatorio1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Inscrições / Atendimentos / Atualizações";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
