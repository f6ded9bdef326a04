/*
 * On load, lists every contract ordered by contract number and fills each one's
 * valorParcelaInicial with a separate valorInicial call for its financing id. The upper grid then
 * shows the plan's instalment value beside the first instalment's value. The lower grid binds the
 * stored situation table newest first, with columns generated from that table. montarGrade applies
 * the read-only grid styling that both grids share and places each grid inside its titled group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TorneLio.Entidades;

namespace TorneLio.Forms
{
    /// <summary>
    /// Every contract with its financing plan and its first instalment's value side by side, so
    /// contracts whose instalments differ from their plan show; below, the stored situation
    /// snapshots.
    /// </summary>
    public class FormContratosRelatoriosSituacao : Form
    {
        private SplitContainer splitContainer1;
        private GroupBox groupBoxContratos;
        private GroupBox groupBoxSituacao;
        private DataGridView gridContratos;
        private DataGridView gridSituacao;

        private IContainer components = null;

        public FormContratosRelatoriosSituacao()
        {
            InitializeComponent();
        }

        private void FormContratosRelatoriosSituacao_Load(object sender, EventArgs e)
        {
            ContratosRelatorio relatorio = new ContratosRelatorio();
            // On a database error the entity has already shown the message.
            List<ContratosRelatorio> lista = relatorio.listarSituacao(BancoDados.tipoConexao, "", " order by a.contrato");
            if (lista == null)
                return;
            // This runs one extra query per contract, so 200 contracts mean 201 round trips.
            foreach (ContratosRelatorio item in lista)
                item.valorParcelaInicial = relatorio.valorInicial(BancoDados.tipoConexao, item.financiamento);
            // The values are filled before binding, so the grid reads the completed objects.
            gridContratos.DataSource = lista;

            // gridSituacao never turns AutoGenerateColumns off, so it shows whatever columns the
            // returned table carries.
            gridSituacao.DataSource = new ContratosSituacaoRelatorio().listarTable(BancoDados.tipoConexao, "", " order by data desc");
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
        /// Both the grid and its group are docked Fill, so the grid takes the whole group and the
        /// group takes the whole split panel. The group gets a bold font for its title, while the
        /// grid is given a regular font explicitly so its cells do not inherit the bold.
        /// </summary>
        private static void montarGrade(DataGridView grid, GroupBox grupo, string titulo)
        {
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.BackgroundColor = Color.WhiteSmoke;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.RowTemplate.Height = 20;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grupo.Controls.Add(grid);
            grupo.Dock = DockStyle.Fill;
            grupo.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            grid.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            grupo.Text = titulo;
        }

        /// <summary>
        /// With horizontal orientation the two panels stack top and bottom, and SplitterDistance
        /// 360 gives the contracts grid 360 of the 600 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.groupBoxContratos = new GroupBox();
            this.groupBoxSituacao = new GroupBox();
            this.gridContratos = new DataGridView();
            this.gridSituacao = new DataGridView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridContratos: the plan's instalment value beside the first instalment's value
            // 
            montarGrade(this.gridContratos, this.groupBoxContratos, "Contratos: Plano do Financiamento x Valor da 1ª Parcela.");
            this.gridContratos.AutoGenerateColumns = false;
            this.gridContratos.Columns.AddRange(new DataGridViewColumn[] {
                Grades.coluna("contrato", "Contrato", 90, ""),
                Grades.coluna("nome", "Nome", 250, ""),
                Grades.coluna("data", "Data", 85, "dd/MM/yyyy"),
                Grades.coluna("financiamento", "Financiamento", 90, ""),
                Grades.coluna("financiamentoData", "Data Financ.", 85, "dd/MM/yyyy"),
                Grades.coluna("financiamentoParcelasPlano", "Parcelas Plano", 90, ""),
                Grades.coluna("financiamentoParcelasValor", "Valor Parcela Plano", 120, "N2"),
                Grades.coluna("valorParcelaInicial", "Valor 1ª Parcela", 110, "N2")});
            this.gridContratos.Name = "gridContratos";
            // 
            // gridSituacao: the stored snapshots, all their columns
            // 
            montarGrade(this.gridSituacao, this.groupBoxSituacao, "Situação dos Contratos.");
            this.gridSituacao.Name = "gridSituacao";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxContratos);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxSituacao);
            this.splitContainer1.Size = new Size(980, 600);
            this.splitContainer1.SplitterDistance = 360;
            // 
            // FormContratosRelatoriosSituacao
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(980, 600);
            this.Controls.Add(this.splitContainer1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.Name = "FormContratosRelatoriosSituacao";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Contratos - Situação Verificar Erros";
            this.Load += new EventHandler(this.FormContratosRelatoriosSituacao_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
