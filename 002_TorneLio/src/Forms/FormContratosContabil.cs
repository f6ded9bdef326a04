/*
 * On load, fills the date drop-down from the rows of
 * ContratosSituacaoRelatorio.listarTableParcelas, showing each date as text and keeping the
 * DateTime values in datas at the same positions. Gerar maps the selected index back to its
 * DateTime and asks ContratosRelatorio.listarHistorico for that date's instalments, passing the
 * Reajuste check state along. It binds the result to the grid and sums the paid, owed and overdue
 * values into the three labels at the bottom. The combo index and datas must stay in step, since
 * the combo holds only formatted strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using TorneLio.Entidades;

namespace TorneLio.Forms
{
    /// <summary>
    /// For a date of the contract history: every instalment as of that date (paid, owed, overdue)
    /// with the totals, with or without readjustment.
    /// </summary>
    public class FormContratosContabil : Form
    {
        private GroupBox groupBox1;
        private Label label1;
        private ComboBox cmbData;
        private CheckBox chkReajuste;
        private Button btnGerar;
        private Panel panel1;
        private Label lblTotalPago;
        private Label lblTotalDevido;
        private Label lblTotalAtrasado;
        private DataGridView gridParcelas;

        // The history dates behind the combo's items, in the same order.
        List<DateTime> datas = new List<DateTime>();

        private IContainer components = null;

        public FormContratosContabil()
        {
            InitializeComponent();
        }

        private void FormContratosContabil_Load(object sender, EventArgs e)
        {
            // Each row gives one history date, added in the order the query returns it.
            DataTable dt = new ContratosSituacaoRelatorio().listarTableParcelas(BancoDados.tipoConexao);
            foreach (DataRow row in dt.Rows)
            {
                DateTime data = Convert.ToDateTime(row["data"]);
                datas.Add(data);
                cmbData.Items.Add(data.ToString("dd/MM/yyyy"));
            }
            // Preselects the first date returned; with no rows the index stays -1 and Gerar only
            // shows the warning.
            if (cmbData.Items.Count > 0)
                cmbData.SelectedIndex = 0;
        }

        private void btnGerar_Click(object sender, EventArgs e)
        {
            if (cmbData.SelectedIndex < 0)
            {
                MessageBox.Show("Selecione a data do histórico!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Reads the DateTime from datas by position rather than parsing the dd/MM/yyyy combo
            // text.
            DateTime data = datas[cmbData.SelectedIndex];
            // Ordered by contract and instalment: without readjustment each row keeps the value of
            // the contract's last instalment due before the date.
            List<ContratosRelatorio> lista = new ContratosRelatorio().listarHistorico(BancoDados.tipoConexao,
                " where c.data = '" + data.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'",
                " order by c.contrato, p.parcela", data, chkReajuste.Checked);
            // On a database error the entity has already shown the message.
            if (lista == null)
                return;

            // AutoGenerateColumns is false, so only the nine columns built in InitializeComponent
            // show, bound to the list items' properties by name.
            gridParcelas.DataSource = lista;
            // Each total is the plain sum over the listed rows, formatted with two decimals in the
            // current culture; an empty list shows 0.
            lblTotalPago.Text = "Valor Pago: " + lista.Sum(x => x.valorPago).ToString("N2");
            lblTotalDevido.Text = "Valor Devido: " + lista.Sum(x => x.valorDevido).ToString("N2");
            lblTotalAtrasado.Text = "Valor Atrasado: " + lista.Sum(x => x.valorAtrasado).ToString("N2");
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
        /// The grid is added before panel1 and groupBox1, so the two docked panels take the top and
        /// bottom strips and the Fill grid gets the space between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.cmbData = new ComboBox();
            this.chkReajuste = new CheckBox();
            this.btnGerar = new Button();
            this.panel1 = new Panel();
            this.lblTotalPago = new Label();
            this.lblTotalDevido = new Label();
            this.lblTotalAtrasado = new Label();
            this.gridParcelas = new DataGridView();
            ((ISupportInitialize)(this.gridParcelas)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.White;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbData);
            this.groupBox1.Controls.Add(this.chkReajuste);
            this.groupBox1.Controls.Add(this.btnGerar);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = Color.FromArgb(0, 64, 128);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(980, 60);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Histórico dos Contratos.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 27);
            this.label1.Text = "Data:";
            // 
            // cmbData
            // 
            this.cmbData.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbData.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbData.Location = new Point(55, 23);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new Size(120, 23);
            this.cmbData.TabIndex = 0;
            // 
            // chkReajuste
            // 
            this.chkReajuste.AutoSize = true;
            this.chkReajuste.Location = new Point(195, 25);
            this.chkReajuste.Name = "chkReajuste";
            this.chkReajuste.TabIndex = 1;
            this.chkReajuste.Text = "Reajuste";
            this.chkReajuste.UseVisualStyleBackColor = true;
            // 
            // btnGerar
            // 
            this.btnGerar.Cursor = Cursors.Hand;
            this.btnGerar.Font = new Font("Georgia", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnGerar.Location = new Point(300, 18);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new Size(120, 32);
            this.btnGerar.TabIndex = 2;
            this.btnGerar.Text = "Gerar";
            this.btnGerar.UseVisualStyleBackColor = true;
            this.btnGerar.Click += new EventHandler(this.btnGerar_Click);
            // 
            // panel1 (totals)
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.lblTotalPago);
            this.panel1.Controls.Add(this.lblTotalDevido);
            this.panel1.Controls.Add(this.lblTotalAtrasado);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(980, 36);
            this.lblTotalPago.Location = new Point(12, 10);
            this.lblTotalPago.Name = "lblTotalPago";
            this.lblTotalPago.Size = new Size(250, 18);
            this.lblTotalPago.Text = "Valor Pago: 0,00";
            this.lblTotalDevido.Location = new Point(280, 10);
            this.lblTotalDevido.Name = "lblTotalDevido";
            this.lblTotalDevido.Size = new Size(250, 18);
            this.lblTotalDevido.Text = "Valor Devido: 0,00";
            this.lblTotalAtrasado.Location = new Point(548, 10);
            this.lblTotalAtrasado.Name = "lblTotalAtrasado";
            this.lblTotalAtrasado.Size = new Size(250, 18);
            this.lblTotalAtrasado.Text = "Valor Atrasado: 0,00";
            // 
            // gridParcelas
            // 
            this.gridParcelas.AllowUserToAddRows = false;
            this.gridParcelas.AllowUserToDeleteRows = false;
            this.gridParcelas.AutoGenerateColumns = false;
            this.gridParcelas.BackgroundColor = Color.WhiteSmoke;
            this.gridParcelas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridParcelas.Columns.AddRange(new DataGridViewColumn[] {
                Grades.coluna("contrato", "Contrato", 90, ""),
                Grades.coluna("nome", "Nome", 220, ""),
                Grades.coluna("parcela", "Parcela", 55, ""),
                Grades.coluna("parcelaTotal", "Parc. Cont.", 65, ""),
                Grades.coluna("dataVencimento", "Vencimento", 85, "dd/MM/yyyy"),
                Grades.coluna("valorParcela", "Valor Parcela", 90, "N2"),
                Grades.coluna("valorPago", "Valor Pago", 90, "N2"),
                Grades.coluna("valorDevido", "Valor Devido", 90, "N2"),
                Grades.coluna("valorAtrasado", "Valor Atrasado", 95, "N2")});
            this.gridParcelas.Dock = DockStyle.Fill;
            this.gridParcelas.Name = "gridParcelas";
            this.gridParcelas.ReadOnly = true;
            this.gridParcelas.RowHeadersVisible = false;
            this.gridParcelas.RowTemplate.Height = 20;
            this.gridParcelas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridParcelas.TabIndex = 3;
            // 
            // FormContratosContabil
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(980, 560);
            this.Controls.Add(this.gridParcelas);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.Name = "FormContratosContabil";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Contratos - Contábilidade";
            this.Load += new EventHandler(this.FormContratosContabil_Load);
            ((ISupportInitialize)(this.gridParcelas)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
