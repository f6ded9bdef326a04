/*
 * Lists every registration in a top grid and shows the current one across four tabs: the
 * registration's own data, notes, family members and updates. The form Load event fills the
 * income-band and priority lookups, then calls carregarInscricoes. That method binds the grid and
 * hands off to carregarSelecionada, which loads the record into inscricaoAtual and refreshes the
 * three child lists. The child lists are keyed by the registration number (inscricao), not by its
 * id. The inscricaoAtual, idFamiliar and carregando fields are shared across the handlers. Writes
 * to the registration itself end by calling carregarInscricoes with its id, so the grid is rebuilt
 * and the same row is selected again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Componentes;
using TorneLio.Entidades;
using TorneLio.Negocios;

namespace TorneLio.Forms
{
    /// <summary>
    /// Registrations: the list, a new registration for a holder chosen in FormPessoasLocalizar,
    /// and for the selected one its data, notes, family members, updates and the printed sheet.
    /// </summary>
    public class FormInscritos : Form
    {
        private Panel panel1;
        private Label label1;
        private TextBox txtLocalizarNome;
        private Button btnLocalizarNome;
        private Label label2;
        private MaskedTextBox txtLocalizarCPF;
        private Button btnLocalizarCPF;
        private Button btnNovaInscricao;
        private Button btnFicha;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColumnId;
        private DataGridViewTextBoxColumn ColumnInscricao;
        private DataGridViewTextBoxColumn ColumnData;
        private DataGridViewTextBoxColumn ColumnSituacao;
        private DataGridViewTextBoxColumn ColumnTitular1;
        private DataGridViewTextBoxColumn ColumnCPF;
        private DataGridViewTextBoxColumn ColumnTitular2;
        private DataGridViewTextBoxColumn ColumnFaixa;
        private TabControl tabControl1;
        private TabPage tabDados;
        private TabPage tabObservacoes;
        private TabPage tabFamiliares;
        private TabPage tabAtualizacoes;

        /// <summary>
        /// Fields of the Dados tab. carregarSelecionada fills all of them, and btnSalvar reads back
        /// all except the read-only number, date and holder names. txtAtendimento is only sent when
        /// the situation changes to ATENDIDO or CANCELADO.
        /// </summary>
        private TextBox txtNumero;
        private TextBox txtData;
        private ComboBox cmbSituacao;
        private TextBox txtTitular1;
        private TextBox txtTitular2;
        private Button btnTitular2;
        private Button btnExcluirTitular2;
        private ComboBox cmbFaixaSalarial;
        private ComboBox cmbPrioridade;
        private TextBox txtPrioridadeMotivo;
        private TextBox txtFormaAtendimento;
        private TextBox txtAtendimento;
        private TextBoxInt txtPessoasTotal;
        private TextBoxDoubleD2 txtRendaTotal;
        private TextBoxDoubleD2 txtRendaMedia;
        private TextBox txtMoradiaTipo;
        private TextBox txtMoradiaSituacao;
        private TextBoxDoubleD2 txtMoradiaAluguel;
        private TextBoxInt txtMoradiaAreaPma;
        private TextBox txtMoradiaAreaPmaDesde;
        private TextBox txtEndereco;
        private TextBox txtEnderecoNumero;
        private TextBox txtEnderecoComplemento;
        private TextBox txtEnderecoCep;
        private TextBox txtEnderecoBairro;
        private TextBox txtEnderecoCidade;
        private TextBox txtEnderecoUf;
        private Button btnSalvar;

        /// <summary>
        /// Notes grid. Its hidden ColumnObsRegistro column carries each note's id, which
        /// observacaoSelecionada reads for the Editar and Excluir buttons.
        /// </summary>
        private DataGridView dgvObservacoes;
        private Button btnObservacaoNova;
        private Button btnObservacaoEditar;
        private Button btnObservacaoExcluir;

        /// <summary>
        /// Family grid and its editor fields. idFamiliar records whether the editor holds a member
        /// loaded from a row (non-zero) or is blank (0).
        /// </summary>
        private DataGridView dgvFamiliares;
        private TextBox txtFamiliarNome;
        private TextBox txtFamiliarParentesco;
        private DateTimePicker dtpFamiliarNascimento;
        private TextBox txtFamiliarDeficiencia;
        private TextBox txtFamiliarDoenca;
        private TextBoxDoubleD2 txtFamiliarSalario;
        private TextBox txtFamiliarCategoria;
        private Button btnFamiliarIncluir;
        private Button btnFamiliarSalvar;
        private Button btnFamiliarExcluir;

        /// <summary>
        /// Updates tab: the text typed here becomes a new InscricoesAtualizacoes row for the
        /// current registration.
        /// </summary>
        private TextBox txtAtualizacao;
        private Button btnAtualizar;
        private DataGridView dgvAtualizacoes;

        /// <summary>The registration shown in the tabs (null when the list is empty).</summary>
        private Inscricoes inscricaoAtual = null;
        /// <summary>The family member loaded into the fields; 0 when none is.</summary>
        private int idFamiliar = 0;
        /// <summary>Suppresses SelectionChanged while the list is being bound.</summary>
        private bool carregando = false;
        /// <summary>
        /// Parallel to cmbFaixaSalarial's items. Both are filled in the same order with the blank
        /// entry at index 0, so combo index i maps to faixas[i].grupo. With the blank at 0, index 0
        /// saves grupo 0 and a band at index 2 saves its own grupo.
        /// </summary>
        private List<FaixaSalarial> faixas = new List<FaixaSalarial>();
        /// <summary>
        /// Parallel to cmbPrioridade's items in the same way. The combo index maps back to
        /// prioridades[index].id, and the blank entry maps to 0.
        /// </summary>
        private List<Prioridades> prioridades = new List<Prioridades>();

        private IContainer components = null;

        public FormInscritos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds both lookup lists and their combo items before the first registration is loaded.
        /// carregarSelecionada relies on those lists when it converts stored codes into combo
        /// indexes.
        /// </summary>
        private void FormInscritos_Load(object sender, EventArgs e)
        {
            // A blank first item stands for "none" (0) in both lists.
            faixas.Add(new FaixaSalarial { grupo = 0, descricao = "" });
            // If the band list fails to load, the error is shown but the combo still gets the
            // blank entry, so every registration shows no band.
            List<FaixaSalarial> lista = new FaixaSalarial().listar(BancoDados.tipoConexao);
            if (lista == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                faixas.AddRange(lista);
            }
            foreach (FaixaSalarial f in faixas)
            {
                cmbFaixaSalarial.Items.Add(f.descricao);
            }

            prioridades.Add(new Prioridades { id = 0, descricao = "" });
            // A null priority list is not reported here; the combo then holds only the blank
            // entry.
            List<Prioridades> lista2 = new Prioridades().listar(BancoDados.tipoConexao, "");
            if (lista2 != null)
            {
                prioridades.AddRange(lista2);
            }
            foreach (Prioridades p in prioridades)
            {
                cmbPrioridade.Items.Add(p.descricao);
            }

            // Id 0 is used as "no preferred row". If no row has that id, the grid keeps whatever
            // current row binding gave it, and that row is loaded.
            carregarInscricoes(0);
        }

        /// <summary>Reloads the list and selects the registration with this id (or the first).</summary>
        private void carregarInscricoes(int idSelecionar)
        {
            // No filter, ordered by registration number. The grid columns' DataPropertyName values
            // must match the column names this table returns.
            DataTable dt = new Inscricoes().listarTable(BancoDados.tipoConexao, "", " order by a.inscricao");
            // On failure the grid and the tabs keep showing what they showed before.
            if (dt == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Binding and setting CurrentCell each raise SelectionChanged. The flag stops those
            // events from each loading the record from the database, and a single
            // carregarSelecionada runs after the flag is cleared.
            carregando = true;
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = dt;
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (Convert.ToInt32(row.Cells[ColumnId.Index].Value) == idSelecionar)
                {
                    // The id column is hidden, and DataGridView rejects a CurrentCell in an
                    // invisible column, so the visible registration-number cell of the matching
                    // row is used instead.
                    dataGridView1.CurrentCell = row.Cells[ColumnInscricao.Index];
                    break;
                }
            }
            carregando = false;
            carregarSelecionada();
        }

        /// <summary>
        /// Selection changes made by the user, or by the locate buttons, load the newly current
        /// registration unless a reload is in progress.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (!carregando)
            {
                carregarSelecionada();
            }
        }

        /// <summary>
        /// Clears inscricaoAtual and disables the tabs before loading. A failed load therefore
        /// leaves nothing editable. Because the tabs are enabled only after inscricaoAtual is set,
        /// the buttons inside them can use inscricaoAtual without a null check.
        /// </summary>
        private void carregarSelecionada()
        {
            inscricaoAtual = null;
            tabControl1.Enabled = false;
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }

            // Every bound row has its id in the hidden ColumnId cell.
            int id = Convert.ToInt32(dataGridView1.CurrentRow.Cells[ColumnId.Index].Value);
            Inscricoes c = new Inscricoes().carregar(BancoDados.tipoConexao, id);
            if (c == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            inscricaoAtual = c;
            tabControl1.Enabled = true;

            txtNumero.Text = c.inscricao.ToString();
            txtData.Text = c.data_inscricao.ToShortDateString();
            // Situation codes 1 to 5 map to combo items 0 to 4 in the order AGUARDANDO, ATENDIDO,
            // CANCELADO, DUPLICADO, EXCLUIDO. For example, code 3 selects index 2, CANCELADO. Any
            // other code gives -1, which shows no selection.
            cmbSituacao.SelectedIndex = c.situacao >= 1 && c.situacao <= 5 ? c.situacao - 1 : -1;
            txtTitular1.Text = nomePessoa(c.id_titular1);
            txtTitular2.Text = nomePessoa(c.id_titular2);
            // FindIndex returns -1 when no entry has that grupo, which clears the combo. Grupo 0
            // matches the blank entry at index 0.
            cmbFaixaSalarial.SelectedIndex = faixas.FindIndex(f => f.grupo == c.faixa_salarial);
            // Same lookup for priority: id 0 selects the blank entry and an unknown id gives -1.
            cmbPrioridade.SelectedIndex = prioridades.FindIndex(p => p.id == c.prioridade);
            txtPrioridadeMotivo.Text = c.prioridade_motivo;
            txtFormaAtendimento.Text = c.forma_atendimento;
            txtAtendimento.Text = c.atendimento;
            txtPessoasTotal.Text = c.pessoas_total.ToString();
            // N2 formats with two decimals in the current culture. The TextBoxDoubleD2 fields are
            // read back later through Validacoes.valorDouble.
            txtRendaTotal.Text = c.renda_total.ToString("N2");
            txtRendaMedia.Text = c.renda_media.ToString("N2");
            txtMoradiaTipo.Text = c.moradia_tipo_construcao;
            txtMoradiaSituacao.Text = c.moradia_situacao;
            txtMoradiaAluguel.Text = c.moradia_valor_aluguel.ToString("N2");
            txtMoradiaAreaPma.Text = c.moradia_area_pma.ToString();
            txtMoradiaAreaPmaDesde.Text = c.moradia_area_pma_desde;
            txtEndereco.Text = c.endereco;
            txtEnderecoNumero.Text = c.endereco_numero;
            txtEnderecoComplemento.Text = c.endereco_complemento;
            txtEnderecoCep.Text = c.endereco_cep;
            txtEnderecoBairro.Text = c.endereco_bairro;
            txtEnderecoCidade.Text = c.endereco_cidade;
            txtEnderecoUf.Text = c.endereco_uf;

            // Each child list filters on inscricaoAtual.inscricao, so these calls must come after
            // inscricaoAtual is assigned.
            carregarObservacoes();
            carregarFamiliares();
            carregarAtualizacoes();
        }

        /// <summary>
        /// Returns a person's name for display. Id 0 means the holder slot is empty, and returns ""
        /// without a query.
        /// </summary>
        private string nomePessoa(int id)
        {
            if (id == 0)
            {
                return "";
            }
            // The id is an int, so the concatenated where clause contains only digits.
            Pessoas p = new Pessoas().carregar(BancoDados.tipoConexao, " where a.id = " + id.ToString());
            if (p == null)
            {
                // The error is shown but "" is returned, so the rest of carregarSelecionada still
                // runs.
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
            return p.nome;
        }

        /// <summary>
        /// Searches only the rows already in the grid, not the database.
        /// </summary>
        private void btnLocalizarNome_Click(object sender, EventArgs e)
        {
            // The search box forces upper case and the comparison is ordinal, so only names stored
            // in upper case can match. An empty search matches the first row, because every string
            // starts with "".
            string localizarNome = txtLocalizarNome.Text.Trim();

            // The first row whose holder 1 or holder 2 name starts with the typed text wins.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // A DBNull cell, such as a missing holder 2, reads as an empty string here.
                string nome1 = row.Cells[ColumnTitular1.Index].Value.ToString().Trim();
                string nome2 = row.Cells[ColumnTitular2.Index].Value.ToString().Trim();
                if (nome1.StartsWith(localizarNome, StringComparison.Ordinal) || nome2.StartsWith(localizarNome, StringComparison.Ordinal))
                {
                    // Moving CurrentCell raises SelectionChanged, which loads the found
                    // registration into the tabs.
                    dataGridView1.CurrentCell = row.Cells[ColumnTitular1.Index];
                    return;
                }
            }

            MessageBox.Show("ERRO, Nome: " + localizarNome + " não localizado...", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Exact CPF match against holder 1's CPF column only.
        /// </summary>
        private void btnLocalizarCPF_Click(object sender, EventArgs e)
        {
            string localizarCPF = txtLocalizarCPF.Text.Trim();

            // A fully filled mask gives 11 digits plus 3 separators, which is 14 characters.
            // Shorter text after trimming means the mask was not completed.
            if (localizarCPF.Length != 14)
            {
                MessageBox.Show("CPF:" + localizarCPF + " inválido, verifique.", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // The stored value must carry the same separators the mask produces, because the
                // comparison is an exact string match.
                if (row.Cells[ColumnCPF.Index].Value.ToString().Trim().Equals(localizarCPF))
                {
                    dataGridView1.CurrentCell = row.Cells[ColumnCPF.Index];
                    return;
                }
            }

            MessageBox.Show("ERRO, CPF: " + localizarCPF + " não localizado...", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Opens the person picker; returns the chosen id, or 0 when cancelled.</summary>
        private int escolherPessoa()
        {
            using (FormPessoasLocalizar localizar = new FormPessoasLocalizar())
            {
                if (localizar.ShowDialog() == DialogResult.OK)
                {
                    // idPessoa is read while the dialog is still alive; the using block disposes
                    // it on exit.
                    return localizar.idPessoa;
                }
            }
            return 0;
        }

        /// <summary>
        /// Creates a registration with situation 1 (AGUARDANDO), today's date and the chosen person
        /// as holder 1. The new row is then selected. If the picker is cancelled, nothing is
        /// created.
        /// </summary>
        private void btnNovaInscricao_Click(object sender, EventArgs e)
        {
            int idPessoa = escolherPessoa();
            if (idPessoa == 0)
            {
                return;
            }

            Inscricoes nova = new Inscricoes();
            // The registration number is taken from getInscricao before the insert. The new row's
            // id is found by this number afterwards.
            nova.inscricao = nova.getInscricao(BancoDados.tipoConexao);
            nova.data_inscricao = DateTime.Today;
            nova.situacao = 1;
            nova.id_titular1 = idPessoa;
            // Every string field is set to "" so that none reaches incluir as null.
            nova.proxima_atualizacao = nova.forma_atendimento = nova.prioridade_motivo = "";
            nova.termo_posse_observacao = nova.ocupacao_nome = nova.log1 = "";
            nova.moradia_tipo_construcao = nova.moradia_situacao = nova.moradia_area_pma_desde = "";
            nova.endereco = nova.endereco_numero = nova.endereco_complemento = nova.endereco_cep = "";
            nova.endereco_cidade = nova.endereco_uf = nova.endereco_bairro = "";

            if (!nova.incluir(BancoDados.tipoConexao, nova))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // getId looks up the id for the new number, and carregarInscricoes reloads the grid
            // and selects that row.
            carregarInscricoes(nova.getId(BancoDados.tipoConexao, nova.inscricao));
        }

        /// <summary>
        /// Copies the editable fields into inscricaoAtual and writes them with atualizar. A change
        /// of situation to ATENDIDO or CANCELADO then makes a second write.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (inscricaoAtual == null)
            {
                return;
            }

            Inscricoes c = inscricaoAtual;
            int situacaoAnterior = c.situacao;
            // With no situation selected, the stored code is kept unchanged.
            if (cmbSituacao.SelectedIndex >= 0)
            {
                c.situacao = cmbSituacao.SelectedIndex + 1;
            }
            // The combo index maps back through the parallel list. Index 0, the blank entry, and
            // no selection both save 0.
            c.faixa_salarial = cmbFaixaSalarial.SelectedIndex >= 0 ? faixas[cmbFaixaSalarial.SelectedIndex].grupo : 0;
            c.prioridade = cmbPrioridade.SelectedIndex >= 0 ? prioridades[cmbPrioridade.SelectedIndex].id : 0;
            c.prioridade_motivo = txtPrioridadeMotivo.Text.Trim();
            c.forma_atendimento = txtFormaAtendimento.Text.Trim();
            c.pessoas_total = Validacoes.valorInt(txtPessoasTotal.Text);
            c.renda_total = Validacoes.valorDouble(txtRendaTotal.Text);
            c.renda_media = Validacoes.valorDouble(txtRendaMedia.Text);
            c.moradia_tipo_construcao = txtMoradiaTipo.Text.Trim();
            c.moradia_situacao = txtMoradiaSituacao.Text.Trim();
            c.moradia_valor_aluguel = Validacoes.valorDouble(txtMoradiaAluguel.Text);
            c.moradia_area_pma = Validacoes.valorInt(txtMoradiaAreaPma.Text);
            c.moradia_area_pma_desde = txtMoradiaAreaPmaDesde.Text.Trim();
            c.endereco = txtEndereco.Text.Trim();
            c.endereco_numero = txtEnderecoNumero.Text.Trim();
            c.endereco_complemento = txtEnderecoComplemento.Text.Trim();
            c.endereco_cep = txtEnderecoCep.Text.Trim();
            c.endereco_bairro = txtEnderecoBairro.Text.Trim();
            c.endereco_cidade = txtEnderecoCidade.Text.Trim();
            c.endereco_uf = txtEnderecoUf.Text.Trim();

            // The fields are changed on inscricaoAtual itself before this call. If the write
            // fails, the object holds the typed values until the next reload.
            if (!c.atualizar(BancoDados.tipoConexao, c))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Becoming ATENDIDO or CANCELADO also stamps today's date in the matching column.
            if (c.situacao != situacaoAnterior && (c.situacao == 2 || c.situacao == 3))
            {
                // Only the date for the new situation is set to today; the other date keeps its
                // stored value. Going from 1 to 2 sends today as the attended date and the
                // existing cancelled date. Changes to 4 or 5 skip this call.
                DateTime atendido = c.situacao == 2 ? DateTime.Today : c.data_atendido;
                DateTime cancelado = c.situacao == 3 ? DateTime.Today : c.data_cancelado;
                // This is the only place txtAtendimento is saved. If this call fails, the
                // atualizar write above has already been made and the form is not reloaded.
                if (!c.atualizarSituacao(BancoDados.tipoConexao, c.id, c.situacao, c.forma_atendimento, atendido, cancelado, txtAtendimento.Text.Trim(), c.faixa_salarial))
                {
                    MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            MessageBox.Show("Inscrição salva com sucesso!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Reloading re-reads the registration, so the grid's situation and band columns show
            // the saved values.
            carregarInscricoes(c.id);
        }

        /// <summary>
        /// Sets holder 2 by writing both holders again. Holder 1 stays as it is and the picked
        /// person becomes holder 2.
        /// </summary>
        private void btnTitular2_Click(object sender, EventArgs e)
        {
            if (inscricaoAtual == null)
            {
                return;
            }
            int idPessoa = escolherPessoa();
            if (idPessoa == 0)
            {
                return;
            }
            // atualizarTitulares is keyed by the registration number, while excluirTitular2 below
            // is keyed by the id.
            if (!new Inscricoes().atualizarTitulares(BancoDados.tipoConexao, inscricaoAtual.inscricao, inscricaoAtual.id_titular1, idPessoa))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The reload fetches the new holder 2 name through nomePessoa.
            carregarInscricoes(inscricaoAtual.id);
        }

        private void btnExcluirTitular2_Click(object sender, EventArgs e)
        {
            if (inscricaoAtual == null)
            {
                return;
            }
            // Removes holder 2 by registration id without asking for confirmation.
            if (!new Inscricoes().excluirTitular2(BancoDados.tipoConexao, inscricaoAtual.id))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            carregarInscricoes(inscricaoAtual.id);
        }

        /// <summary>
        /// Lists the notes whose codigo equals the registration number, newest first.
        /// </summary>
        private void carregarObservacoes()
        {
            dgvObservacoes.AutoGenerateColumns = false;
            dgvObservacoes.DataSource = new InscricoesObservacoes().listarTable(BancoDados.tipoConexao,
                " where codigo = " + inscricaoAtual.inscricao.ToString(), " order by data desc");
        }

        /// <summary>
        /// Returns the id of the selected note from its hidden column, or 0 when no row is current.
        /// </summary>
        private int observacaoSelecionada()
        {
            if (dgvObservacoes.CurrentRow == null)
            {
                return 0;
            }
            return Convert.ToInt32(dgvObservacoes.CurrentRow.Cells["ColumnObsRegistro"].Value);
        }

        /// <summary>
        /// Id 0 opens the notes dialog for a new note. The list is reloaded however the dialog was
        /// closed.
        /// </summary>
        private void btnObservacaoNova_Click(object sender, EventArgs e)
        {
            using (FormInscritosObservacoes obs = new FormInscritosObservacoes(0, inscricaoAtual.inscricao))
            {
                obs.ShowDialog();
            }
            carregarObservacoes();
        }

        private void btnObservacaoEditar_Click(object sender, EventArgs e)
        {
            int id = observacaoSelecionada();
            if (id == 0)
            {
                return;
            }
            // Opens the same dialog with the note's id, so it edits that note instead of creating
            // one.
            using (FormInscritosObservacoes obs = new FormInscritosObservacoes(id, inscricaoAtual.inscricao))
            {
                obs.ShowDialog();
            }
            carregarObservacoes();
        }

        private void btnObservacaoExcluir_Click(object sender, EventArgs e)
        {
            int id = observacaoSelecionada();
            if (id == 0)
            {
                return;
            }
            // Deletion needs an explicit Yes; any other answer leaves the note untouched.
            if (MessageBox.Show("Confirma a exclusão da observação?", "Informação", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            if (!new InscricoesObservacoes().excluir(BancoDados.tipoConexao, id))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            carregarObservacoes();
        }

        /// <summary>
        /// Lists the family members of the current registration by number, with no ordering. It
        /// then blanks the editor, so after any include, save or delete no member is loaded.
        /// </summary>
        private void carregarFamiliares()
        {
            dgvFamiliares.AutoGenerateColumns = false;
            dgvFamiliares.DataSource = new Familiares().listarTable(BancoDados.tipoConexao,
                " where codigo = " + inscricaoAtual.inscricao.ToString(), "");
            limparFamiliar();
        }

        /// <summary>
        /// Resets idFamiliar to 0, which makes Salvar and Excluir do nothing until a row is clicked
        /// again.
        /// </summary>
        private void limparFamiliar()
        {
            idFamiliar = 0;
            txtFamiliarNome.Text = "";
            txtFamiliarParentesco.Text = "";
            dtpFamiliarNascimento.Value = DateTime.Today;
            txtFamiliarDeficiencia.Text = "";
            txtFamiliarDoenca.Text = "";
            txtFamiliarSalario.Text = "";
            txtFamiliarCategoria.Text = "";
        }

        /// <summary>
        /// Loads the clicked member into the editor and records its id in idFamiliar.
        /// </summary>
        private void dgvFamiliares_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click has row index -1 and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            int id = Convert.ToInt32(dgvFamiliares.Rows[e.RowIndex].Cells["ColumnFamRegistro"].Value);
            Familiares f = new Familiares().carregar(BancoDados.tipoConexao, id);
            if (f == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            idFamiliar = f.id;
            txtFamiliarNome.Text = f.nome;
            txtFamiliarParentesco.Text = f.parentesco;
            // Setting a DateTimePicker value below MinDate throws. An older or default birth date
            // leaves the picker on its previous value, which is today after limparFamiliar or the
            // last member loaded.
            if (f.nascimento >= dtpFamiliarNascimento.MinDate)
            {
                dtpFamiliarNascimento.Value = f.nascimento;
            }
            txtFamiliarDeficiencia.Text = f.deficiencia;
            txtFamiliarDoenca.Text = f.doenca;
            txtFamiliarSalario.Text = f.salario.ToString("N2");
            txtFamiliarCategoria.Text = f.categoria;
        }

        /// <summary>
        /// Builds a Familiares from the editor fields. The id comes from idFamiliar and the link to
        /// the registration comes from its number. Both insert and update use it.
        /// </summary>
        private Familiares lerFamiliar()
        {
            Familiares f = new Familiares();
            f.id = idFamiliar;
            f.idInscricao = inscricaoAtual.inscricao;
            f.nome = txtFamiliarNome.Text.Trim();
            f.parentesco = txtFamiliarParentesco.Text.Trim();
            // Only the date part is kept; the picker's time of day is dropped.
            f.nascimento = dtpFamiliarNascimento.Value.Date;
            f.deficiencia = txtFamiliarDeficiencia.Text.Trim();
            f.doenca = txtFamiliarDoenca.Text.Trim();
            f.salario = Validacoes.valorDouble(txtFamiliarSalario.Text);
            f.categoria = txtFamiliarCategoria.Text.Trim();
            return f;
        }

        /// <summary>
        /// Inserts whatever the editor holds, even when those fields were loaded from an existing
        /// member. f.id then carries that member's id.
        /// </summary>
        private void btnFamiliarIncluir_Click(object sender, EventArgs e)
        {
            Familiares f = lerFamiliar();
            if (!f.incluir(BancoDados.tipoConexao, f))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            carregarFamiliares();
        }

        /// <summary>
        /// Updates only when a member was loaded by a click, that is, when idFamiliar is not 0.
        /// </summary>
        private void btnFamiliarSalvar_Click(object sender, EventArgs e)
        {
            if (idFamiliar == 0)
            {
                return;
            }
            Familiares f = lerFamiliar();
            if (!f.atualizar(BancoDados.tipoConexao, f))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            carregarFamiliares();
        }

        /// <summary>
        /// Deletes the loaded member with no confirmation prompt.
        /// </summary>
        private void btnFamiliarExcluir_Click(object sender, EventArgs e)
        {
            if (idFamiliar == 0)
            {
                return;
            }
            if (!new Familiares().excluir(BancoDados.tipoConexao, idFamiliar))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            carregarFamiliares();
        }

        /// <summary>
        /// Binds a List rather than a DataTable, so the columns bind to the entity's properties. A
        /// failed load shows an error and leaves the previous rows in place.
        /// </summary>
        private void carregarAtualizacoes()
        {
            List<InscricoesAtualizacoes> lista = new InscricoesAtualizacoes().listar(BancoDados.tipoConexao,
                " where inscricao = " + inscricaoAtual.inscricao.ToString(), " order by data desc");
            if (lista == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            dgvAtualizacoes.AutoGenerateColumns = false;
            dgvAtualizacoes.DataSource = lista;
        }

        /// <summary>
        /// Records a dated, timed update entry for the current registration. It then stamps the
        /// registration's last-update dates with today.
        /// </summary>
        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            InscricoesAtualizacoes a = new InscricoesAtualizacoes();
            a.inscricao = inscricaoAtual.inscricao;
            a.data = DateTime.Today;
            // The time is stored as text in the current culture's short time format.
            a.hora = DateTime.Now.ToShortTimeString();
            // With no user logged in, the employee name is stored as "".
            a.funcionario = Perfil.usuario ?? "";
            a.maquina = "";
            a.atualizacoes = txtAtualizacao.Text.Trim();

            if (!a.incluir(BancoDados.tipoConexao, a))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // This second write happens only after the entry was inserted. Today is passed for
            // both date arguments.
            if (!new Inscricoes().atualizarDataUltimaAtualizacao(BancoDados.tipoConexao, inscricaoAtual.inscricao, DateTime.Today, DateTime.Today))
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The text is cleared only after both writes succeed, so after a failure the text is
            // still there to retry.
            txtAtualizacao.Text = "";
            carregarInscricoes(inscricaoAtual.id);
        }

        /// <summary>
        /// Opens the printable sheet for the current registration by id. It opens as a non-modal
        /// MDI child of the same parent, so several sheets can be open together.
        /// </summary>
        private void btnFicha_Click(object sender, EventArgs e)
        {
            if (inscricaoAtual == null)
            {
                return;
            }
            FormInscritosFicha ficha = new FormInscritosFicha(inscricaoAtual.id);
            ficha.MdiParent = MdiParent;
            ficha.Show();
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
        /// Creates and lays out every control in code and attaches every event handler. Docked
        /// controls are laid out from the last added first, so panel1 goes to the very top, the
        /// grid below it, and the tab control fills the rest. The situation items are added in code
        /// order 1 to 5, which carregarSelecionada and btnSalvar depend on through index = code -
        /// 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.txtLocalizarNome = new TextBox();
            this.btnLocalizarNome = new Button();
            this.label2 = new Label();
            this.txtLocalizarCPF = new MaskedTextBox();
            this.btnLocalizarCPF = new Button();
            this.btnNovaInscricao = new Button();
            this.btnFicha = new Button();
            this.dataGridView1 = new DataGridView();
            this.ColumnId = new DataGridViewTextBoxColumn();
            this.ColumnInscricao = new DataGridViewTextBoxColumn();
            this.ColumnData = new DataGridViewTextBoxColumn();
            this.ColumnSituacao = new DataGridViewTextBoxColumn();
            this.ColumnTitular1 = new DataGridViewTextBoxColumn();
            this.ColumnCPF = new DataGridViewTextBoxColumn();
            this.ColumnTitular2 = new DataGridViewTextBoxColumn();
            this.ColumnFaixa = new DataGridViewTextBoxColumn();
            this.tabControl1 = new TabControl();
            this.tabDados = new TabPage();
            this.tabObservacoes = new TabPage();
            this.tabFamiliares = new TabPage();
            this.tabAtualizacoes = new TabPage();
            this.txtNumero = new TextBox();
            this.txtData = new TextBox();
            this.cmbSituacao = new ComboBox();
            this.txtTitular1 = new TextBox();
            this.txtTitular2 = new TextBox();
            this.btnTitular2 = new Button();
            this.btnExcluirTitular2 = new Button();
            this.cmbFaixaSalarial = new ComboBox();
            this.cmbPrioridade = new ComboBox();
            this.txtPrioridadeMotivo = new TextBox();
            this.txtFormaAtendimento = new TextBox();
            this.txtAtendimento = new TextBox();
            this.txtPessoasTotal = new TextBoxInt();
            this.txtRendaTotal = new TextBoxDoubleD2();
            this.txtRendaMedia = new TextBoxDoubleD2();
            this.txtMoradiaTipo = new TextBox();
            this.txtMoradiaSituacao = new TextBox();
            this.txtMoradiaAluguel = new TextBoxDoubleD2();
            this.txtMoradiaAreaPma = new TextBoxInt();
            this.txtMoradiaAreaPmaDesde = new TextBox();
            this.txtEndereco = new TextBox();
            this.txtEnderecoNumero = new TextBox();
            this.txtEnderecoComplemento = new TextBox();
            this.txtEnderecoCep = new TextBox();
            this.txtEnderecoBairro = new TextBox();
            this.txtEnderecoCidade = new TextBox();
            this.txtEnderecoUf = new TextBox();
            this.btnSalvar = new Button();
            this.dgvObservacoes = new DataGridView();
            this.btnObservacaoNova = new Button();
            this.btnObservacaoEditar = new Button();
            this.btnObservacaoExcluir = new Button();
            this.dgvFamiliares = new DataGridView();
            this.txtFamiliarNome = new TextBox();
            this.txtFamiliarParentesco = new TextBox();
            this.dtpFamiliarNascimento = new DateTimePicker();
            this.txtFamiliarDeficiencia = new TextBox();
            this.txtFamiliarDoenca = new TextBox();
            this.txtFamiliarSalario = new TextBoxDoubleD2();
            this.txtFamiliarCategoria = new TextBox();
            this.btnFamiliarIncluir = new Button();
            this.btnFamiliarSalvar = new Button();
            this.btnFamiliarExcluir = new Button();
            this.txtAtualizacao = new TextBox();
            this.btnAtualizar = new Button();
            this.dgvAtualizacoes = new DataGridView();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((ISupportInitialize)(this.dgvObservacoes)).BeginInit();
            ((ISupportInitialize)(this.dgvFamiliares)).BeginInit();
            ((ISupportInitialize)(this.dgvAtualizacoes)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1: locating, Nova Inscrição and Ficha
            // 
            this.panel1.BackColor = Color.FromArgb(55, 71, 79);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1000, 50);
            this.label1.ForeColor = Color.White;
            this.label1.Text = "Nome:";
            posicionar(this.panel1, this.label1, "label1", 10, 17, 45);
            this.txtLocalizarNome.CharacterCasing = CharacterCasing.Upper;
            posicionar(this.panel1, this.txtLocalizarNome, "txtLocalizarNome", 58, 14, 220);
            this.btnLocalizarNome.Text = "Localizar";
            this.btnLocalizarNome.Click += new EventHandler(this.btnLocalizarNome_Click);
            posicionar(this.panel1, this.btnLocalizarNome, "btnLocalizarNome", 282, 12, 80);
            this.label2.ForeColor = Color.White;
            this.label2.Text = "CPF:";
            posicionar(this.panel1, this.label2, "label2", 380, 17, 35);
            this.txtLocalizarCPF.Mask = "999,999,999-99";
            posicionar(this.panel1, this.txtLocalizarCPF, "txtLocalizarCPF", 418, 14, 110);
            this.btnLocalizarCPF.Text = "Localizar";
            this.btnLocalizarCPF.Click += new EventHandler(this.btnLocalizarCPF_Click);
            posicionar(this.panel1, this.btnLocalizarCPF, "btnLocalizarCPF", 532, 12, 80);
            this.btnNovaInscricao.Text = "Nova Inscrição";
            this.btnNovaInscricao.Click += new EventHandler(this.btnNovaInscricao_Click);
            posicionar(this.panel1, this.btnNovaInscricao, "btnNovaInscricao", 700, 10, 140);
            this.btnNovaInscricao.Height = 30;
            this.btnFicha.Text = "Ficha";
            this.btnFicha.Click += new EventHandler(this.btnFicha_Click);
            posicionar(this.panel1, this.btnFicha, "btnFicha", 850, 10, 120);
            this.btnFicha.Height = 30;
            this.btnLocalizarNome.BackColor = Color.WhiteSmoke;
            this.btnLocalizarCPF.BackColor = Color.WhiteSmoke;
            this.btnNovaInscricao.BackColor = Color.WhiteSmoke;
            this.btnFicha.BackColor = Color.WhiteSmoke;
            // 
            // dataGridView1: the registrations
            // 
            coluna(this.ColumnId, "ColumnId", "id", "Id", 50);
            this.ColumnId.Visible = false;
            coluna(this.ColumnInscricao, "ColumnInscricao", "inscricao", "Inscrição", 80);
            coluna(this.ColumnData, "ColumnData", "data_inscricao", "Data", 90);
            coluna(this.ColumnSituacao, "ColumnSituacao", "situacao_descricao", "Situação", 100);
            coluna(this.ColumnTitular1, "ColumnTitular1", "t1_nome", "Titular 1", 250);
            coluna(this.ColumnCPF, "ColumnCPF", "t1_cpf", "CPF", 110);
            coluna(this.ColumnTitular2, "ColumnTitular2", "t2_nome", "Titular 2", 200);
            coluna(this.ColumnFaixa, "ColumnFaixa", "descricao", "Faixa Salarial", 150);
            grade(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnId, this.ColumnInscricao, this.ColumnData, this.ColumnSituacao,
            this.ColumnTitular1, this.ColumnCPF, this.ColumnTitular2, this.ColumnFaixa});
            this.dataGridView1.Dock = DockStyle.Top;
            this.dataGridView1.Size = new Size(1000, 220);
            this.dataGridView1.SelectionChanged += new EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDados);
            this.tabControl1.Controls.Add(this.tabObservacoes);
            this.tabControl1.Controls.Add(this.tabFamiliares);
            this.tabControl1.Controls.Add(this.tabAtualizacoes);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabDados.Text = "Dados da Inscrição";
            this.tabObservacoes.Text = "Observações";
            this.tabFamiliares.Text = "Familiares";
            this.tabAtualizacoes.Text = "Atualizações";
            this.tabDados.Name = "tabDados";
            this.tabObservacoes.Name = "tabObservacoes";
            this.tabFamiliares.Name = "tabFamiliares";
            this.tabAtualizacoes.Name = "tabAtualizacoes";
            // 
            // tabDados: what atualizar writes, the holders and Salvar
            // 
            rotulo(this.tabDados, "Inscrição Nº:", 10, 13);
            this.txtNumero.ReadOnly = true;
            posicionar(this.tabDados, this.txtNumero, "txtNumero", 95, 10, 70);
            rotulo(this.tabDados, "Data:", 180, 13);
            this.txtData.ReadOnly = true;
            posicionar(this.tabDados, this.txtData, "txtData", 220, 10, 80);
            rotulo(this.tabDados, "Situação:", 320, 13);
            this.cmbSituacao.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSituacao.Items.AddRange(new object[] { "AGUARDANDO", "ATENDIDO", "CANCELADO", "DUPLICADO", "EXCLUIDO" });
            posicionar(this.tabDados, this.cmbSituacao, "cmbSituacao", 385, 10, 140);

            rotulo(this.tabDados, "Titular 1:", 10, 45);
            this.txtTitular1.ReadOnly = true;
            posicionar(this.tabDados, this.txtTitular1, "txtTitular1", 95, 42, 300);
            rotulo(this.tabDados, "Titular 2:", 410, 45);
            this.txtTitular2.ReadOnly = true;
            posicionar(this.tabDados, this.txtTitular2, "txtTitular2", 475, 42, 250);
            this.btnTitular2.Text = "Escolher Titular 2";
            this.btnTitular2.Click += new EventHandler(this.btnTitular2_Click);
            posicionar(this.tabDados, this.btnTitular2, "btnTitular2", 735, 40, 120);
            this.btnExcluirTitular2.Text = "Remover Titular 2";
            this.btnExcluirTitular2.Click += new EventHandler(this.btnExcluirTitular2_Click);
            posicionar(this.tabDados, this.btnExcluirTitular2, "btnExcluirTitular2", 860, 40, 120);

            rotulo(this.tabDados, "Faixa Salarial:", 10, 77);
            this.cmbFaixaSalarial.DropDownStyle = ComboBoxStyle.DropDownList;
            posicionar(this.tabDados, this.cmbFaixaSalarial, "cmbFaixaSalarial", 95, 74, 200);
            rotulo(this.tabDados, "Prioridade:", 310, 77);
            this.cmbPrioridade.DropDownStyle = ComboBoxStyle.DropDownList;
            posicionar(this.tabDados, this.cmbPrioridade, "cmbPrioridade", 385, 74, 200);
            rotulo(this.tabDados, "Motivo:", 600, 77);
            posicionar(this.tabDados, this.txtPrioridadeMotivo, "txtPrioridadeMotivo", 655, 74, 325);

            rotulo(this.tabDados, "Forma de atendimento:", 10, 109);
            posicionar(this.tabDados, this.txtFormaAtendimento, "txtFormaAtendimento", 140, 106, 155);
            rotulo(this.tabDados, "Pessoas:", 310, 109);
            posicionar(this.tabDados, this.txtPessoasTotal, "txtPessoasTotal", 385, 106, 60);
            rotulo(this.tabDados, "Renda Total:", 460, 109);
            posicionar(this.tabDados, this.txtRendaTotal, "txtRendaTotal", 545, 106, 100);
            rotulo(this.tabDados, "Renda Média:", 660, 109);
            posicionar(this.tabDados, this.txtRendaMedia, "txtRendaMedia", 750, 106, 100);

            rotulo(this.tabDados, "Construção:", 10, 141);
            posicionar(this.tabDados, this.txtMoradiaTipo, "txtMoradiaTipo", 95, 138, 200);
            rotulo(this.tabDados, "Moradia:", 310, 141);
            posicionar(this.tabDados, this.txtMoradiaSituacao, "txtMoradiaSituacao", 385, 138, 130);
            rotulo(this.tabDados, "Aluguel:", 530, 141);
            posicionar(this.tabDados, this.txtMoradiaAluguel, "txtMoradiaAluguel", 585, 138, 90);
            rotulo(this.tabDados, "Área PMA:", 690, 141);
            posicionar(this.tabDados, this.txtMoradiaAreaPma, "txtMoradiaAreaPma", 760, 138, 40);
            rotulo(this.tabDados, "Desde:", 815, 141);
            posicionar(this.tabDados, this.txtMoradiaAreaPmaDesde, "txtMoradiaAreaPmaDesde", 865, 138, 115);

            rotulo(this.tabDados, "Endereço:", 10, 173);
            posicionar(this.tabDados, this.txtEndereco, "txtEndereco", 95, 170, 420);
            rotulo(this.tabDados, "Nº:", 530, 173);
            posicionar(this.tabDados, this.txtEnderecoNumero, "txtEnderecoNumero", 585, 170, 90);
            rotulo(this.tabDados, "Compl.:", 690, 173);
            posicionar(this.tabDados, this.txtEnderecoComplemento, "txtEnderecoComplemento", 760, 170, 220);

            rotulo(this.tabDados, "CEP:", 10, 205);
            posicionar(this.tabDados, this.txtEnderecoCep, "txtEnderecoCep", 95, 202, 100);
            rotulo(this.tabDados, "Bairro:", 210, 205);
            posicionar(this.tabDados, this.txtEnderecoBairro, "txtEnderecoBairro", 260, 202, 255);
            rotulo(this.tabDados, "Cidade:", 530, 205);
            posicionar(this.tabDados, this.txtEnderecoCidade, "txtEnderecoCidade", 585, 202, 250);
            rotulo(this.tabDados, "UF:", 850, 205);
            posicionar(this.tabDados, this.txtEnderecoUf, "txtEnderecoUf", 880, 202, 40);

            rotulo(this.tabDados, "Atendimento:", 10, 237);
            posicionar(this.tabDados, this.txtAtendimento, "txtAtendimento", 95, 234, 420);

            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            posicionar(this.tabDados, this.btnSalvar, "btnSalvar", 95, 272, 150);
            this.btnSalvar.Height = 32;
            // 
            // tabObservacoes
            // 
            grade(this.dgvObservacoes, "dgvObservacoes");
            this.dgvObservacoes.Columns.Add(colunaNova("ColumnObsRegistro", "registro", "Id", 50, false));
            this.dgvObservacoes.Columns.Add(colunaNova("ColumnObsData", "data", "Data", 90, true));
            this.dgvObservacoes.Columns.Add(colunaNova("ColumnObsHora", "hora", "Hora", 60, true));
            this.dgvObservacoes.Columns.Add(colunaNova("ColumnObsTitulo", "titulo", "Título", 200, true));
            this.dgvObservacoes.Columns.Add(colunaNova("ColumnObsUsuario", "usuario", "Usuário", 120, true));
            this.dgvObservacoes.Columns.Add(colunaNova("ColumnObsDescricao", "descricao", "Descrição", 450, true));
            this.dgvObservacoes.Location = new Point(5, 5);
            this.dgvObservacoes.Size = new Size(975, 230);
            this.tabObservacoes.Controls.Add(this.dgvObservacoes);
            this.btnObservacaoNova.Text = "Nova";
            this.btnObservacaoNova.Click += new EventHandler(this.btnObservacaoNova_Click);
            posicionar(this.tabObservacoes, this.btnObservacaoNova, "btnObservacaoNova", 5, 242, 110);
            this.btnObservacaoEditar.Text = "Editar";
            this.btnObservacaoEditar.Click += new EventHandler(this.btnObservacaoEditar_Click);
            posicionar(this.tabObservacoes, this.btnObservacaoEditar, "btnObservacaoEditar", 120, 242, 110);
            this.btnObservacaoExcluir.Text = "Excluir";
            this.btnObservacaoExcluir.Click += new EventHandler(this.btnObservacaoExcluir_Click);
            posicionar(this.tabObservacoes, this.btnObservacaoExcluir, "btnObservacaoExcluir", 235, 242, 110);
            // 
            // tabFamiliares
            // 
            grade(this.dgvFamiliares, "dgvFamiliares");
            this.dgvFamiliares.Columns.Add(colunaNova("ColumnFamRegistro", "registro", "Id", 50, false));
            this.dgvFamiliares.Columns.Add(colunaNova("ColumnFamNome", "nome", "Nome", 250, true));
            this.dgvFamiliares.Columns.Add(colunaNova("ColumnFamParentesco", "parentesco", "Parentesco", 110, true));
            this.dgvFamiliares.Columns.Add(colunaNova("ColumnFamNascto", "nascto", "Nascimento", 90, true));
            this.dgvFamiliares.Columns.Add(colunaNova("ColumnFamDeficiencia", "deficiencia", "Deficiência", 120, true));
            this.dgvFamiliares.Columns.Add(colunaNova("ColumnFamDoenca", "doenca", "Doença", 120, true));
            this.dgvFamiliares.Columns.Add(colunaNova("ColumnFamSalario", "salario", "Salário", 90, true));
            this.dgvFamiliares.Columns.Add(colunaNova("ColumnFamCategoria", "categoria", "Categoria", 120, true));
            this.dgvFamiliares.Location = new Point(5, 5);
            this.dgvFamiliares.Size = new Size(975, 170);
            this.dgvFamiliares.CellClick += new DataGridViewCellEventHandler(this.dgvFamiliares_CellClick);
            this.tabFamiliares.Controls.Add(this.dgvFamiliares);
            rotulo(this.tabFamiliares, "Nome:", 5, 187);
            this.txtFamiliarNome.CharacterCasing = CharacterCasing.Upper;
            posicionar(this.tabFamiliares, this.txtFamiliarNome, "txtFamiliarNome", 85, 184, 300);
            rotulo(this.tabFamiliares, "Parentesco:", 400, 187);
            posicionar(this.tabFamiliares, this.txtFamiliarParentesco, "txtFamiliarParentesco", 480, 184, 150);
            rotulo(this.tabFamiliares, "Nascimento:", 645, 187);
            this.dtpFamiliarNascimento.Format = DateTimePickerFormat.Short;
            posicionar(this.tabFamiliares, this.dtpFamiliarNascimento, "dtpFamiliarNascimento", 725, 184, 110);
            rotulo(this.tabFamiliares, "Deficiência:", 5, 217);
            posicionar(this.tabFamiliares, this.txtFamiliarDeficiencia, "txtFamiliarDeficiencia", 85, 214, 150);
            rotulo(this.tabFamiliares, "Doença:", 250, 217);
            posicionar(this.tabFamiliares, this.txtFamiliarDoenca, "txtFamiliarDoenca", 305, 214, 150);
            rotulo(this.tabFamiliares, "Salário:", 470, 217);
            posicionar(this.tabFamiliares, this.txtFamiliarSalario, "txtFamiliarSalario", 525, 214, 90);
            rotulo(this.tabFamiliares, "Categoria:", 630, 217);
            posicionar(this.tabFamiliares, this.txtFamiliarCategoria, "txtFamiliarCategoria", 700, 214, 135);
            this.btnFamiliarIncluir.Text = "Incluir";
            this.btnFamiliarIncluir.Click += new EventHandler(this.btnFamiliarIncluir_Click);
            posicionar(this.tabFamiliares, this.btnFamiliarIncluir, "btnFamiliarIncluir", 85, 246, 110);
            this.btnFamiliarSalvar.Text = "Salvar";
            this.btnFamiliarSalvar.Click += new EventHandler(this.btnFamiliarSalvar_Click);
            posicionar(this.tabFamiliares, this.btnFamiliarSalvar, "btnFamiliarSalvar", 200, 246, 110);
            this.btnFamiliarExcluir.Text = "Excluir";
            this.btnFamiliarExcluir.Click += new EventHandler(this.btnFamiliarExcluir_Click);
            posicionar(this.tabFamiliares, this.btnFamiliarExcluir, "btnFamiliarExcluir", 315, 246, 110);
            // 
            // tabAtualizacoes
            // 
            rotulo(this.tabAtualizacoes, "Atualização:", 5, 8);
            this.txtAtualizacao.Multiline = true;
            posicionar(this.tabAtualizacoes, this.txtAtualizacao, "txtAtualizacao", 85, 5, 700);
            this.txtAtualizacao.Height = 50;
            this.btnAtualizar.Text = "Registrar Atualização";
            this.btnAtualizar.Click += new EventHandler(this.btnAtualizar_Click);
            posicionar(this.tabAtualizacoes, this.btnAtualizar, "btnAtualizar", 795, 5, 160);
            this.btnAtualizar.Height = 50;
            grade(this.dgvAtualizacoes, "dgvAtualizacoes");
            this.dgvAtualizacoes.Columns.Add(colunaNova("ColumnAtuData", "data", "Data", 90, true));
            this.dgvAtualizacoes.Columns.Add(colunaNova("ColumnAtuHora", "hora", "Hora", 60, true));
            this.dgvAtualizacoes.Columns.Add(colunaNova("ColumnAtuFuncionario", "funcionario", "Funcionário", 150, true));
            this.dgvAtualizacoes.Columns.Add(colunaNova("ColumnAtuTexto", "atualizacoes", "Atualização", 650, true));
            this.dgvAtualizacoes.Location = new Point(5, 62);
            this.dgvAtualizacoes.Size = new Size(975, 210);
            this.tabAtualizacoes.Controls.Add(this.dgvAtualizacoes);
            // 
            // FormInscritos
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1000, 600);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.Name = "FormInscritos";
            this.Text = "Inscrições";
            this.Load += new EventHandler(this.FormInscritos_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            ((ISupportInitialize)(this.dgvObservacoes)).EndInit();
            ((ISupportInitialize)(this.dgvFamiliares)).EndInit();
            ((ISupportInitialize)(this.dgvAtualizacoes)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Names, places, sizes and adds a control to its parent. Only the width is set, so callers
        /// set Height afterwards where they need it.
        /// </summary>
        private static void posicionar(Control pai, Control controle, string nome, int x, int y, int largura)
        {
            controle.Name = nome;
            controle.Location = new Point(x, y);
            controle.Width = largura;
            pai.Controls.Add(controle);
        }

        /// <summary>
        /// Adds an auto-sized caption label that is not kept in any field.
        /// </summary>
        private static void rotulo(Control pai, string texto, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = texto;
            label.Location = new Point(x, y);
            pai.Controls.Add(label);
        }

        /// <summary>
        /// Configures a read-only bound column. DataPropertyName chooses the source field, and Name
        /// is how handlers find the column later.
        /// </summary>
        private static void coluna(DataGridViewTextBoxColumn c, string nome, string propriedade, string titulo, int largura)
        {
            c.Name = nome;
            c.DataPropertyName = propriedade;
            c.HeaderText = titulo;
            c.Width = largura;
            c.ReadOnly = true;
        }

        /// <summary>
        /// Hidden columns still bind, which is how the notes and family handlers read record ids by
        /// column name.
        /// </summary>
        private static DataGridViewTextBoxColumn colunaNova(string nome, string propriedade, string titulo, int largura, bool visivel)
        {
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
            coluna(c, nome, propriedade, titulo, largura);
            c.Visible = visivel;
            return c;
        }

        /// <summary>
        /// Full-row, single selection makes CurrentRow identify exactly one record. Turning off
        /// user-added rows removes the blank new row, whose null cells would break the Convert and
        /// ToString loops over Rows.
        /// </summary>
        private static void grade(DataGridView g, string nome)
        {
            g.Name = nome;
            g.AllowUserToAddRows = false;
            g.AllowUserToDeleteRows = false;
            g.ReadOnly = true;
            g.MultiSelect = false;
            g.BackgroundColor = Color.WhiteSmoke;
            g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            g.RowTemplate.Height = 20;
            g.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        }
    }
}
