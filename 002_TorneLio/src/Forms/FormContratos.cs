/*
 * Lists every contract ordered by name when the form loads. When the user selects one, it fills
 * the detail boxes and the instalment and slip grids for that contract. The two locate buttons
 * only move the grid's current cell, and the SelectionChanged this raises is what shows the
 * contract. The carregando flag stops the filling of the grid from doing the same. Each contract
 * row keeps its Contratos object in Tag, and mostrarContrato takes the number, id and fine rate
 * from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Componentes;
using TorneLio.Entidades;

namespace TorneLio.Forms
{
    /// <summary>
    /// Contracts: the list of contracts, located by name or CPF; the selected one shows its data,
    /// its instalments with today's amounts, its property-tax debt and its bank slips.
    /// </summary>
    public class FormContratos : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private TextBox txtNome;
        private MaskedTextBox txtCPF;
        private Button btnLocalizarNome;
        private Button btnLocalizarCPF;
        private DataGridView dgvContratos;
        private GroupBox groupBox2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private TextBox txtContrato;
        private TextBox txtTitular;
        private TextBox txtCPFTitular;
        private TextBox txtSituacao;
        private TextBox txtParcelas;
        private TextBox txtPagas;
        private TextBox txtRestantes;
        private TextBox txtAtrasadas;
        private TextBoxDoubleD2 txtValorRestante;
        private TextBoxDoubleD2 txtValorAtrasado;
        private TextBoxDoubleD2 txtDividaIPTU;
        private Label label14;
        private Label label15;
        private DataGridView dgvParcelas;
        private DataGridView dgvBoletos;

        // While the contract grid is being filled its selection changes are not a user's choice.
        bool carregando = false;

        private IContainer components = null;

        public FormContratos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The contract grid is filled only here, once each time the form opens.
        /// </summary>
        private void FormContratos_Load(object sender, EventArgs e)
        {
            carregarContratos();
        }

        /// <summary>
        /// An empty condition lists all contracts.
        /// </summary>
        private void carregarContratos()
        {
            Contratos contratos = new Contratos();
            List<Contratos> lista = contratos.listar(BancoDados.tipoConexao, "", " order by a.nome");
            if (lista == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Clearing and adding rows raises SelectionChanged, and the flag makes the handler
            // ignore those events.
            carregando = true;
            dgvContratos.Rows.Clear();
            foreach (Contratos c in lista)
            {
                int linha = dgvContratos.Rows.Add(c.contrato, c.nome, c.cpf, c.data.ToShortDateString());
                dgvContratos.Rows[linha].Tag = c;
            }
            // These two calls leave no row current, so nothing is shown until the user picks one.
            // The flag is still set, so the events they raise are ignored too.
            dgvContratos.ClearSelection();
            dgvContratos.CurrentCell = null;
            carregando = false;
        }

        private void dgvContratos_SelectionChanged(object sender, EventArgs e)
        {
            // Closing the form clears the selection too.
            if (carregando || Disposing || dgvContratos.Disposing || dgvContratos.CurrentRow == null)
            {
                return;
            }
            // The Tag holds the Contratos object set in carregarContratos.
            mostrarContrato((Contratos)dgvContratos.CurrentRow.Tag);
        }

        /// <summary>
        /// The grids are emptied first, but the text boxes are overwritten only after both reads
        /// succeed. An error therefore leaves the boxes showing the previous contract.
        /// </summary>
        private void mostrarContrato(Contratos selecionado)
        {
            dgvParcelas.Rows.Clear();
            dgvBoletos.Rows.Clear();

            // Listing every instalment also refreshes the contract's situation columns, so the
            // contract is loaded after it.
            Parcelas parcelas = new Parcelas();
            // This is the same call as in FormBoleto, except that its last argument is false here.
            List<Parcelas> listaParcelas = parcelas.listar(BancoDados.tipoConexao, " where a.contrato = " + selecionado.contrato, " order by a.parcela", false, selecionado.txmulta, false);
            if (listaParcelas == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            foreach (Parcelas p in listaParcelas)
            {
                // pagoBoll fills the Pago check column, and the payment date shows only when pago
                // is 1.
                dgvParcelas.Rows.Add(p.parcela, p.vencto.ToShortDateString(), p.vl_parc.ToString("N2"), p.vl_multa.ToString("N2"),
                    p.vl_juros.ToString("N2"), p.vl_jpoup.ToString("N2"), p.valor_boleto.ToString("N2"), p.pagoBoll,
                    p.pago == 1 ? p.data_pgto.ToShortDateString() : "");
            }

            Contratos c = new Contratos().carregar(BancoDados.tipoConexao, selecionado.id);
            if (c == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            txtContrato.Text = c.contrato.ToString();
            txtTitular.Text = c.nome;
            txtCPFTitular.Text = c.cpf;
            // Only quitado 1 reads QUITADO; any other value, 0 included, reads EM ABERTO.
            txtSituacao.Text = c.quitado == 1 ? "QUITADO" : "EM ABERTO";
            txtParcelas.Text = c.sit_parcelas.ToString();
            txtPagas.Text = c.sit_parcpagas.ToString();
            txtRestantes.Text = c.sit_parcresta.ToString();
            txtAtrasadas.Text = c.sit_parcatrasa.ToString();
            txtValorRestante.Text = c.sit_valorresta.ToString("N2");
            txtValorAtrasado.Text = c.sit_valoratrasa.ToString("N2");

            // The debt is looked up by contract number, not by id.
            double divida = new ImovelDivida().consultarValorDivida(BancoDados.tipoConexao, c.contrato);
            txtDividaIPTU.Text = divida.ToString("N2");

            // As in FormBoleto, a null list ends here without a message of its own.
            List<Boletos> listaBoletos = new Boletos().listar(BancoDados.tipoConexao, " where a.contrato = " + c.contrato, " order by a.registro");
            if (listaBoletos == null)
            {
                return;
            }
            foreach (Boletos b in listaBoletos)
            {
                // This grid shows only the slip total and the payment date, without the breakdown
                // and credit date that FormBoleto shows.
                dgvBoletos.Rows.Add(b.id, b.data.ToShortDateString(), b.vencto.ToShortDateString(), b.parc1, b.parc2, b.parcelas,
                    b.valorbol.ToString("N2"), b.pago == 1, b.pago == 1 ? b.pagto.ToShortDateString() : "");
            }
        }

        /// <summary>
        /// Walks the grid in name order and makes the first match current, which raises
        /// SelectionChanged and shows that contract. An empty box matches nothing and ends in the
        /// not-found message. Typing SIL, for example, picks SILVA before SILVEIRA.
        /// </summary>
        private void btnLocalizarNome_Click(object sender, EventArgs e)
        {
            // Both sides are trimmed and upper-cased, so the letter case of stored names does not
            // matter.
            string localizarNome = txtNome.Text.Trim().ToUpper();

            // The first name in the grid's order that starts with the typed text wins.
            foreach (DataGridViewRow row in dgvContratos.Rows)
            {
                string consultarNome = row.Cells[ColumnNome.Index].Value.ToString().Trim().ToUpper();
                if (localizarNome.Length > 0 && consultarNome.StartsWith(localizarNome))
                {
                    dgvContratos.CurrentCell = row.Cells[ColumnNome.Index];
                    return;
                }
            }
            MessageBox.Show("ERRO, Nome: " + localizarNome + " não localizado...", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The database returns the contracts with this CPF, and the first grid row in name order
        /// whose id is among them becomes current. An empty result gives the not-found message.
        /// </summary>
        private void btnLocalizarCPF_Click(object sender, EventArgs e)
        {
            string localizarCPF = txtCPF.Text.Trim();

            List<Contratos> lista = new Contratos().pesquisarListaCPF(BancoDados.tipoConexao, localizarCPF);
            if (lista == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            foreach (DataGridViewRow row in dgvContratos.Rows)
            {
                // Compared by id, because the returned objects are separate from those held in the
                // Tags.
                if (lista.Any(c => c.id == ((Contratos)row.Tag).id))
                {
                    dgvContratos.CurrentCell = row.Cells[ColumnCPF.Index];
                    return;
                }
            }
            MessageBox.Show("ERRO, CPF: " + localizarCPF + " não localizado...", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// Kept as fields because the locate buttons read ColumnNome.Index and ColumnCPF.Index.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnContrato;
        private DataGridViewTextBoxColumn ColumnNome;
        private DataGridViewTextBoxColumn ColumnCPF;
        private DataGridViewTextBoxColumn ColumnData;

        /// <summary>
        /// Places a label at (x, y) and a read-only white box 19 pixels below it. Contrato at (10,
        /// 18), for example, puts its 90-wide box at (10, 37).
        /// </summary>
        private static void novoCampo(Control pai, Label rotulo, string texto, TextBox caixa, int x, int y, int largura)
        {
            rotulo.AutoSize = true;
            rotulo.Location = new Point(x, y);
            rotulo.Text = texto;
            caixa.Location = new Point(x, y + 19);
            caixa.Size = new Size(largura, 21);
            caixa.ReadOnly = true;
            caixa.BackColor = Color.White;
            pai.Controls.Add(rotulo);
            pai.Controls.Add(caixa);
        }

        /// <summary>
        /// The column orders here must match the Rows.Add calls. Contracts take number, name, CPF
        /// and date. Instalments take nine values ending with the Pago bool and the payment date.
        /// Slips take nine values ending with pago == 1 and the payment date. The Load and
        /// SelectionChanged handlers are also attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitulo = new Label();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtNome = new TextBox();
            this.txtCPF = new MaskedTextBox();
            this.btnLocalizarNome = new Button();
            this.btnLocalizarCPF = new Button();
            this.dgvContratos = Grades.novaGrade("dgvContratos", new Point(10, 108), new Size(1080, 150), true);
            this.ColumnContrato = (DataGridViewTextBoxColumn)Grades.novaColuna("Contrato", 90);
            this.ColumnNome = (DataGridViewTextBoxColumn)Grades.novaColuna("Nome", 560);
            this.ColumnCPF = (DataGridViewTextBoxColumn)Grades.novaColuna("CPF", 150);
            this.ColumnData = (DataGridViewTextBoxColumn)Grades.novaColuna("Data", 100);
            this.groupBox2 = new GroupBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.txtContrato = new TextBox();
            this.txtTitular = new TextBox();
            this.txtCPFTitular = new TextBox();
            this.txtSituacao = new TextBox();
            this.txtParcelas = new TextBox();
            this.txtPagas = new TextBox();
            this.txtRestantes = new TextBox();
            this.txtAtrasadas = new TextBox();
            this.txtValorRestante = new TextBoxDoubleD2();
            this.txtValorAtrasado = new TextBoxDoubleD2();
            this.txtDividaIPTU = new TextBoxDoubleD2();
            this.label14 = new Label();
            this.label15 = new Label();
            this.dgvParcelas = Grades.novaGrade("dgvParcelas", new Point(10, 395), new Size(560, 200), true);
            this.dgvBoletos = Grades.novaGrade("dgvBoletos", new Point(580, 395), new Size(510, 200), true);
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.dgvContratos)).BeginInit();
            ((ISupportInitialize)(this.dgvParcelas)).BeginInit();
            ((ISupportInitialize)(this.dgvBoletos)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(55, 71, 79);
            this.panel1.Controls.Add(this.lblTitulo);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1100, 40);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.White;
            this.lblTitulo.Location = new Point(10, 11);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Text = "Contratos.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtNome);
            this.groupBox1.Controls.Add(this.btnLocalizarNome);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtCPF);
            this.groupBox1.Controls.Add(this.btnLocalizarCPF);
            this.groupBox1.Location = new Point(10, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1080, 58);
            this.groupBox1.Text = "Localizar.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 26);
            this.label1.Text = "Nome:";
            // 
            // txtNome
            // 
            this.txtNome.CharacterCasing = CharacterCasing.Upper;
            this.txtNome.Location = new Point(60, 23);
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new Size(300, 21);
            this.txtNome.TabIndex = 0;
            // 
            // btnLocalizarNome
            // 
            this.btnLocalizarNome.Location = new Point(366, 21);
            this.btnLocalizarNome.Name = "btnLocalizarNome";
            this.btnLocalizarNome.Size = new Size(90, 25);
            this.btnLocalizarNome.TabIndex = 1;
            this.btnLocalizarNome.Text = "Localizar";
            this.btnLocalizarNome.UseVisualStyleBackColor = true;
            this.btnLocalizarNome.Click += new EventHandler(this.btnLocalizarNome_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(490, 26);
            this.label2.Text = "CPF:";
            // 
            // txtCPF
            // 
            this.txtCPF.Location = new Point(530, 23);
            this.txtCPF.Mask = "999,999,999-99";
            this.txtCPF.Name = "txtCPF";
            this.txtCPF.Size = new Size(110, 21);
            this.txtCPF.TabIndex = 2;
            // 
            // btnLocalizarCPF
            // 
            this.btnLocalizarCPF.Location = new Point(646, 21);
            this.btnLocalizarCPF.Name = "btnLocalizarCPF";
            this.btnLocalizarCPF.Size = new Size(90, 25);
            this.btnLocalizarCPF.TabIndex = 3;
            this.btnLocalizarCPF.Text = "Localizar";
            this.btnLocalizarCPF.UseVisualStyleBackColor = true;
            this.btnLocalizarCPF.Click += new EventHandler(this.btnLocalizarCPF_Click);
            // 
            // dgvContratos
            // 
            this.dgvContratos.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnContrato,
            this.ColumnNome,
            this.ColumnCPF,
            this.ColumnData});
            this.dgvContratos.TabIndex = 4;
            this.dgvContratos.SelectionChanged += new EventHandler(this.dgvContratos_SelectionChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new Point(10, 263);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(1080, 112);
            this.groupBox2.Text = "Contrato selecionado.";
            novoCampo(this.groupBox2, this.label3, "Contrato", this.txtContrato, 10, 18, 90);
            novoCampo(this.groupBox2, this.label4, "Titular", this.txtTitular, 110, 18, 380);
            novoCampo(this.groupBox2, this.label5, "CPF", this.txtCPFTitular, 500, 18, 130);
            novoCampo(this.groupBox2, this.label6, "Situação", this.txtSituacao, 640, 18, 110);
            novoCampo(this.groupBox2, this.label13, "Dívida IPTU", this.txtDividaIPTU, 760, 18, 110);
            novoCampo(this.groupBox2, this.label7, "Parcelas", this.txtParcelas, 10, 62, 90);
            novoCampo(this.groupBox2, this.label8, "Pagas", this.txtPagas, 110, 62, 90);
            novoCampo(this.groupBox2, this.label9, "Restantes", this.txtRestantes, 210, 62, 90);
            novoCampo(this.groupBox2, this.label10, "Atrasadas", this.txtAtrasadas, 310, 62, 90);
            novoCampo(this.groupBox2, this.label11, "Valor restante", this.txtValorRestante, 410, 62, 110);
            novoCampo(this.groupBox2, this.label12, "Valor atrasado", this.txtValorAtrasado, 530, 62, 110);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(10, 377);
            this.label14.Text = "Parcelas (valores de hoje).";
            // 
            // dgvParcelas
            // 
            this.dgvParcelas.Columns.AddRange(new DataGridViewColumn[] {
            Grades.novaColuna("Parcela", 50),
            Grades.novaColuna("Vencimento", 75),
            Grades.novaColuna("Valor", 65),
            Grades.novaColuna("Multa", 55),
            Grades.novaColuna("Juros", 55),
            Grades.novaColuna("Poupança", 60),
            Grades.novaColuna("Valor Hoje", 70),
            Grades.novaColuna("Pago", 40, true),
            Grades.novaColuna("Data Pgto", 75)});
            this.dgvParcelas.TabIndex = 5;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(580, 377);
            this.label15.Text = "Boletos.";
            // 
            // dgvBoletos
            // 
            this.dgvBoletos.Columns.AddRange(new DataGridViewColumn[] {
            Grades.novaColuna("Boleto", 45),
            Grades.novaColuna("Emissão", 70),
            Grades.novaColuna("Vencimento", 70),
            Grades.novaColuna("Parc. 1", 45),
            Grades.novaColuna("Parc. 2", 45),
            Grades.novaColuna("Qtde", 40),
            Grades.novaColuna("Valor", 65),
            Grades.novaColuna("Pago", 40, true),
            Grades.novaColuna("Pagamento", 75)});
            this.dgvBoletos.TabIndex = 6;
            // 
            // FormContratos
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1100, 605);
            this.Controls.Add(this.dgvBoletos);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.dgvParcelas);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.dgvContratos);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.Name = "FormContratos";
            this.Text = "Contratos";
            this.Load += new EventHandler(this.FormContratos_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.dgvContratos)).EndInit();
            ((ISupportInitialize)(this.dgvParcelas)).EndInit();
            ((ISupportInitialize)(this.dgvBoletos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
