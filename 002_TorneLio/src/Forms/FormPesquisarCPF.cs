/*
 * Looks up one CPF typed in a masked box and fills three panels from it: the registration labels,
 * the contracts grid and the housing-project grid. The search button is also the form's accept
 * button, so Enter runs it too. It checks the length, wipes every result, then calls the three
 * loaders in turn, each with the same CPF text. Each loader writes its own not-found text in its
 * panel's label. A null list from the contracts or projects query shows the shared error text
 * instead of rows. Both grids come from one helper that builds read-only, full-row-select grids
 * from header and width arrays.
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
    /// Shows, for one typed CPF, the registration, the contracts and the housing projects that
    /// carry it.
    /// </summary>
    public class FormPesquisarCPF : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private Label label1;
        private MaskedTextBox txtCPF;
        private Button btnPesquisar;
        private GroupBox grpInscricao;
        private Label lblInscricao;
        private Label lblSituacao;
        private Label lblTitular1;
        private Label lblTitular2;
        private GroupBox grpContratos;
        private Label lblContratos;
        private DataGridView dgvContratos;
        private GroupBox grpEmpreendimentos;
        private Label lblEmpreendimentos;
        private DataGridView dgvEmpreendimentos;

        private IContainer components = null;

        public FormPesquisarCPF()
        {
            InitializeComponent();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            // The CPF is passed to all three loaders exactly as read here, with the mask's
            // separators included.
            string cpf = txtCPF.Text.Trim();

            // 14 is the length of the mask "999,999,999-99" with its separators.
            if (cpf.Length != 14)
            {
                MessageBox.Show("CPF:" + cpf + " inválido, verifique.", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Clearing first means that a panel whose loader returns early stays empty instead of
            // showing the previous CPF's data.
            limparTela();
            // The three loads do not depend on each other: an early return in one does not stop
            // the next.
            carregarInscricao(cpf);
            carregarContratos(cpf);
            carregarEmpreendimentos(cpf);
        }

        /// <summary>
        /// Resets all six result labels and both grids. lblTitular2 must be blanked here because
        /// carregarInscricao only writes it when a second holder exists.
        /// </summary>
        private void limparTela()
        {
            lblInscricao.Text = "";
            lblSituacao.Text = "";
            lblTitular1.Text = "";
            lblTitular2.Text = "";
            lblContratos.Text = "";
            lblEmpreendimentos.Text = "";
            dgvContratos.Rows.Clear();
            dgvEmpreendimentos.Rows.Clear();
        }

        private void carregarInscricao(string cpf)
        {
            // The registration found replaces this instance, which exists only to make the call.
            Inscricoes i = new Inscricoes();
            i = i.pesquisarCPF(BancoDados.tipoConexao, cpf);

            // With no registration the returned object keeps id 0.
            if (i.id == 0)
            {
                lblInscricao.Text = "Nenhuma inscrição encontrada para este CPF.";
                return;
            }

            lblInscricao.Text = "Inscrição Nº " + i.inscricao.ToString();
            lblSituacao.Text = "Situação: " + i.situacao_descricao;
            lblTitular1.Text = "Titular 1: " + i.titular1Nome + "  CPF: " + i.titular1CPF;
            // A second holder is shown only when its id is positive. With 0 the label keeps the
            // blank set by limparTela.
            if (i.id_titular2 > 0)
            {
                lblTitular2.Text = "Titular 2: " + i.titular2Nome + "  CPF: " + i.titular2CPF;
            }
        }

        /// <summary>
        /// The query has three outcomes. Null is a failure, with the reason left in
        /// GlobalDesktop.msg. An empty list writes the not-found text. Anything else adds one grid
        /// row per contract.
        /// </summary>
        private void carregarContratos(string cpf)
        {
            Contratos c = new Contratos();
            List<Contratos> lista = c.pesquisarListaCPF(BancoDados.tipoConexao, cpf);
            if (lista == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (lista.Count == 0)
            {
                lblContratos.Text = "Nenhum contrato encontrado para este CPF.";
                return;
            }

            foreach (Contratos item in lista)
            {
                // Values are added by position, so their order must match the Contrato, Data,
                // Nome, CPF columns built in InitializeComponent. The date is shown in the current
                // culture's short format.
                dgvContratos.Rows.Add(item.contrato, item.data.ToShortDateString(), item.nome, item.cpf);
            }
        }

        private void carregarEmpreendimentos(string cpf)
        {
            EmpreendimentosPessoas ep = new EmpreendimentosPessoas();
            List<EmpreendimentosPessoas> lista = ep.listarCPF(BancoDados.tipoConexao, cpf);
            if (lista == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (lista.Count == 0)
            {
                lblEmpreendimentos.Text = "Nenhum empreendimento encontrado para este CPF.";
                return;
            }

            foreach (EmpreendimentosPessoas item in lista)
            {
                // Six values, in the order of the Empreendimento, Data, Nome, CPF, Cônjuge and CPF
                // Cônjuge columns.
                dgvEmpreendimentos.Rows.Add(item.empreend, item.data_empreend.ToShortDateString(), item.nome, item.cpf, item.nome_conj, item.cpf_conj);
            }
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
        /// Builds a read-only grid with no add or delete row and no row headers. colunas and
        /// larguras are paired by index, so larguras needs at least as many entries as colunas.
        /// Columns are named from their position: the contracts grid gets Column0 to Column3, with
        /// widths 75, 75, 155 and 100.
        /// </summary>
        private DataGridView novaGrade(string[] colunas, int[] larguras)
        {
            DataGridView grade = new DataGridView();
            grade.AllowUserToAddRows = false;
            grade.AllowUserToDeleteRows = false;
            grade.ReadOnly = true;
            grade.RowHeadersVisible = false;
            grade.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grade.BackgroundColor = Color.White;
            for (int n = 0; n < colunas.Length; n++)
            {
                int c = grade.Columns.Add("Column" + n.ToString(), colunas[n]);
                grade.Columns[c].Width = larguras[n];
            }
            return grade;
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitulo = new Label();
            this.label1 = new Label();
            this.txtCPF = new MaskedTextBox();
            this.btnPesquisar = new Button();
            this.grpInscricao = new GroupBox();
            this.lblInscricao = new Label();
            this.lblSituacao = new Label();
            this.lblTitular1 = new Label();
            this.lblTitular2 = new Label();
            this.grpContratos = new GroupBox();
            this.lblContratos = new Label();
            this.dgvContratos = novaGrade(new[] { "Contrato", "Data", "Nome", "CPF" }, new[] { 75, 75, 155, 100 });
            this.grpEmpreendimentos = new GroupBox();
            this.lblEmpreendimentos = new Label();
            this.dgvEmpreendimentos = novaGrade(new[] { "Empreendimento", "Data", "Nome", "CPF", "Cônjuge", "CPF Cônjuge" }, new[] { 120, 75, 130, 100, 120, 100 });
            this.panel1.SuspendLayout();
            this.grpInscricao.SuspendLayout();
            this.grpContratos.SuspendLayout();
            this.grpEmpreendimentos.SuspendLayout();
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
            this.lblTitulo.Text = "Pesquisar CPF em Inscrições, Contratos e Empreendimentos.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 49);
            this.label1.Name = "label1";
            this.label1.Text = "CPF:";
            // 
            // txtCPF
            // 
            this.txtCPF.Location = new Point(50, 46);
            this.txtCPF.Mask = "999,999,999-99";
            this.txtCPF.Name = "txtCPF";
            this.txtCPF.Size = new Size(110, 21);
            this.txtCPF.TabIndex = 0;
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new Point(170, 43);
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new Size(100, 27);
            this.btnPesquisar.TabIndex = 1;
            this.btnPesquisar.Text = "Pesquisar";
            this.btnPesquisar.UseVisualStyleBackColor = true;
            this.btnPesquisar.Click += new EventHandler(this.btnPesquisar_Click);
            // 
            // grpInscricao
            // 
            this.grpInscricao.Controls.Add(this.lblInscricao);
            this.grpInscricao.Controls.Add(this.lblSituacao);
            this.grpInscricao.Controls.Add(this.lblTitular1);
            this.grpInscricao.Controls.Add(this.lblTitular2);
            this.grpInscricao.Location = new Point(13, 74);
            this.grpInscricao.Name = "grpInscricao";
            this.grpInscricao.Size = new Size(874, 66);
            this.grpInscricao.Text = "Inscrição";
            // 
            // lblInscricao
            // 
            this.lblInscricao.Location = new Point(10, 18);
            this.lblInscricao.Name = "lblInscricao";
            this.lblInscricao.Size = new Size(420, 18);
            // 
            // lblSituacao
            // 
            this.lblSituacao.Location = new Point(440, 18);
            this.lblSituacao.Name = "lblSituacao";
            this.lblSituacao.Size = new Size(425, 18);
            // 
            // lblTitular1
            // 
            this.lblTitular1.Location = new Point(10, 40);
            this.lblTitular1.Name = "lblTitular1";
            this.lblTitular1.Size = new Size(420, 18);
            // 
            // lblTitular2
            // 
            this.lblTitular2.Location = new Point(440, 40);
            this.lblTitular2.Name = "lblTitular2";
            this.lblTitular2.Size = new Size(425, 18);
            // 
            // grpContratos
            // 
            this.grpContratos.Controls.Add(this.lblContratos);
            this.grpContratos.Controls.Add(this.dgvContratos);
            this.grpContratos.Location = new Point(13, 146);
            this.grpContratos.Name = "grpContratos";
            this.grpContratos.Size = new Size(430, 168);
            this.grpContratos.Text = "Contratos";
            // 
            // lblContratos
            // 
            this.lblContratos.Location = new Point(10, 18);
            this.lblContratos.Name = "lblContratos";
            this.lblContratos.Size = new Size(410, 18);
            // 
            // dgvContratos
            // 
            this.dgvContratos.Location = new Point(10, 38);
            this.dgvContratos.Name = "dgvContratos";
            this.dgvContratos.Size = new Size(410, 120);
            // 
            // grpEmpreendimentos
            // 
            this.grpEmpreendimentos.Controls.Add(this.lblEmpreendimentos);
            this.grpEmpreendimentos.Controls.Add(this.dgvEmpreendimentos);
            this.grpEmpreendimentos.Location = new Point(457, 146);
            this.grpEmpreendimentos.Name = "grpEmpreendimentos";
            this.grpEmpreendimentos.Size = new Size(430, 168);
            this.grpEmpreendimentos.Text = "Empreendimentos";
            // 
            // lblEmpreendimentos
            // 
            this.lblEmpreendimentos.Location = new Point(10, 18);
            this.lblEmpreendimentos.Name = "lblEmpreendimentos";
            this.lblEmpreendimentos.Size = new Size(410, 18);
            // 
            // dgvEmpreendimentos
            // 
            this.dgvEmpreendimentos.Location = new Point(10, 38);
            this.dgvEmpreendimentos.Name = "dgvEmpreendimentos";
            this.dgvEmpreendimentos.Size = new Size(410, 120);
            // 
            // FormPesquisarCPF
            // 
            this.AcceptButton = this.btnPesquisar;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 322);
            this.Controls.Add(this.grpEmpreendimentos);
            this.Controls.Add(this.grpContratos);
            this.Controls.Add(this.grpInscricao);
            this.Controls.Add(this.btnPesquisar);
            this.Controls.Add(this.txtCPF);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.MaximizeBox = false;
            this.Name = "FormPesquisarCPF";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Pesquisar CPF";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpInscricao.ResumeLayout(false);
            this.grpContratos.ResumeLayout(false);
            this.grpEmpreendimentos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
