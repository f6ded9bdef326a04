/*
 * Maintains users and their sixteen access flags: a grid of all users on the left and an edit
 * panel on the right. Selecting a row loads that user into the fields and sets idForm to the
 * stored id. limpar resets idForm to 0, which makes the next save insert instead of update and
 * makes delete do nothing. The carregando flag silences the grid's SelectionChanged while
 * carregarGrid rebuilds the rows. A typed password passes through Validacoes.criptografar before
 * saving; a blank one on an edit resends the stored value. A successful save or delete reloads the
 * grid and clears the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TorneLio.Entidades;
using TorneLio.Negocios;

namespace TorneLio.Forms
{
    /// <summary>
    /// Users and their access rights: the grid lists every user, a selected row is loaded into
    /// the fields; idForm 0 means a new user, a positive idForm edits the stored one.
    /// </summary>
    public class FormUsuariosCadastro : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColumnId;
        private DataGridViewTextBoxColumn ColumnNome;
        private DataGridViewTextBoxColumn ColumnNomeCompleto;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox txtNome;
        private TextBox txtNomeCompleto;
        private TextBox txtDepartamento;
        private TextBox txtEmail;
        private TextBox txtSenha;
        private CheckBox chkInativo;
        private GroupBox groupBox1;
        private CheckBox chkMutuarios;
        private CheckBox chkReabilitar;
        private CheckBox chkReabilitar2;
        private CheckBox chkPrioridade;
        private CheckBox chkRelatorioMutuarios;
        private CheckBox chkMsgInscricoes;
        private CheckBox chkContratos;
        private CheckBox chkRelatorioContratos;
        private CheckBox chkFinanciamentos;
        private CheckBox chkBoletos;
        private CheckBox chkMsgContratos;
        private CheckBox chkContabil;
        private CheckBox chkImoveis;
        private CheckBox chkEmpreend;
        private CheckBox chkRetornoCx;
        private CheckBox chkPainelMensagens;
        private Panel panel2;
        private Button btnNovo;
        private Button btnSalvar;
        private Button btnExcluir;
        private Button btnFechar;

        /// <summary>
        /// 0 while creating a new user. Otherwise it holds the id of the user loaded by
        /// carregarTela, which is the key for update and delete.
        /// </summary>
        int idForm = 0;
        /// <summary>
        /// Empty for a new user. It is set from the loaded record and never shown in the password
        /// box.
        /// </summary>
        string senhaGravada = "";
        /// <summary>
        /// True while carregarGrid clears and refills the grid, so the SelectionChanged events this
        /// raises do not load a user.
        /// </summary>
        bool carregando = false;

        private IContainer components = null;

        public FormUsuariosCadastro()
        {
            this.InitializeComponent();
        }

        private void FormUsuariosCadastro_Load(object sender, EventArgs e)
        {
            // The grid is filled first, then limpar leaves no row selected and idForm at 0.
            carregarGrid();
            limpar();
        }

        private void carregarGrid()
        {
            carregando = true;
            dataGridView1.Rows.Clear();

            var u = new Usuarios();
            List<Usuarios> lista = u.listar(BancoDados.tipoConexao, "");
            if (lista == null)
            {
                // Reset before returning. If it stayed true, every later selection would be
                // ignored.
                carregando = false;
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            foreach (Usuarios item in lista)
            {
                dataGridView1.Rows.Add(item.id, item.nome, item.nomeCompleto);
            }
            // Clears any row the grid selected while it was being filled, while carregando still
            // blocks the handler.
            dataGridView1.ClearSelection();
            carregando = false;
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Also skips the empty selection raised by ClearSelection.
            if (carregando || dataGridView1.SelectedRows.Count == 0) return;

            // Reads the id from the ColumnId cell by column index, then loads the full record from
            // the database, since the grid holds only three columns.
            carregarTela(Convert.ToInt32(dataGridView1.SelectedRows[0].Cells[ColumnId.Index].Value));
        }

        private void carregarTela(int id)
        {
            var u = new Usuarios();
            // On a null result the fields and idForm keep what they held before, so the previously
            // loaded user stays in edit.
            u = u.carregar(BancoDados.tipoConexao, " where registro = " + id.ToString());
            if (u == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            idForm = u.id;
            // Kept for a save with the password box left blank.
            senhaGravada = u.senhaCripto ?? "";

            txtNome.Text = u.nome;
            txtNomeCompleto.Text = u.nomeCompleto;
            txtDepartamento.Text = u.departamento;
            txtEmail.Text = u.email;
            // The password box is cleared so the stored value is never shown. A save with it still
            // blank keeps senhaGravada.
            txtSenha.Text = "";
            // Flags are stored as integers. Only the value 1 checks a box; any other value leaves
            // it unchecked.
            chkInativo.Checked = u.inativo == 1;

            chkMutuarios.Checked = u.acesso_mutuarios == 1;
            chkReabilitar.Checked = u.acesso_reabilitar_mutuarios == 1;
            chkReabilitar2.Checked = u.acesso_reabilitar_mutuarios2 == 1;
            chkPrioridade.Checked = u.inscricao_prioridade == 1;
            chkRelatorioMutuarios.Checked = u.acesso_relatorio_mutuarios == 1;
            chkMsgInscricoes.Checked = u.enviar_msg_inscricoes == 1;
            chkContratos.Checked = u.acesso_contratos == 1;
            chkRelatorioContratos.Checked = u.acesso_relatorio_contratos == 1;
            chkFinanciamentos.Checked = u.acesso_financiamentos == 1;
            chkBoletos.Checked = u.acesso_boletos == 1;
            chkMsgContratos.Checked = u.enviar_msg_contratos == 1;
            chkContabil.Checked = u.acesso_contabil == 1;
            chkImoveis.Checked = u.acesso_imoveis == 1;
            chkEmpreend.Checked = u.acesso_empreend == 1;
            chkRetornoCx.Checked = u.acesso_retornocx == 1;
            chkPainelMensagens.Checked = u.painel_mensagens == 1;
        }

        private void limpar()
        {
            idForm = 0;
            senhaGravada = "";

            txtNome.Text = "";
            txtNomeCompleto.Text = "";
            txtDepartamento.Text = "";
            txtEmail.Text = "";
            txtSenha.Text = "";
            chkInativo.Checked = false;

            chkMutuarios.Checked = false;
            chkReabilitar.Checked = false;
            chkReabilitar2.Checked = false;
            chkPrioridade.Checked = false;
            chkRelatorioMutuarios.Checked = false;
            chkMsgInscricoes.Checked = false;
            chkContratos.Checked = false;
            chkRelatorioContratos.Checked = false;
            chkFinanciamentos.Checked = false;
            chkBoletos.Checked = false;
            chkMsgContratos.Checked = false;
            chkContabil.Checked = false;
            chkImoveis.Checked = false;
            chkEmpreend.Checked = false;
            chkRetornoCx.Checked = false;
            chkPainelMensagens.Checked = false;

            // This raises SelectionChanged with nothing selected, which the handler ignores.
            dataGridView1.ClearSelection();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            limpar();
            txtNome.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (txtNome.Text.Trim().Length == 0)
            {
                MessageBox.Show("Informe o nome do usuário!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A password is required only for a new user. An edit may leave the box blank.
            if (idForm == 0 && txtSenha.Text.Trim().Length == 0)
            {
                MessageBox.Show("Informe a senha do usuário!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var u = new Usuarios();
            u.id = idForm;
            // Text fields are trimmed before saving. The password is not trimmed, so spaces inside
            // a non-blank entry are part of what gets encrypted.
            u.nome = txtNome.Text.Trim();
            u.nomeCompleto = txtNomeCompleto.Text.Trim();
            u.departamento = txtDepartamento.Text.Trim();
            u.email = txtEmail.Text.Trim();
            u.inativo = chkInativo.Checked ? 1 : 0;

            // On an edit a blank password keeps the stored one.
            if (txtSenha.Text.Trim().Length == 0)
                u.senhaCripto = senhaGravada;
            else
                u.senhaCripto = Validacoes.criptografar(txtSenha.Text);

            u.acesso_mutuarios = chkMutuarios.Checked ? 1 : 0;
            u.acesso_reabilitar_mutuarios = chkReabilitar.Checked ? 1 : 0;
            u.acesso_reabilitar_mutuarios2 = chkReabilitar2.Checked ? 1 : 0;
            u.inscricao_prioridade = chkPrioridade.Checked ? 1 : 0;
            u.acesso_relatorio_mutuarios = chkRelatorioMutuarios.Checked ? 1 : 0;
            u.enviar_msg_inscricoes = chkMsgInscricoes.Checked ? 1 : 0;
            u.acesso_contratos = chkContratos.Checked ? 1 : 0;
            u.acesso_relatorio_contratos = chkRelatorioContratos.Checked ? 1 : 0;
            u.acesso_financiamentos = chkFinanciamentos.Checked ? 1 : 0;
            u.acesso_boletos = chkBoletos.Checked ? 1 : 0;
            u.enviar_msg_contratos = chkMsgContratos.Checked ? 1 : 0;
            u.acesso_contabil = chkContabil.Checked ? 1 : 0;
            u.acesso_imoveis = chkImoveis.Checked ? 1 : 0;
            u.acesso_empreend = chkEmpreend.Checked ? 1 : 0;
            u.acesso_retornocx = chkRetornoCx.Checked ? 1 : 0;
            u.painel_mensagens = chkPainelMensagens.Checked ? 1 : 0;

            bool ok;
            // idForm decides the operation: 0 inserts, and any other value updates the record with
            // that id.
            if (idForm == 0)
                ok = u.incluir(BancoDados.tipoConexao, u);
            else
                ok = u.atualizar(BancoDados.tipoConexao, u);

            if (!ok)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("Usuário salvo com sucesso!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Reloading shows the new or changed name. limpar then returns the form to new-user
            // mode, so pressing Save again would insert another user.
            carregarGrid();
            limpar();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Nothing is deleted unless a stored user is loaded.
            if (idForm == 0) return;

            // The name in the question comes from the edit box, which can differ from the stored
            // name if it was changed before deleting.
            if (MessageBox.Show("Confirma a exclusão do usuário " + txtNome.Text.Trim() + "?", "Informação",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            var u = new Usuarios();
            // Deletes by idForm. On failure the loaded user stays in the form.
            if (!u.excluir(BancoDados.tipoConexao, idForm))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            carregarGrid();
            limpar();
        }

        private void btnFechar_Click(object sender, EventArgs e)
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

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitulo = new Label();
            this.dataGridView1 = new DataGridView();
            this.ColumnId = new DataGridViewTextBoxColumn();
            this.ColumnNome = new DataGridViewTextBoxColumn();
            this.ColumnNomeCompleto = new DataGridViewTextBoxColumn();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.txtNome = new TextBox();
            this.txtNomeCompleto = new TextBox();
            this.txtDepartamento = new TextBox();
            this.txtEmail = new TextBox();
            this.txtSenha = new TextBox();
            this.chkInativo = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.chkMutuarios = new CheckBox();
            this.chkReabilitar = new CheckBox();
            this.chkReabilitar2 = new CheckBox();
            this.chkPrioridade = new CheckBox();
            this.chkRelatorioMutuarios = new CheckBox();
            this.chkMsgInscricoes = new CheckBox();
            this.chkContratos = new CheckBox();
            this.chkRelatorioContratos = new CheckBox();
            this.chkFinanciamentos = new CheckBox();
            this.chkBoletos = new CheckBox();
            this.chkMsgContratos = new CheckBox();
            this.chkContabil = new CheckBox();
            this.chkImoveis = new CheckBox();
            this.chkEmpreend = new CheckBox();
            this.chkRetornoCx = new CheckBox();
            this.chkPainelMensagens = new CheckBox();
            this.panel2 = new Panel();
            this.btnNovo = new Button();
            this.btnSalvar = new Button();
            this.btnExcluir = new Button();
            this.btnFechar = new Button();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(55, 71, 79);
            this.panel1.Controls.Add(this.lblTitulo);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(814, 46);
            this.panel1.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.White;
            this.lblTitulo.Location = new Point(10, 13);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(180, 18);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Cadastro de Usuários.";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnId,
            this.ColumnNome,
            this.ColumnNomeCompleto});
            this.dataGridView1.Location = new Point(12, 58);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(370, 432);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.SelectionChanged += new EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // ColumnId
            // 
            this.ColumnId.HeaderText = "Código";
            this.ColumnId.Name = "ColumnId";
            this.ColumnId.ReadOnly = true;
            this.ColumnId.Width = 60;
            // 
            // ColumnNome
            // 
            this.ColumnNome.HeaderText = "Nome";
            this.ColumnNome.Name = "ColumnNome";
            this.ColumnNome.ReadOnly = true;
            this.ColumnNome.Width = 110;
            // 
            // ColumnNomeCompleto
            // 
            this.ColumnNomeCompleto.HeaderText = "Nome Completo";
            this.ColumnNomeCompleto.Name = "ColumnNomeCompleto";
            this.ColumnNomeCompleto.ReadOnly = true;
            this.ColumnNomeCompleto.Width = 180;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(392, 58);
            this.label1.Name = "label1";
            this.label1.Text = "Nome.";
            // 
            // txtNome
            // 
            this.txtNome.Location = new Point(392, 74);
            this.txtNome.MaxLength = 50;
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new Size(200, 21);
            this.txtNome.TabIndex = 2;
            // 
            // chkInativo
            // 
            this.chkInativo.AutoSize = true;
            this.chkInativo.Location = new Point(604, 76);
            this.chkInativo.Name = "chkInativo";
            this.chkInativo.TabIndex = 3;
            this.chkInativo.Text = "Inativo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(392, 102);
            this.label2.Name = "label2";
            this.label2.Text = "Nome completo.";
            // 
            // txtNomeCompleto
            // 
            this.txtNomeCompleto.Location = new Point(392, 118);
            this.txtNomeCompleto.MaxLength = 100;
            this.txtNomeCompleto.Name = "txtNomeCompleto";
            this.txtNomeCompleto.Size = new Size(410, 21);
            this.txtNomeCompleto.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(392, 146);
            this.label3.Name = "label3";
            this.label3.Text = "Departamento.";
            // 
            // txtDepartamento
            // 
            this.txtDepartamento.Location = new Point(392, 162);
            this.txtDepartamento.MaxLength = 50;
            this.txtDepartamento.Name = "txtDepartamento";
            this.txtDepartamento.Size = new Size(200, 21);
            this.txtDepartamento.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(602, 146);
            this.label4.Name = "label4";
            this.label4.Text = "E-mail.";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new Point(602, 162);
            this.txtEmail.MaxLength = 100;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(200, 21);
            this.txtEmail.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(392, 190);
            this.label5.Name = "label5";
            this.label5.Text = "Senha (em branco mantém a atual).";
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new Point(392, 206);
            this.txtSenha.MaxLength = 50;
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new Size(200, 21);
            this.txtSenha.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkMutuarios);
            this.groupBox1.Controls.Add(this.chkReabilitar);
            this.groupBox1.Controls.Add(this.chkReabilitar2);
            this.groupBox1.Controls.Add(this.chkPrioridade);
            this.groupBox1.Controls.Add(this.chkRelatorioMutuarios);
            this.groupBox1.Controls.Add(this.chkMsgInscricoes);
            this.groupBox1.Controls.Add(this.chkContratos);
            this.groupBox1.Controls.Add(this.chkRelatorioContratos);
            this.groupBox1.Controls.Add(this.chkFinanciamentos);
            this.groupBox1.Controls.Add(this.chkBoletos);
            this.groupBox1.Controls.Add(this.chkMsgContratos);
            this.groupBox1.Controls.Add(this.chkContabil);
            this.groupBox1.Controls.Add(this.chkImoveis);
            this.groupBox1.Controls.Add(this.chkEmpreend);
            this.groupBox1.Controls.Add(this.chkRetornoCx);
            this.groupBox1.Controls.Add(this.chkPainelMensagens);
            this.groupBox1.Location = new Point(392, 240);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(410, 222);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Acessos";
            // 
            // chkMutuarios
            // 
            this.chkMutuarios.AutoSize = true;
            this.chkMutuarios.Location = new Point(12, 22);
            this.chkMutuarios.Name = "chkMutuarios";
            this.chkMutuarios.TabIndex = 0;
            this.chkMutuarios.Text = "Inscrições";
            // 
            // chkReabilitar
            // 
            this.chkReabilitar.AutoSize = true;
            this.chkReabilitar.Location = new Point(12, 46);
            this.chkReabilitar.Name = "chkReabilitar";
            this.chkReabilitar.TabIndex = 1;
            this.chkReabilitar.Text = "Inscrições - Reabilitar";
            // 
            // chkReabilitar2
            // 
            this.chkReabilitar2.AutoSize = true;
            this.chkReabilitar2.Location = new Point(12, 70);
            this.chkReabilitar2.Name = "chkReabilitar2";
            this.chkReabilitar2.TabIndex = 2;
            this.chkReabilitar2.Text = "Inscrições - Reabilitar 2";
            // 
            // chkPrioridade
            // 
            this.chkPrioridade.AutoSize = true;
            this.chkPrioridade.Location = new Point(12, 94);
            this.chkPrioridade.Name = "chkPrioridade";
            this.chkPrioridade.TabIndex = 3;
            this.chkPrioridade.Text = "Inscrições - Prioridade";
            // 
            // chkRelatorioMutuarios
            // 
            this.chkRelatorioMutuarios.AutoSize = true;
            this.chkRelatorioMutuarios.Location = new Point(12, 118);
            this.chkRelatorioMutuarios.Name = "chkRelatorioMutuarios";
            this.chkRelatorioMutuarios.TabIndex = 4;
            this.chkRelatorioMutuarios.Text = "Inscrições - Relatórios";
            // 
            // chkMsgInscricoes
            // 
            this.chkMsgInscricoes.AutoSize = true;
            this.chkMsgInscricoes.Location = new Point(12, 142);
            this.chkMsgInscricoes.Name = "chkMsgInscricoes";
            this.chkMsgInscricoes.TabIndex = 5;
            this.chkMsgInscricoes.Text = "Inscrições - Mensagens";
            // 
            // chkContratos
            // 
            this.chkContratos.AutoSize = true;
            this.chkContratos.Location = new Point(12, 166);
            this.chkContratos.Name = "chkContratos";
            this.chkContratos.TabIndex = 6;
            this.chkContratos.Text = "Contratos";
            // 
            // chkRelatorioContratos
            // 
            this.chkRelatorioContratos.AutoSize = true;
            this.chkRelatorioContratos.Location = new Point(12, 190);
            this.chkRelatorioContratos.Name = "chkRelatorioContratos";
            this.chkRelatorioContratos.TabIndex = 7;
            this.chkRelatorioContratos.Text = "Contratos - Relatórios";
            // 
            // chkFinanciamentos
            // 
            this.chkFinanciamentos.AutoSize = true;
            this.chkFinanciamentos.Location = new Point(220, 22);
            this.chkFinanciamentos.Name = "chkFinanciamentos";
            this.chkFinanciamentos.TabIndex = 8;
            this.chkFinanciamentos.Text = "Contratos - Financiamentos";
            // 
            // chkBoletos
            // 
            this.chkBoletos.AutoSize = true;
            this.chkBoletos.Location = new Point(220, 46);
            this.chkBoletos.Name = "chkBoletos";
            this.chkBoletos.TabIndex = 9;
            this.chkBoletos.Text = "Contratos - Boletos";
            // 
            // chkMsgContratos
            // 
            this.chkMsgContratos.AutoSize = true;
            this.chkMsgContratos.Location = new Point(220, 70);
            this.chkMsgContratos.Name = "chkMsgContratos";
            this.chkMsgContratos.TabIndex = 10;
            this.chkMsgContratos.Text = "Contratos - Mensagens";
            // 
            // chkContabil
            // 
            this.chkContabil.AutoSize = true;
            this.chkContabil.Location = new Point(220, 94);
            this.chkContabil.Name = "chkContabil";
            this.chkContabil.TabIndex = 11;
            this.chkContabil.Text = "Contabilidade";
            // 
            // chkImoveis
            // 
            this.chkImoveis.AutoSize = true;
            this.chkImoveis.Location = new Point(220, 118);
            this.chkImoveis.Name = "chkImoveis";
            this.chkImoveis.TabIndex = 12;
            this.chkImoveis.Text = "Imóveis";
            // 
            // chkEmpreend
            // 
            this.chkEmpreend.AutoSize = true;
            this.chkEmpreend.Location = new Point(220, 142);
            this.chkEmpreend.Name = "chkEmpreend";
            this.chkEmpreend.TabIndex = 13;
            this.chkEmpreend.Text = "Empreendimentos";
            // 
            // chkRetornoCx
            // 
            this.chkRetornoCx.AutoSize = true;
            this.chkRetornoCx.Location = new Point(220, 166);
            this.chkRetornoCx.Name = "chkRetornoCx";
            this.chkRetornoCx.TabIndex = 14;
            this.chkRetornoCx.Text = "Boletos - Retorno Caixa";
            // 
            // chkPainelMensagens
            // 
            this.chkPainelMensagens.AutoSize = true;
            this.chkPainelMensagens.Location = new Point(220, 190);
            this.chkPainelMensagens.Name = "chkPainelMensagens";
            this.chkPainelMensagens.TabIndex = 15;
            this.chkPainelMensagens.Text = "Painel de Mensagens";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(55, 71, 79);
            this.panel2.Controls.Add(this.btnNovo);
            this.panel2.Controls.Add(this.btnSalvar);
            this.panel2.Controls.Add(this.btnExcluir);
            this.panel2.Controls.Add(this.btnFechar);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 502);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(814, 58);
            this.panel2.TabIndex = 9;
            // 
            // btnNovo
            // 
            this.btnNovo.BackColor = SystemColors.Control;
            this.btnNovo.Font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnNovo.ForeColor = Color.FromArgb(0, 64, 128);
            this.btnNovo.Location = new Point(12, 6);
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new Size(145, 46);
            this.btnNovo.TabIndex = 0;
            this.btnNovo.Text = "Novo";
            this.btnNovo.UseVisualStyleBackColor = true;
            this.btnNovo.Click += new EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = SystemColors.Control;
            this.btnSalvar.Font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSalvar.ForeColor = Color.FromArgb(0, 64, 128);
            this.btnSalvar.Location = new Point(167, 6);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(145, 46);
            this.btnSalvar.TabIndex = 1;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // btnExcluir
            // 
            this.btnExcluir.BackColor = SystemColors.Control;
            this.btnExcluir.Font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnExcluir.ForeColor = Color.FromArgb(0, 64, 128);
            this.btnExcluir.Location = new Point(322, 6);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new Size(145, 46);
            this.btnExcluir.TabIndex = 2;
            this.btnExcluir.Text = "Excluir";
            this.btnExcluir.UseVisualStyleBackColor = true;
            this.btnExcluir.Click += new EventHandler(this.btnExcluir_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.BackColor = SystemColors.Control;
            this.btnFechar.Font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnFechar.ForeColor = Color.FromArgb(0, 64, 128);
            this.btnFechar.Location = new Point(657, 6);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new Size(145, 46);
            this.btnFechar.TabIndex = 3;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new EventHandler(this.btnFechar_Click);
            // 
            // FormUsuariosCadastro
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(814, 560);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtSenha);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.txtDepartamento);
            this.Controls.Add(this.txtNomeCompleto);
            this.Controls.Add(this.chkInativo);
            this.Controls.Add(this.txtNome);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.MaximizeBox = false;
            this.Name = "FormUsuariosCadastro";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cadastro de Usuários";
            this.Load += new EventHandler(this.FormUsuariosCadastro_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
