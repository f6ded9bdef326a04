/*
 * The left grid lists every empreendimento, newest first. Selecting a row loads that record into
 * the fields of the first two tabs and its called registrations into the third. idAtual ties the
 * fields to a record: 0 means a new record, so Salvar inserts rather than updates. carregando
 * silences SelectionChanged while code clears or rebuilds the grid, so those changes do not reload
 * the fields. After a save the list is rebuilt and the saved row reselected. Database calls report
 * failure as null or false, and the text of the message comes from GlobalDesktop.msg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Componentes;
using TorneLio.Entidades;
using TorneLio.Negocios;

namespace TorneLio.Forms
{
    /// <summary>
    /// Cadastro de empreendimentos: lista, inclusão, alteração e exclusão; para o empreendimento
    /// selecionado, as inscrições chamadas (incluídas à mão pelo número da inscrição).
    /// </summary>
    public class FormEmpreendimentos2 : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private DataGridView dgvEmpreendimentos;
        private TabControl tabControl1;
        private TabPage tabDados;
        private TabPage tabTextos;
        private TabPage tabChamados;
        private TextBox txtId;
        private DateTimePicker dtpData;
        private TextBox txtNome;
        private TextBox txtEndereco;
        private TextBox txtDescricao;
        private TextBox txtTipoAtendimento;
        private TextBoxInt txtTipoDataAtendimento;
        private TextBoxInt txtGrupos;
        private TextBoxInt txtPessoas;
        private TextBoxInt txtPrioridades;
        private TextBoxInt txtPrioridadesQtdade;
        private TextBoxInt txtPrioridadesFiltro;
        private TextBox txtPrioridadesDescricao;
        private TextBoxInt txtFaixa1;
        private TextBoxInt txtFaixa2;
        private TextBoxInt txtFaixa3;
        private TextBox txtLog;
        private TextBox txtTituloCarta;
        private TextBox txtCarta;
        private TextBox txtCarta2;
        private TextBox txtRodape;
        private TextBox txtWhats;
        private TextBox txtSms;
        private TextBoxInt txtInscricao;
        private Button btnIncluirChamado;
        private Button btnExcluirChamado;
        private DataGridView dgvChamados;
        private Panel panel2;
        private Button btnNovo;
        private Button btnSalvar;
        private Button btnExcluir;

        // Id do empreendimento mostrado nos campos; 0 = novo.
        int idAtual = 0;
        // Evita carregar a tela enquanto a lista é montada.
        bool carregando = false;

        private IContainer components = null;

        public FormEmpreendimentos2()
        {
            InitializeComponent();
        }

        private void FormEmpreendimentos2_Load(object sender, EventArgs e)
        {
            // Builds the list, then clears it, so the form opens in insert mode with no row
            // selected.
            carregarLista();
            novo();
        }

        private void carregarLista()
        {
            List<Empreendimentos> lista = new Empreendimentos().listar(BancoDados.tipoConexao, "", " order by data desc");
            if (lista == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Rows.Clear and Rows.Add can change the selection and fire SelectionChanged; the flag
            // stops that from loading a record part-way through.
            carregando = true;
            dgvEmpreendimentos.Rows.Clear();
            foreach (Empreendimentos x in lista)
            {
                // Column order is id, date, name, type. selecionar and btnSalvar read cells 0 and
                // 2 by index, and cell 0 holds the id boxed as an int, which their (int) casts
                // rely on. The name is stored trimmed, which lets btnSalvar compare it with the
                // trimmed c.nome.
                dgvEmpreendimentos.Rows.Add(x.id, x.data.ToShortDateString(), x.nome.Trim(), x.tipo_atendimento.Trim());
            }
            // With no current cell and no selection, only a user click or selecionar loads a
            // record afterwards.
            dgvEmpreendimentos.CurrentCell = null;
            dgvEmpreendimentos.ClearSelection();
            carregando = false;
        }

        /// <summary>
        /// Moves the grid to the row whose id cell equals id; because carregando is false, this
        /// fires SelectionChanged. If no row matches, nothing changes.
        /// </summary>
        private void selecionar(int id)
        {
            foreach (DataGridViewRow row in dgvEmpreendimentos.Rows)
            {
                if ((int)row.Cells[0].Value == id)
                {
                    dgvEmpreendimentos.CurrentCell = row.Cells[0];
                    row.Selected = true;
                    return;
                }
            }
        }

        private void dgvEmpreendimentos_SelectionChanged(object sender, EventArgs e)
        {
            // Skips events raised while the list is being rebuilt and events where the selection
            // has just been cleared.
            if (carregando || dgvEmpreendimentos.SelectedRows.Count == 0)
                return;

            int id = (int)dgvEmpreendimentos.SelectedRows[0].Cells[0].Value;
            // Re-selecting the record already shown does not reload it, so edits typed into the
            // fields are kept.
            if (id != idAtual)
                carregarTela(id);
        }

        private void carregarTela(int id)
        {
            Empreendimentos c = new Empreendimentos().carregar(BancoDados.tipoConexao, id);
            // On failure the fields and idAtual keep the previous record.
            if (c == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // idAtual is set before carregarChamados, which filters on it.
            idAtual = c.id;
            txtId.Text = c.id.ToString();
            // A DateTimePicker refuses values before its MinDate, so a date at or below it, such
            // as an unset DateTime, shows today instead.
            dtpData.Value = c.data > dtpData.MinDate ? c.data : DateTime.Today;
            txtNome.Text = c.nome;
            txtEndereco.Text = c.endereco;
            txtDescricao.Text = c.descricao;
            txtTipoAtendimento.Text = c.tipo_atendimento;
            txtTipoDataAtendimento.Text = c.tipo_data_atendimento.ToString();
            txtGrupos.Text = c.grupos.ToString();
            txtPessoas.Text = c.pessoas.ToString();
            txtPrioridades.Text = c.prioridades.ToString();
            txtPrioridadesQtdade.Text = c.prioridades_qtdade.ToString();
            txtPrioridadesFiltro.Text = c.prioridades_filtro.ToString();
            txtPrioridadesDescricao.Text = c.prioridades_descricao;
            txtFaixa1.Text = c.faixa1.ToString();
            txtFaixa2.Text = c.faixa2.ToString();
            txtFaixa3.Text = c.faixa3.ToString();
            txtLog.Text = c.log;
            txtTituloCarta.Text = c.titulo;
            txtCarta.Text = c.carta;
            txtCarta2.Text = c.carta2;
            txtRodape.Text = c.rodape;
            txtWhats.Text = c.whats;
            txtSms.Text = c.sms;

            carregarChamados();
        }

        private void carregarChamados()
        {
            // Cleared first, so a new record (idAtual 0) shows an empty list without querying.
            dgvChamados.Rows.Clear();
            if (idAtual == 0)
                return;

            List<EmpreendimentosChamados> lista = new EmpreendimentosChamados().listar(BancoDados.tipoConexao,
                " where a.id_empreend = " + idAtual, " order by c.inscricao");
            if (lista == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            foreach (EmpreendimentosChamados x in lista)
            {
                // Cells hold the registration number, holder name, call date and three flags; only
                // a flag equal to 1 shows "Sim". Manual shows "Não" for any other value, while the
                // two letter columns stay blank. Cell 0 is read back as the registration number
                // when deleting.
                dgvChamados.Rows.Add(x.id_mutuario, x.wnome, x.chamado_data.ToShortDateString(),
                    x.inclusao_manual == 1 ? "Sim" : "Não", x.carta1 == 1 ? "Sim" : "", x.carta2 == 1 ? "Sim" : "");
            }
        }

        // Os campos numéricos mostram o separador de milhar ("1.234").
        private int inteiro(TextBox txt)
        {
            // For example, "1.234" becomes "1234" and parses as 1234.
            return Validacoes.valorInt(txt.Text.Replace(".", ""));
        }

        private void novo()
        {
            // Puts the form in insert mode: text fields become empty and numeric fields become
            // "0", so a save right away stores zeros.
            idAtual = 0;
            txtId.Text = "";
            dtpData.Value = DateTime.Today;
            foreach (TextBox txt in new TextBox[] { txtNome, txtEndereco, txtDescricao, txtTipoAtendimento,
                txtPrioridadesDescricao, txtLog, txtTituloCarta, txtCarta, txtCarta2, txtRodape, txtWhats, txtSms, txtInscricao })
            {
                txt.Text = "";
            }
            foreach (TextBox txt in new TextBox[] { txtTipoDataAtendimento, txtGrupos, txtPessoas, txtPrioridades,
                txtPrioridadesQtdade, txtPrioridadesFiltro, txtFaixa1, txtFaixa2, txtFaixa3 })
            {
                txt.Text = "0";
            }
            dgvChamados.Rows.Clear();

            // Clears the grid selection under the flag, so that clearing does not load the row it
            // leaves.
            carregando = true;
            dgvEmpreendimentos.CurrentCell = null;
            dgvEmpreendimentos.ClearSelection();
            carregando = false;

            tabControl1.SelectedTab = tabDados;
            txtNome.Focus();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            novo();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // The name is the only field checked before saving.
            if (txtNome.Text.Trim() == "")
            {
                MessageBox.Show("Informe o nome do empreendimento!", "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Empreendimentos c = new Empreendimentos();
            c.id = idAtual;
            // .Date keeps only the day of the picker's value.
            c.data = dtpData.Value.Date;
            c.nome = txtNome.Text.Trim();
            c.endereco = txtEndereco.Text.Trim();
            c.descricao = txtDescricao.Text.Trim();
            c.tipo_atendimento = txtTipoAtendimento.Text.Trim();
            c.tipo_data_atendimento = inteiro(txtTipoDataAtendimento);
            c.grupos = inteiro(txtGrupos);
            c.pessoas = inteiro(txtPessoas);
            c.prioridades = inteiro(txtPrioridades);
            c.prioridades_qtdade = inteiro(txtPrioridadesQtdade);
            c.prioridades_filtro = inteiro(txtPrioridadesFiltro);
            c.prioridades_descricao = txtPrioridadesDescricao.Text.Trim();
            c.faixa1 = inteiro(txtFaixa1);
            c.faixa2 = inteiro(txtFaixa2);
            c.faixa3 = inteiro(txtFaixa3);
            c.log = txtLog.Text.Trim();
            c.titulo = txtTituloCarta.Text.Trim();
            c.carta = txtCarta.Text.Trim();
            c.carta2 = txtCarta2.Text.Trim();
            c.rodape = txtRodape.Text.Trim();
            c.whats = txtWhats.Text.Trim();
            c.sms = txtSms.Text.Trim();

            // idAtual picks the operation: 0 inserts a new record, any other id updates that
            // record.
            bool ok = idAtual == 0 ? c.incluir(BancoDados.tipoConexao, c) : c.atualizar(BancoDados.tipoConexao, c);
            if (!ok)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // After an update this is the record's id. After an insert it stays 0 until the search
            // below replaces it.
            int id = idAtual;
            carregarLista();
            if (id == 0)
            {
                // O novo registro é o de maior id com o nome gravado.
                foreach (DataGridViewRow row in dgvEmpreendimentos.Rows)
                {
                    // For example, with rows (7, "Obra A") and (12, "Obra A") and a saved name of
                    // "Obra A", id ends as 12.
                    if ((string)row.Cells[2].Value == c.nome && (int)row.Cells[0].Value > id)
                        id = (int)row.Cells[0].Value;
                }
            }
            // For an inserted record idAtual is still 0, so the selection loads it from the
            // database and sets idAtual. After an update the ids are equal, so the fields stay as
            // typed.
            selecionar(id);
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (idAtual == 0)
            {
                MessageBox.Show("Selecione um empreendimento!", "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (MessageBox.Show("Confirma a exclusão do empreendimento " + txtNome.Text.Trim() + "?", "Informação",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // After a delete, the list is rebuilt and the fields are cleared back to insert mode.
            if (!new Empreendimentos().excluir(BancoDados.tipoConexao, idAtual))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            carregarLista();
            novo();
        }

        private void btnIncluirChamado_Click(object sender, EventArgs e)
        {
            if (idAtual == 0)
            {
                MessageBox.Show("Selecione um empreendimento!", "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int inscricao = inteiro(txtInscricao);
            // A result of 0 is treated as "not found". The registration number typed in, not the
            // value getId returns, is what gets stored as id_mutuario.
            if (new Inscricoes().getId(BancoDados.tipoConexao, inscricao) == 0)
            {
                MessageBox.Show("Inscrição não encontrada!", "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            EmpreendimentosChamados c = new EmpreendimentosChamados();
            c.id_empreend = idAtual;
            c.id_mutuario = inscricao;
            // The text fields this form does not edit are stored as empty strings. inclusao_manual
            // 1 is what the grid's Manual column shows as "Sim".
            c.reuniao_hora = "";
            c.aprovado_descricao = "";
            c.atendido_descricao = "";
            c.faixa_salarial = "";
            c.chamado_data = DateTime.Today;
            c.inclusao_manual = 1;

            if (!c.incluir(BancoDados.tipoConexao, c))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Clears the number and reloads the list, so the new entry appears sorted by
            // registration.
            txtInscricao.Text = "";
            carregarChamados();
        }

        private void btnExcluirChamado_Click(object sender, EventArgs e)
        {
            if (idAtual == 0 || dgvChamados.SelectedRows.Count == 0)
            {
                MessageBox.Show("Selecione uma inscrição!", "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Cell 0 holds id_mutuario as added by carregarChamados.
            int inscricao = (int)dgvChamados.SelectedRows[0].Cells[0].Value;
            if (MessageBox.Show("Confirma a exclusão da inscrição " + inscricao + " deste empreendimento?", "Informação",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Removes the link by the pair of empreendimento id and registration number.
            if (!new EmpreendimentosChamados().excluirInscricao(BancoDados.tipoConexao, idAtual, inscricao))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            carregarChamados();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Rótulo e campo numa posição da aba.
        private void campo(Control pai, string texto, Control controle, int x, int y, int largura)
        {
            // Each label sits at (x, y) with its control 16 pixels below it at the given width;
            // multiline boxes keep the height set in multilinha.
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Text = texto;
            pai.Controls.Add(label);
            controle.Location = new Point(x, y + 16);
            controle.Width = largura;
            pai.Controls.Add(controle);
        }

        /// <summary>
        /// Vertical scrolling lets long texts such as the letters be read inside a fixed height.
        /// </summary>
        private TextBox multilinha(int altura)
        {
            TextBox txt = new TextBox();
            txt.Multiline = true;
            txt.ScrollBars = ScrollBars.Vertical;
            txt.Height = altura;
            return txt;
        }

        /// <summary>
        /// Every bottom-bar button gets the same font, colours and 150x40 size at y 8, and its
        /// handler is attached here.
        /// </summary>
        private Button botao(string texto, int x, EventHandler clique)
        {
            Button btn = new Button();
            btn.Font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btn.ForeColor = Color.FromArgb(0, 64, 128);
            btn.Location = new Point(x, 8);
            btn.Size = new Size(150, 40);
            btn.Text = texto;
            btn.BackColor = Color.WhiteSmoke;
            btn.Click += clique;
            return btn;
        }

        /// <summary>
        /// Field rows in the tabs are spaced 42 pixels apart, with taller gaps after the multiline
        /// boxes. The list grid and the tab control are placed at fixed positions between the two
        /// docked panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitulo = new Label();
            this.dgvEmpreendimentos = new DataGridView();
            this.tabControl1 = new TabControl();
            this.tabDados = new TabPage();
            this.tabTextos = new TabPage();
            this.tabChamados = new TabPage();
            this.txtId = new TextBox();
            this.dtpData = new DateTimePicker();
            this.txtNome = new TextBox();
            this.txtEndereco = new TextBox();
            this.txtDescricao = multilinha(48);
            this.txtTipoAtendimento = new TextBox();
            this.txtTipoDataAtendimento = new TextBoxInt();
            this.txtGrupos = new TextBoxInt();
            this.txtPessoas = new TextBoxInt();
            this.txtPrioridades = new TextBoxInt();
            this.txtPrioridadesQtdade = new TextBoxInt();
            this.txtPrioridadesFiltro = new TextBoxInt();
            this.txtPrioridadesDescricao = new TextBox();
            this.txtFaixa1 = new TextBoxInt();
            this.txtFaixa2 = new TextBoxInt();
            this.txtFaixa3 = new TextBoxInt();
            this.txtLog = multilinha(48);
            this.txtTituloCarta = new TextBox();
            this.txtCarta = multilinha(90);
            this.txtCarta2 = multilinha(90);
            this.txtRodape = multilinha(48);
            this.txtWhats = multilinha(48);
            this.txtSms = multilinha(48);
            this.txtInscricao = new TextBoxInt();
            this.btnIncluirChamado = new Button();
            this.btnExcluirChamado = new Button();
            this.dgvChamados = new DataGridView();
            this.panel2 = new Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            ((ISupportInitialize)(this.dgvEmpreendimentos)).BeginInit();
            ((ISupportInitialize)(this.dgvChamados)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(55, 71, 79);
            this.panel1.Controls.Add(this.lblTitulo);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1000, 46);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.White;
            this.lblTitulo.Location = new Point(10, 13);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Text = "Cadastro de Empreendimentos";
            // 
            // dgvEmpreendimentos
            // 
            this.dgvEmpreendimentos.AllowUserToAddRows = false;
            this.dgvEmpreendimentos.AllowUserToDeleteRows = false;
            this.dgvEmpreendimentos.BackgroundColor = Color.White;
            this.dgvEmpreendimentos.Columns.Add("colId", "Id");
            this.dgvEmpreendimentos.Columns.Add("colData", "Data");
            this.dgvEmpreendimentos.Columns.Add("colNome", "Nome");
            this.dgvEmpreendimentos.Columns.Add("colTipo", "Tipo Atendimento");
            this.dgvEmpreendimentos.Columns[0].Width = 50;
            this.dgvEmpreendimentos.Columns[1].Width = 80;
            this.dgvEmpreendimentos.Columns[2].Width = 170;
            this.dgvEmpreendimentos.Columns[3].Width = 110;
            this.dgvEmpreendimentos.Location = new Point(12, 58);
            this.dgvEmpreendimentos.MultiSelect = false;
            this.dgvEmpreendimentos.Name = "dgvEmpreendimentos";
            this.dgvEmpreendimentos.ReadOnly = true;
            this.dgvEmpreendimentos.RowHeadersVisible = false;
            this.dgvEmpreendimentos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvEmpreendimentos.Size = new Size(430, 530);
            this.dgvEmpreendimentos.TabIndex = 0;
            this.dgvEmpreendimentos.SelectionChanged += new EventHandler(this.dgvEmpreendimentos_SelectionChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDados);
            this.tabControl1.Controls.Add(this.tabTextos);
            this.tabControl1.Controls.Add(this.tabChamados);
            this.tabControl1.Location = new Point(455, 58);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new Size(535, 530);
            this.tabControl1.TabIndex = 1;
            // 
            // tabDados
            // 
            this.tabDados.Name = "tabDados";
            this.tabDados.Text = "Dados";
            this.txtId.ReadOnly = true;
            campo(this.tabDados, "Id.", this.txtId, 10, 8, 70);
            this.dtpData.Format = DateTimePickerFormat.Short;
            campo(this.tabDados, "Data.", this.dtpData, 100, 8, 110);
            this.txtNome.MaxLength = 200;
            campo(this.tabDados, "Nome.", this.txtNome, 10, 50, 500);
            campo(this.tabDados, "Endereço.", this.txtEndereco, 10, 92, 500);
            campo(this.tabDados, "Descrição.", this.txtDescricao, 10, 134, 500);
            campo(this.tabDados, "Tipo de Atendimento.", this.txtTipoAtendimento, 10, 202, 330);
            campo(this.tabDados, "Tipo Data Atendimento.", this.txtTipoDataAtendimento, 360, 202, 150);
            campo(this.tabDados, "Grupos.", this.txtGrupos, 10, 244, 90);
            campo(this.tabDados, "Pessoas.", this.txtPessoas, 112, 244, 90);
            campo(this.tabDados, "Prioridades.", this.txtPrioridades, 214, 244, 90);
            campo(this.tabDados, "Prior. Qtdade.", this.txtPrioridadesQtdade, 316, 244, 90);
            campo(this.tabDados, "Prior. Filtro.", this.txtPrioridadesFiltro, 420, 244, 90);
            campo(this.tabDados, "Descrição das Prioridades.", this.txtPrioridadesDescricao, 10, 286, 500);
            campo(this.tabDados, "Faixa 1.", this.txtFaixa1, 10, 328, 90);
            campo(this.tabDados, "Faixa 2.", this.txtFaixa2, 112, 328, 90);
            campo(this.tabDados, "Faixa 3.", this.txtFaixa3, 214, 328, 90);
            campo(this.tabDados, "Log.", this.txtLog, 10, 370, 500);
            // 
            // tabTextos
            // 
            this.tabTextos.Name = "tabTextos";
            this.tabTextos.Text = "Cartas e Mensagens";
            campo(this.tabTextos, "Título das Cartas.", this.txtTituloCarta, 10, 8, 500);
            campo(this.tabTextos, "Carta 1.", this.txtCarta, 10, 50, 500);
            campo(this.tabTextos, "Carta 2.", this.txtCarta2, 10, 160, 500);
            campo(this.tabTextos, "Rodapé.", this.txtRodape, 10, 270, 500);
            campo(this.tabTextos, "Mensagem WhatsApp.", this.txtWhats, 10, 338, 500);
            campo(this.tabTextos, "Mensagem SMS.", this.txtSms, 10, 406, 500);
            // 
            // tabChamados
            // 
            this.tabChamados.Name = "tabChamados";
            this.tabChamados.Text = "Inscrições Chamadas";
            campo(this.tabChamados, "Inscrição Nº.", this.txtInscricao, 10, 8, 100);
            this.btnIncluirChamado.Location = new Point(125, 22);
            this.btnIncluirChamado.Name = "btnIncluirChamado";
            this.btnIncluirChamado.Size = new Size(120, 25);
            this.btnIncluirChamado.Text = "Incluir Inscrição";
            this.btnIncluirChamado.UseVisualStyleBackColor = true;
            this.btnIncluirChamado.Click += new EventHandler(this.btnIncluirChamado_Click);
            this.btnExcluirChamado.Location = new Point(255, 22);
            this.btnExcluirChamado.Name = "btnExcluirChamado";
            this.btnExcluirChamado.Size = new Size(120, 25);
            this.btnExcluirChamado.Text = "Excluir Inscrição";
            this.btnExcluirChamado.UseVisualStyleBackColor = true;
            this.btnExcluirChamado.Click += new EventHandler(this.btnExcluirChamado_Click);
            this.tabChamados.Controls.Add(this.btnIncluirChamado);
            this.tabChamados.Controls.Add(this.btnExcluirChamado);
            this.dgvChamados.AllowUserToAddRows = false;
            this.dgvChamados.AllowUserToDeleteRows = false;
            this.dgvChamados.BackgroundColor = Color.White;
            this.dgvChamados.Columns.Add("colInscricao", "Inscrição");
            this.dgvChamados.Columns.Add("colTitular", "Titular");
            this.dgvChamados.Columns.Add("colChamado", "Chamado em");
            this.dgvChamados.Columns.Add("colManual", "Manual");
            this.dgvChamados.Columns.Add("colCarta1", "Carta 1");
            this.dgvChamados.Columns.Add("colCarta2", "Carta 2");
            this.dgvChamados.Columns[0].Width = 70;
            this.dgvChamados.Columns[1].Width = 170;
            this.dgvChamados.Columns[2].Width = 85;
            this.dgvChamados.Columns[3].Width = 55;
            this.dgvChamados.Columns[4].Width = 55;
            this.dgvChamados.Columns[5].Width = 55;
            this.dgvChamados.Location = new Point(10, 58);
            this.dgvChamados.MultiSelect = false;
            this.dgvChamados.Name = "dgvChamados";
            this.dgvChamados.ReadOnly = true;
            this.dgvChamados.RowHeadersVisible = false;
            this.dgvChamados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvChamados.Size = new Size(505, 435);
            this.tabChamados.Controls.Add(this.dgvChamados);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(55, 71, 79);
            this.btnNovo = botao("Novo", 455, new EventHandler(this.btnNovo_Click));
            this.btnSalvar = botao("Salvar Dados", 615, new EventHandler(this.btnSalvar_Click));
            this.btnExcluir = botao("Excluir", 775, new EventHandler(this.btnExcluir_Click));
            this.panel2.Controls.Add(this.btnNovo);
            this.panel2.Controls.Add(this.btnSalvar);
            this.panel2.Controls.Add(this.btnExcluir);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1000, 56);
            // 
            // FormEmpreendimentos2
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 656);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.dgvEmpreendimentos);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.MaximizeBox = false;
            this.Name = "FormEmpreendimentos2";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cadastrar Empreendimentos";
            this.Load += new EventHandler(this.FormEmpreendimentos2_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvEmpreendimentos)).EndInit();
            ((ISupportInitialize)(this.dgvChamados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
