/*
 * A search fills the contrato field and both grids, and each grid row keeps its Parcelas or
 * Boletos object in Tag. The generate and pay buttons read those objects instead of the formatted
 * cell text. Both buttons stop early when their grid has nothing to act on. After a successful
 * save, each button reloads the slip grid from the database through carregarBoletos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Componentes;
using TorneLio.Entidades;
using TorneLio.Negocios;

namespace TorneLio.Forms
{
    /// <summary>
    /// Bank slips: a contract found by number and CPF, its unpaid instalments with today's
    /// amounts, a slip saved for the checked ones, the contract's slips and marking one paid.
    /// </summary>
    public class FormBoleto : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBoxInt txtContrato;
        private MaskedTextBox txtCPF;
        private Button btnPesquisar;
        private TextBox txtNome;
        private Label label4;
        private DataGridView dgvParcelas;
        private DataGridViewCheckBoxColumn ColumnMarcar;
        private Label label5;
        private DateTimePicker dtpVencimento;
        private Button btnGerarBoleto;
        private Label label6;
        private DataGridView dgvBoletos;
        private Label label7;
        private Label label8;
        private Label label9;
        private DateTimePicker dtpPagamento;
        private DateTimePicker dtpCredito;
        private TextBoxDoubleD2 txtValorPago;
        private Button btnBaixar;

        // The contract found by the last search; null while none is.
        Contratos contrato = null;

        private IContainer components = null;

        public FormBoleto()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets contrato and both grids first, so after any failed step the form holds no
        /// contract. With the grids empty, btnGerarBoleto_Click finds nothing checked and
        /// btnBaixar_Click finds no current row, so neither reaches code that needs contrato.
        /// </summary>
        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            contrato = null;
            txtNome.Text = "";
            dgvParcelas.Rows.Clear();
            dgvBoletos.Rows.Clear();

            // TextBoxInt shows the number with pt-BR group separators, e.g. "1.234".
            int numero = Validacoes.valorInt(txtContrato.Text.Replace(".", ""));
            // A null result is a database error whose text is in GlobalDesktop.msg, and an object
            // with id 0 means no contract has that number and CPF.
            Contratos c = new Contratos().pesquisarContratoCPF(BancoDados.tipoConexao, numero, txtCPF.Text);
            if (c == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (c.id == 0)
            {
                MessageBox.Show("Contrato não localizado!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The fine rate is not among what pesquisarContratoCPF reads.
            Contratos dados = new Contratos().carregar(BancoDados.tipoConexao, c.id);
            if (dados == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only the fine rate is taken from the full record; the searched object c is the one
            // kept in contrato.
            c.txmulta = dados.txmulta;
            // Set only once both reads have succeeded.
            contrato = c;
            txtNome.Text = c.nome;

            // The fine rate copied above is passed into this call, which is why carregar has to
            // run first.
            List<Parcelas> lista = new Parcelas().listar(BancoDados.tipoConexao, " where a.contrato = " + c.contrato, " order by a.parcela", false, c.txmulta, true);
            if (lista == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            foreach (Parcelas p in lista)
            {
                int linha = dgvParcelas.Rows.Add(false, p.parcela, p.vencto.ToShortDateString(), p.vl_parc.ToString("N2"), p.vl_multa.ToString("N2"),
                    p.vl_juros.ToString("N2"), p.vl_jpoup.ToString("N2"), p.valor_boleto.ToString("N2"));
                // The cells hold N2 text, while the Parcelas object in Tag keeps the numeric
                // amounts that btnGerarBoleto_Click sums.
                dgvParcelas.Rows[linha].Tag = p;
            }

            carregarBoletos();
        }

        /// <summary>
        /// Needs contrato to be set. It runs after a search and after each save or payment,
        /// refilling the slip grid from the database.
        /// </summary>
        private void carregarBoletos()
        {
            dgvBoletos.Rows.Clear();
            // Boletos.listar shows its own error message and returns null.
            List<Boletos> lista = new Boletos().listar(BancoDados.tipoConexao, " where a.contrato = " + contrato.contrato, " order by a.registro");
            if (lista == null)
            {
                return;
            }
            foreach (Boletos b in lista)
            {
                // Payment and credit dates are shown only when pago is 1; any other value leaves
                // both cells blank.
                int linha = dgvBoletos.Rows.Add(b.id, b.data.ToShortDateString(), b.vencto.ToShortDateString(), b.parc1, b.parc2, b.parcelas,
                    b.valorini.ToString("N2"), b.multa.ToString("N2"), b.mora.ToString("N2"), b.poup.ToString("N2"), b.valorbol.ToString("N2"),
                    b.pago == 1, b.pago == 1 ? b.pagto.ToShortDateString() : "", b.pago == 1 ? b.credito.ToShortDateString() : "");
                // btnBaixar_Click reads the slip's id from this Tag.
                dgvBoletos.Rows[linha].Tag = b;
            }
        }

        private void dgvParcelas_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A click on a check box counts at once, not only when the cell is left.
            if (dgvParcelas.IsCurrentCellDirty)
            {
                dgvParcelas.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        // A slip with every string "", since Npgsql refuses a null parameter.
        private static Boletos novoBoleto()
        {
            Boletos b = new Boletos();
            // Only public string properties are filled; every other property keeps whatever a new
            // Boletos holds until the caller sets it.
            foreach (var propriedade in typeof(Boletos).GetProperties().Where(p => p.PropertyType == typeof(string)))
            {
                propriedade.SetValue(b, "");
            }
            return b;
        }

        private void btnGerarBoleto_Click(object sender, EventArgs e)
        {
            // While the grid keeps the search's instalment order, so does this list. Checking 3, 4
            // and 7 gives parc1 3, parc2 7 and parcelas 3, and the gap is not recorded.
            List<Parcelas> marcadas = dgvParcelas.Rows.Cast<DataGridViewRow>()
                .Where(r => Convert.ToBoolean(r.Cells[ColumnMarcar.Index].Value))
                .Select(r => (Parcelas)r.Tag).ToList();
            if (marcadas.Count == 0)
            {
                MessageBox.Show("Nenhuma parcela marcada!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Boletos b = novoBoleto();
            b.data = DateTime.Today;
            b.vencto = dtpVencimento.Value.Date;
            b.cliente = contrato.nome;
            b.cpf = contrato.cpf;
            b.contrato = contrato.contrato;
            b.financia = contrato.financia;
            b.parc1 = marcadas.First().parcela;
            b.parc2 = marcadas.Last().parcela;
            b.parcelas = marcadas.Count;
            // Each total is rounded after summing: amounts 100.10 and 200.25 give valorini 300.35.
            b.valorini = Math.Round(marcadas.Sum(p => p.vl_parc), 2);
            b.multa = Math.Round(marcadas.Sum(p => p.vl_multa), 2);
            b.mora = Math.Round(marcadas.Sum(p => p.vl_juros), 2);
            b.poup = Math.Round(marcadas.Sum(p => p.vl_jpoup), 2);
            b.valorbol = Math.Round(marcadas.Sum(p => p.valor_boleto), 2);
            b.pago = 0;
            // A null user name becomes "" for the same reason that novoBoleto fills the strings.
            b.usuario = Perfil.usuario ?? "";

            // Boletos.incluir shows its own error message.
            if (!b.incluir(BancoDados.tipoConexao, b))
            {
                return;
            }
            // Boxes are cleared only after a successful save, so after a failure the user's choice
            // stays for another try.
            foreach (DataGridViewRow row in dgvParcelas.Rows)
            {
                row.Cells[ColumnMarcar.Index].Value = false;
            }
            carregarBoletos();
        }

        /// <summary>
        /// Sends a new slip that carries only the selected id and the payment fields. The row's own
        /// object is left unchanged, and the grid shows the payment only through the reload below.
        /// </summary>
        private void btnBaixar_Click(object sender, EventArgs e)
        {
            if (dgvBoletos.CurrentRow == null)
            {
                return;
            }
            Boletos selecionado = (Boletos)dgvBoletos.CurrentRow.Tag;

            Boletos b = novoBoleto();
            b.id = selecionado.id;
            b.pago = 1;
            b.pagto = dtpPagamento.Value.Date;
            b.credito = dtpCredito.Value.Date;
            b.valorbco = Validacoes.valorDouble(txtValorPago.Text);

            // Boletos.atualizarPago shows its own error message.
            if (!b.atualizarPago(BancoDados.tipoConexao, b))
            {
                return;
            }
            carregarBoletos();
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
        /// Adds an auto-sized label with the given text at (x, y) inside pai.
        /// </summary>
        private static void novoRotulo(Control pai, Label rotulo, string texto, int x, int y)
        {
            rotulo.AutoSize = true;
            rotulo.Location = new Point(x, y);
            rotulo.Text = texto;
            pai.Controls.Add(rotulo);
        }

        /// <summary>
        /// The column lists here fix the argument order of the Rows.Add calls. dgvParcelas starts
        /// with the ColumnMarcar check box, which gets false in btnPesquisar_Click, and the Pago
        /// column of dgvBoletos gets the bool pago == 1. Adding or moving a column means changing
        /// those calls too.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitulo = new Label();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtContrato = new TextBoxInt();
            this.txtCPF = new MaskedTextBox();
            this.btnPesquisar = new Button();
            this.txtNome = new TextBox();
            this.label4 = new Label();
            this.dgvParcelas = Grades.novaGrade("dgvParcelas", new Point(10, 128), new Size(960, 180), false);
            this.ColumnMarcar = new DataGridViewCheckBoxColumn();
            this.label5 = new Label();
            this.dtpVencimento = new DateTimePicker();
            this.btnGerarBoleto = new Button();
            this.label6 = new Label();
            this.dgvBoletos = Grades.novaGrade("dgvBoletos", new Point(10, 373), new Size(960, 150), true);
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.dtpPagamento = new DateTimePicker();
            this.dtpCredito = new DateTimePicker();
            this.txtValorPago = new TextBoxDoubleD2();
            this.btnBaixar = new Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            this.panel1.Size = new Size(980, 40);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.White;
            this.lblTitulo.Location = new Point(10, 11);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Text = "Boletos.";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new Point(10, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(960, 58);
            this.groupBox1.Text = "Contrato.";
            novoRotulo(this.groupBox1, this.label1, "Número:", 10, 26);
            novoRotulo(this.groupBox1, this.label2, "CPF:", 200, 26);
            novoRotulo(this.groupBox1, this.label3, "Titular:", 470, 26);
            // 
            // txtContrato
            // 
            this.txtContrato.Location = new Point(70, 23);
            this.txtContrato.Name = "txtContrato";
            this.txtContrato.Size = new Size(110, 21);
            this.txtContrato.TabIndex = 0;
            this.groupBox1.Controls.Add(this.txtContrato);
            // 
            // txtCPF
            // 
            this.txtCPF.Location = new Point(240, 23);
            this.txtCPF.Mask = "999,999,999-99";
            this.txtCPF.Name = "txtCPF";
            this.txtCPF.Size = new Size(110, 21);
            this.txtCPF.TabIndex = 1;
            this.groupBox1.Controls.Add(this.txtCPF);
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new Point(360, 21);
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new Size(90, 25);
            this.btnPesquisar.TabIndex = 2;
            this.btnPesquisar.Text = "Pesquisar";
            this.btnPesquisar.UseVisualStyleBackColor = true;
            this.btnPesquisar.Click += new EventHandler(this.btnPesquisar_Click);
            this.groupBox1.Controls.Add(this.btnPesquisar);
            // 
            // txtNome
            // 
            this.txtNome.BackColor = Color.White;
            this.txtNome.Location = new Point(520, 23);
            this.txtNome.Name = "txtNome";
            this.txtNome.ReadOnly = true;
            this.txtNome.Size = new Size(420, 21);
            this.txtNome.TabStop = false;
            this.groupBox1.Controls.Add(this.txtNome);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(10, 110);
            this.label4.Text = "Parcelas não pagas (valores de hoje): marque as do boleto.";
            // 
            // dgvParcelas
            // 
            this.ColumnMarcar.HeaderText = "Marcar";
            this.ColumnMarcar.Width = 55;
            this.dgvParcelas.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnMarcar,
            Grades.novaColuna("Parcela", 60),
            Grades.novaColuna("Vencimento", 90),
            Grades.novaColuna("Valor", 90),
            Grades.novaColuna("Multa", 80),
            Grades.novaColuna("Juros", 80),
            Grades.novaColuna("Poupança", 80),
            Grades.novaColuna("Total", 90)});
            this.dgvParcelas.TabIndex = 3;
            this.dgvParcelas.CurrentCellDirtyStateChanged += new EventHandler(this.dgvParcelas_CurrentCellDirtyStateChanged);
            // 
            // label5, dtpVencimento, btnGerarBoleto
            // 
            novoRotulo(this, this.label5, "Vencimento do boleto:", 10, 323);
            this.dtpVencimento.Format = DateTimePickerFormat.Short;
            this.dtpVencimento.Location = new Point(150, 320);
            this.dtpVencimento.Name = "dtpVencimento";
            this.dtpVencimento.Size = new Size(110, 21);
            this.dtpVencimento.TabIndex = 4;
            this.btnGerarBoleto.Location = new Point(280, 318);
            this.btnGerarBoleto.Name = "btnGerarBoleto";
            this.btnGerarBoleto.Size = new Size(120, 25);
            this.btnGerarBoleto.TabIndex = 5;
            this.btnGerarBoleto.Text = "Gerar Boleto";
            this.btnGerarBoleto.UseVisualStyleBackColor = true;
            this.btnGerarBoleto.Click += new EventHandler(this.btnGerarBoleto_Click);
            // 
            // label6, dgvBoletos
            // 
            novoRotulo(this, this.label6, "Boletos do contrato.", 10, 355);
            this.dgvBoletos.Columns.AddRange(new DataGridViewColumn[] {
            Grades.novaColuna("Boleto", 55),
            Grades.novaColuna("Emissão", 75),
            Grades.novaColuna("Vencimento", 75),
            Grades.novaColuna("Parc. 1", 50),
            Grades.novaColuna("Parc. 2", 50),
            Grades.novaColuna("Qtde", 40),
            Grades.novaColuna("Valor", 75),
            Grades.novaColuna("Multa", 65),
            Grades.novaColuna("Juros", 65),
            Grades.novaColuna("Poupança", 65),
            Grades.novaColuna("Total", 75),
            Grades.novaColuna("Pago", 40, true),
            Grades.novaColuna("Pagamento", 75),
            Grades.novaColuna("Crédito", 75)});
            this.dgvBoletos.TabIndex = 6;
            // 
            // Baixar
            // 
            novoRotulo(this, this.label7, "Pagamento:", 10, 538);
            this.dtpPagamento.Format = DateTimePickerFormat.Short;
            this.dtpPagamento.Location = new Point(85, 535);
            this.dtpPagamento.Name = "dtpPagamento";
            this.dtpPagamento.Size = new Size(110, 21);
            this.dtpPagamento.TabIndex = 7;
            novoRotulo(this, this.label8, "Crédito:", 210, 538);
            this.dtpCredito.Format = DateTimePickerFormat.Short;
            this.dtpCredito.Location = new Point(265, 535);
            this.dtpCredito.Name = "dtpCredito";
            this.dtpCredito.Size = new Size(110, 21);
            this.dtpCredito.TabIndex = 8;
            novoRotulo(this, this.label9, "Valor recebido:", 390, 538);
            this.txtValorPago.Location = new Point(490, 535);
            this.txtValorPago.Name = "txtValorPago";
            this.txtValorPago.Size = new Size(100, 21);
            this.txtValorPago.TabIndex = 9;
            this.txtValorPago.Text = "0,00";
            this.btnBaixar.Location = new Point(610, 533);
            this.btnBaixar.Name = "btnBaixar";
            this.btnBaixar.Size = new Size(120, 25);
            this.btnBaixar.TabIndex = 10;
            this.btnBaixar.Text = "Baixar";
            this.btnBaixar.UseVisualStyleBackColor = true;
            this.btnBaixar.Click += new EventHandler(this.btnBaixar_Click);
            // 
            // FormBoleto
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(980, 570);
            this.Controls.Add(this.btnBaixar);
            this.Controls.Add(this.txtValorPago);
            this.Controls.Add(this.dtpCredito);
            this.Controls.Add(this.dtpPagamento);
            this.Controls.Add(this.dgvBoletos);
            this.Controls.Add(this.btnGerarBoleto);
            this.Controls.Add(this.dtpVencimento);
            this.Controls.Add(this.dgvParcelas);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.Name = "FormBoleto";
            this.Text = "Boletos";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.dgvParcelas)).EndInit();
            ((ISupportInitialize)(this.dgvBoletos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
