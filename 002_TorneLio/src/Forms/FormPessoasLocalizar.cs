/*
 * Shows a dialog that lists people from the database in a grid and lets the user pick one or
 * register a new one, handing the result back through idPessoa with DialogResult OK. On load, and
 * each time a sort radio button is clicked, carregarPessoas first runs carregarOpcoes, which sets
 * the order-by fragment and enables the matching search box, and then rebinds the grid. The name
 * and CPF searches only move the current cell among rows already loaded and never query again. A
 * new registration is checked against the typed inputs and the grid's rows, then gets a fresh id
 * from Pessoas and is inserted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TorneLio.Entidades;

namespace TorneLio.Forms
{
    public class FormPessoasLocalizar : Form
    {
        private DataGridView dataGridView1;
        private GroupBox groupBox2;
        private Button btnLocalizarCPF;
        private Button btnLocalizarNome;
        private MaskedTextBox txtCPF;
        private TextBox txtNome;
        private RadioButton rbtSequenciaCPFTitular;
        private RadioButton rbtSequenciaNome;
        private Panel panel1;
        private Button btnNovaInscricao;
        private MaskedTextBox txtNovoCPF;
        private Label label4;
        private TextBox txtNovoNome2;
        private TextBox txtNovoNome;
        private Label label1;
        private Label label3;
        private Label label2;
        private Label label5;
        private DataGridViewTextBoxColumn ColumnId;
        private DataGridViewTextBoxColumn ColumnNome;
        private DataGridViewTextBoxColumn ColumnCPF;
        private DataGridViewTextBoxColumn ColumnNascto;
        private DataGridViewTextBoxColumn ColumnCelular;
        private DataGridViewTextBoxColumn ColumnSexo;
        /// <summary>
        /// Unbound image column; a click on one of its cells is what selects that row's person in
        /// dataGridView1_CellClick.
        /// </summary>
        private DataGridViewImageColumn ColumnSelecionar;

        /// <summary>
        /// Filter passed to listarTable; nothing in this form assigns it, so every load uses an
        /// empty filter.
        /// </summary>
        string condicao = "";
        /// <summary>
        /// The chosen (or newly created) person's id, set when the dialog closes with OK.
        /// </summary>
        public int idPessoa = 0;
        /// <summary>
        /// Order-by fragment handed to listarTable; carregarOpcoes overwrites it from the radio
        /// buttons before each query.
        /// </summary>
        string sequencia = " order by a.nome";

        private IContainer components = null;

        public FormPessoasLocalizar()
        {
            InitializeComponent();
        }

        private void FormPessoasLocalizar_Load(object sender, EventArgs e)
        {
            carregarPessoas();
        }

        public void carregarPessoas()
        {
            // Must run before the query so sequencia already reflects the checked radio button.
            carregarOpcoes();
            Pessoas pessoas = new Pessoas();
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.Enabled = true;
            // The grid is unbound before Rows.Clear because a data-bound DataGridView does not
            // allow its rows to be cleared directly.
            dataGridView1.DataSource = null;
            dataGridView1.Rows.Clear();
            dataGridView1.DataSource = pessoas.listarTable(BancoDados.tipoConexao, condicao, sequencia);
        }

        /// <summary>
        /// Disables and clears both search inputs, then re-enables only the pair whose radio button
        /// is checked; if neither is checked, both stay disabled and sequencia keeps its previous
        /// value.
        /// </summary>
        public void carregarOpcoes()
        {
            txtNome.Enabled = false;
            txtCPF.Enabled = false;
            btnLocalizarNome.Enabled = false;
            btnLocalizarCPF.Enabled = false;
            txtNome.Text = "";
            txtCPF.Text = "";

            if (rbtSequenciaNome.Checked)
            {
                sequencia = " order by a.nome";
                txtNome.Enabled = true;
                btnLocalizarNome.Enabled = true;
                txtNome.Focus();
            }

            if (rbtSequenciaCPFTitular.Checked)
            {
                sequencia = " order by a.cpf";
                txtCPF.Enabled = true;
                btnLocalizarCPF.Enabled = true;
                txtCPF.Focus();
            }
        }

        /// <summary>
        /// Prefix search: selects the first row whose trimmed name starts with the typed text,
        /// using a case-sensitive comparison. Typing "MAR" matches "MARIA SILVA" because
        /// Substring(0, 3) is "MAR", while a stored name "MA" is shorter than 3 and is skipped. An
        /// empty search has length 0, so it matches the first row.
        /// </summary>
        private void btnLocalizarNome_Click(object sender, EventArgs e)
        {
            string localizarNome = txtNome.Text.Trim();
            string consultarNome = "";
            int numeroLinha = -1;
            int numeroDeColunasParaLocalizar = 0;
            bool TemNome = false;

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                consultarNome = row.Cells[ColumnNome.Index].Value.ToString().Trim();

                numeroDeColunasParaLocalizar = localizarNome.Length;

                if (consultarNome.Trim().Length < numeroDeColunasParaLocalizar)
                {
                    continue;
                }
                else
                    if (consultarNome.Substring(0, numeroDeColunasParaLocalizar).Equals(localizarNome))
                    {
                        numeroLinha = row.Index;
                        // Setting CurrentCell scrolls the grid to the found row and highlights it,
                        // since rows are selected in full.
                        dataGridView1.CurrentCell = dataGridView1.Rows[numeroLinha].Cells[ColumnNome.Index];
                        this.Refresh();
                        TemNome = true;
                        break;
                    }
            }

            this.Refresh();
            if (!TemNome)
            {
                MessageBox.Show("ERRO, Nome: " + localizarNome + " não localizado...", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnLocalizarCPF_Click(object sender, EventArgs e)
        {
            string localizarCPF = txtCPF.Text.Trim();

            // A fully filled mask yields 11 digits plus three separator literals, 14 characters in
            // all; anything else is rejected before scanning.
            if (localizarCPF.Length != 14)
            {
                MessageBox.Show("CPF:" + localizarCPF + " inválido, verifique.", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string consultarCPF = "";
            int numeroLinha = -1;
            bool TemCPF = false;

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                consultarCPF = row.Cells[ColumnCPF.Index].Value.ToString().Trim();

                // Exact comparison with the masked text, so a row is found only if its CPF is
                // stored in the same formatted shape.
                if (consultarCPF.Equals(localizarCPF))
                {
                    numeroLinha = row.Index;
                    dataGridView1.CurrentCell = dataGridView1.Rows[numeroLinha].Cells[ColumnCPF.Index];
                    this.Refresh();
                    TemCPF = true;
                    break;
                }
            }
            
            this.Refresh();
            if (!TemCPF)
            {
                MessageBox.Show("ERRO, CPF: " + localizarCPF + " não localizado...", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void rbtSequenciaNome_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbtSequenciaCPFTitular_Click(object sender, EventArgs e)
        {
            // Bound to Click rather than CheckedChanged, so clicking the already checked option
            // still reloads the list and clears the search boxes.
            carregarPessoas();
        }

        private void rbtSequenciaNome_Click(object sender, EventArgs e)
        {
            carregarPessoas();
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row; clicks on any column other than the selection
            // image are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != ColumnSelecionar.Index)
            {
                return;
            }

            idPessoa = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells[ColumnId.Index].Value);
            // Assigning DialogResult closes the modal dialog, and the caller then reads idPessoa.
            DialogResult = DialogResult.OK;
        }

        private void btnNovaInscricao_Click(object sender, EventArgs e)
        {
            string nome = txtNovoNome.Text.Trim();
            string cpf = txtNovoCPF.Text.Trim();

            // Checks run in order: both name fields filled, both equal, CPF complete, then CPF
            // absent from the grid; the first failure shows a message and stops.
            if (nome == "" || txtNovoNome2.Text.Trim() == "")
            {
                MessageBox.Show("Informe e confirme o Nome.", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!nome.Equals(txtNovoNome2.Text.Trim()))
            {
                MessageBox.Show("Nome e confirmação do Nome estão diferentes, verifique.", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (cpf.Length != 14)
            {
                MessageBox.Show("CPF:" + cpf + " inválido, verifique.", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The duplicate check covers only the rows currently loaded in the grid, not a
            // separate database lookup.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Cells[ColumnCPF.Index].Value.ToString().Trim().Equals(cpf))
                {
                    MessageBox.Show("CPF: " + cpf + " já cadastrado, selecione a pessoa na lista.", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            Pessoas pessoa = new Pessoas();
            int id = pessoa.getId(BancoDados.tipoConexao);
            // An id of 0 is treated as failure, with the reason taken from GlobalDesktop.msg.
            if (id == 0)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // incluir2 writes only id, name and CPF, but every parameter is bound, so no string
            // may be null.
            pessoa.id = id;
            pessoa.nome = nome;
            pessoa.cpf = cpf;
            pessoa.titular = pessoa.rg = pessoa.rg_uf = pessoa.rg_emissor = pessoa.celular = pessoa.celular_ddd = "";
            pessoa.email = pessoa.procedencia_cidade = pessoa.procedencia_uf = pessoa.nacionalidade = "";
            pessoa.estado_civil = pessoa.casamento_regime = pessoa.escolaridade = pessoa.doenca = pessoa.deficiencia = "";
            pessoa.sexo = pessoa.trabalho_tipo = pessoa.trabalho_empregador = pessoa.trabalho_cargo = pessoa.outra_renda_descricao = "";

            if (!pessoa.incluir2(BancoDados.tipoConexao, pessoa))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // idPessoa is set before DialogResult so the caller sees the new id once the dialog
            // closes.
            idPessoa = id;
            DialogResult = DialogResult.OK;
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
        /// Builds the layout. The grid columns bind by DataPropertyName because carregarPessoas
        /// turns off AutoGenerateColumns. ColumnId is hidden yet bound to "id", which the cell
        /// click reads. rbtSequenciaNome starts checked, so the first load orders by name.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloLinhas = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCPF = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloNascto = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCelular = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPessoasLocalizar));
            this.dataGridView1 = new DataGridView();
            this.groupBox2 = new GroupBox();
            this.btnLocalizarCPF = new Button();
            this.btnLocalizarNome = new Button();
            this.txtCPF = new MaskedTextBox();
            this.txtNome = new TextBox();
            this.rbtSequenciaCPFTitular = new RadioButton();
            this.rbtSequenciaNome = new RadioButton();
            this.panel1 = new Panel();
            this.btnNovaInscricao = new Button();
            this.txtNovoCPF = new MaskedTextBox();
            this.label4 = new Label();
            this.txtNovoNome2 = new TextBox();
            this.txtNovoNome = new TextBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label5 = new Label();
            this.ColumnId = new DataGridViewTextBoxColumn();
            this.ColumnNome = new DataGridViewTextBoxColumn();
            this.ColumnCPF = new DataGridViewTextBoxColumn();
            this.ColumnNascto = new DataGridViewTextBoxColumn();
            this.ColumnCelular = new DataGridViewTextBoxColumn();
            this.ColumnSexo = new DataGridViewTextBoxColumn();
            this.ColumnSelecionar = new DataGridViewImageColumn();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = Color.WhiteSmoke;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnId,
            this.ColumnNome,
            this.ColumnCPF,
            this.ColumnNascto,
            this.ColumnCelular,
            this.ColumnSexo,
            this.ColumnSelecionar});
            this.dataGridView1.Dock = DockStyle.Top;
            this.dataGridView1.Location = new Point(0, 91);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            estiloLinhas.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowsDefaultCellStyle = estiloLinhas;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.Height = 20;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(800, 270);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = Color.White;
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.btnLocalizarCPF);
            this.groupBox2.Controls.Add(this.btnLocalizarNome);
            this.groupBox2.Controls.Add(this.txtCPF);
            this.groupBox2.Controls.Add(this.txtNome);
            this.groupBox2.Controls.Add(this.rbtSequenciaCPFTitular);
            this.groupBox2.Controls.Add(this.rbtSequenciaNome);
            this.groupBox2.Dock = DockStyle.Top;
            this.groupBox2.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = Color.FromArgb(0, 64, 128);
            this.groupBox2.Location = new Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(800, 91);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Sequência das Inscrições.";
            // 
            // btnLocalizarCPF
            // 
            this.btnLocalizarCPF.Cursor = Cursors.Hand;
            this.btnLocalizarCPF.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnLocalizarCPF.Image = global::TorneLio.Properties.Resources.f_moved;
            this.btnLocalizarCPF.Location = new Point(344, 34);
            this.btnLocalizarCPF.Name = "btnLocalizarCPF";
            this.btnLocalizarCPF.Size = new Size(25, 25);
            this.btnLocalizarCPF.TabIndex = 7;
            this.btnLocalizarCPF.UseVisualStyleBackColor = true;
            this.btnLocalizarCPF.Click += new EventHandler(this.btnLocalizarCPF_Click);
            // 
            // btnLocalizarNome
            // 
            this.btnLocalizarNome.Cursor = Cursors.Hand;
            this.btnLocalizarNome.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnLocalizarNome.Image = global::TorneLio.Properties.Resources.f_moved;
            this.btnLocalizarNome.Location = new Point(189, 34);
            this.btnLocalizarNome.Name = "btnLocalizarNome";
            this.btnLocalizarNome.Size = new Size(25, 25);
            this.btnLocalizarNome.TabIndex = 5;
            this.btnLocalizarNome.UseVisualStyleBackColor = true;
            this.btnLocalizarNome.Click += new EventHandler(this.btnLocalizarNome_Click);
            // 
            // txtCPF
            // 
            this.txtCPF.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCPF.Location = new Point(242, 36);
            this.txtCPF.Mask = "999,999,999-99";
            this.txtCPF.Name = "txtCPF";
            this.txtCPF.Size = new Size(100, 21);
            this.txtCPF.TabIndex = 6;
            // 
            // txtNome
            // 
            this.txtNome.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtNome.AutoCompleteSource = AutoCompleteSource.HistoryList;
            this.txtNome.CharacterCasing = CharacterCasing.Upper;
            this.txtNome.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNome.Location = new Point(9, 36);
            this.txtNome.MaxLength = 50;
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new Size(178, 21);
            this.txtNome.TabIndex = 4;
            // 
            // rbtSequenciaCPFTitular
            // 
            this.rbtSequenciaCPFTitular.AutoSize = true;
            this.rbtSequenciaCPFTitular.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbtSequenciaCPFTitular.Location = new Point(242, 18);
            this.rbtSequenciaCPFTitular.Name = "rbtSequenciaCPFTitular";
            this.rbtSequenciaCPFTitular.Size = new Size(88, 19);
            this.rbtSequenciaCPFTitular.TabIndex = 1;
            this.rbtSequenciaCPFTitular.Text = "CPF Titular.";
            this.rbtSequenciaCPFTitular.UseVisualStyleBackColor = true;
            this.rbtSequenciaCPFTitular.Click += new EventHandler(this.rbtSequenciaCPFTitular_Click);
            // 
            // rbtSequenciaNome
            // 
            this.rbtSequenciaNome.AutoSize = true;
            this.rbtSequenciaNome.Checked = true;
            this.rbtSequenciaNome.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbtSequenciaNome.Location = new Point(9, 18);
            this.rbtSequenciaNome.Name = "rbtSequenciaNome";
            this.rbtSequenciaNome.Size = new Size(62, 19);
            this.rbtSequenciaNome.TabIndex = 0;
            this.rbtSequenciaNome.TabStop = true;
            this.rbtSequenciaNome.Text = "Nome.";
            this.rbtSequenciaNome.UseVisualStyleBackColor = true;
            this.rbtSequenciaNome.CheckedChanged += new EventHandler(this.rbtSequenciaNome_CheckedChanged);
            this.rbtSequenciaNome.Click += new EventHandler(this.rbtSequenciaNome_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(55, 71, 79);
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnNovaInscricao);
            this.panel1.Controls.Add(this.txtNovoCPF);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtNovoNome2);
            this.panel1.Controls.Add(this.txtNovoNome);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 359);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(800, 90);
            this.panel1.TabIndex = 7;
            // 
            // btnNovaInscricao
            // 
            this.btnNovaInscricao.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnNovaInscricao.ForeColor = Color.Maroon;
            this.btnNovaInscricao.Image = global::TorneLio.Properties.Resources.mutuarios;
            this.btnNovaInscricao.ImageAlign = ContentAlignment.MiddleRight;
            this.btnNovaInscricao.Location = new Point(613, 32);
            this.btnNovaInscricao.Name = "btnNovaInscricao";
            this.btnNovaInscricao.Size = new Size(130, 47);
            this.btnNovaInscricao.TabIndex = 3;
            this.btnNovaInscricao.Text = "Criar Novo Cadastro";
            this.btnNovaInscricao.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnNovaInscricao.UseVisualStyleBackColor = true;
            this.btnNovaInscricao.Click += new EventHandler(this.btnNovaInscricao_Click);
            // 
            // txtNovoCPF
            // 
            this.txtNovoCPF.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNovoCPF.Location = new Point(491, 33);
            this.txtNovoCPF.Mask = "999,999,999-99";
            this.txtNovoCPF.Name = "txtNovoCPF";
            this.txtNovoCPF.Size = new Size(100, 21);
            this.txtNovoCPF.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.White;
            this.label4.Location = new Point(402, 37);
            this.label4.Name = "label4";
            this.label4.Size = new Size(91, 16);
            this.label4.TabIndex = 11;
            this.label4.Text = "Informe CPF:";
            // 
            // txtNovoNome2
            // 
            this.txtNovoNome2.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtNovoNome2.AutoCompleteSource = AutoCompleteSource.HistoryList;
            this.txtNovoNome2.CharacterCasing = CharacterCasing.Upper;
            this.txtNovoNome2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNovoNome2.Location = new Point(113, 57);
            this.txtNovoNome2.MaxLength = 150;
            this.txtNovoNome2.Name = "txtNovoNome2";
            this.txtNovoNome2.Size = new Size(269, 21);
            this.txtNovoNome2.TabIndex = 1;
            // 
            // txtNovoNome
            // 
            this.txtNovoNome.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtNovoNome.AutoCompleteSource = AutoCompleteSource.HistoryList;
            this.txtNovoNome.CharacterCasing = CharacterCasing.Upper;
            this.txtNovoNome.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNovoNome.Location = new Point(113, 33);
            this.txtNovoNome.MaxLength = 150;
            this.txtNovoNome.Name = "txtNovoNome";
            this.txtNovoNome.Size = new Size(269, 21);
            this.txtNovoNome.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 12F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(318, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(160, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "*** Novo Cadastro ***";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(6, 61);
            this.label3.Name = "label3";
            this.label3.Size = new Size(109, 16);
            this.label3.TabIndex = 10;
            this.label3.Text = "Confirme Nome:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(16, 37);
            this.label2.Name = "label2";
            this.label2.Size = new Size(99, 16);
            this.label2.TabIndex = 8;
            this.label2.Text = "Informe Nome:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.Maroon;
            this.label5.Location = new Point(44, 74);
            this.label5.Name = "label5";
            this.label5.Size = new Size(219, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "Selecione Pessoa na lista abaixo:";
            // 
            // ColumnId
            // 
            this.ColumnId.DataPropertyName = "id";
            this.ColumnId.HeaderText = "Id";
            this.ColumnId.Name = "ColumnId";
            this.ColumnId.ReadOnly = true;
            this.ColumnId.Visible = false;
            // 
            // ColumnNome
            // 
            this.ColumnNome.DataPropertyName = "nome";
            this.ColumnNome.HeaderText = "Nome";
            this.ColumnNome.Name = "ColumnNome";
            this.ColumnNome.ReadOnly = true;
            this.ColumnNome.Width = 250;
            // 
            // ColumnCPF
            // 
            this.ColumnCPF.DataPropertyName = "cpf";
            estiloCPF.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ColumnCPF.DefaultCellStyle = estiloCPF;
            this.ColumnCPF.HeaderText = "CPF";
            this.ColumnCPF.Name = "ColumnCPF";
            this.ColumnCPF.ReadOnly = true;
            // 
            // ColumnNascto
            // 
            this.ColumnNascto.DataPropertyName = "data_nascimento";
            estiloNascto.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ColumnNascto.DefaultCellStyle = estiloNascto;
            this.ColumnNascto.HeaderText = "Nascto";
            this.ColumnNascto.Name = "ColumnNascto";
            this.ColumnNascto.ReadOnly = true;
            // 
            // ColumnCelular
            // 
            this.ColumnCelular.DataPropertyName = "celular";
            estiloCelular.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ColumnCelular.DefaultCellStyle = estiloCelular;
            this.ColumnCelular.HeaderText = "Celular";
            this.ColumnCelular.Name = "ColumnCelular";
            this.ColumnCelular.ReadOnly = true;
            this.ColumnCelular.Width = 150;
            // 
            // ColumnSexo
            // 
            this.ColumnSexo.DataPropertyName = "sexo_descricao";
            this.ColumnSexo.HeaderText = "Sexo";
            this.ColumnSexo.Name = "ColumnSexo";
            this.ColumnSexo.ReadOnly = true;
            // 
            // ColumnSelecionar
            // 
            this.ColumnSelecionar.HeaderText = "";
            this.ColumnSelecionar.Image = global::TorneLio.Properties.Resources.hand_oie_transparent;
            this.ColumnSelecionar.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.ColumnSelecionar.Name = "ColumnSelecionar";
            this.ColumnSelecionar.ReadOnly = true;
            this.ColumnSelecionar.Width = 30;
            // 
            // FormPessoasLocalizar
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(800, 449);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.groupBox2);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPessoasLocalizar";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Localizar Pessoas.";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormPessoasLocalizar_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
