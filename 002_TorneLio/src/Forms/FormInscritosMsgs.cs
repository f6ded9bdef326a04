/*
 * Loads the ventures newest first into a combo box and, whenever the choice changes, refills the
 * grid with that venture's called registrations, each row keeping its record in Tag. The Carta 1
 * and Carta 2 buttons both go through gerarCartas. It reloads the venture, builds one text for the
 * selected rows in grid order and shows it in a preview window that is reused between runs. It
 * then flags each record as sent for that letter and reloads the grid so the Carta columns show
 * "Sim". The combo's index is also the index into the cached venture list, so the two are filled
 * together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TorneLio.Entidades;

namespace TorneLio.Forms
{
    /// <summary>
    /// Cartas às inscrições chamadas de um empreendimento: monta a carta 1 ou a carta 2 do
    /// empreendimento para as linhas selecionadas, mostra numa janela de visualização e marca
    /// as inscrições como enviadas.
    /// </summary>
    public class FormInscritosMsgs : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private Label label1;
        private ComboBox cmbEmpreendimentos;
        private DataGridView dgvChamados;
        private Panel panel2;
        private Button btnCarta1;
        private Button btnCarta2;

        // Janela de visualização das últimas cartas geradas.
        private Form previa;
        /// <summary>
        /// Created together with previa and usable only while previa is not disposed.
        /// </summary>
        private TextBox txtPrevia;

        /// <summary>
        /// Kept in the same order as the combo items, so idEmpreendimento can map SelectedIndex
        /// straight to a record.
        /// </summary>
        List<Empreendimentos> empreendimentos = new List<Empreendimentos>();

        private IContainer components = null;

        public FormInscritosMsgs()
        {
            InitializeComponent();
        }

        private void FormInscritosMsgs_Load(object sender, EventArgs e)
        {
            // A null result means the query failed, with the reason left in GlobalDesktop.msg; the
            // same check follows every query here.
            List<Empreendimentos> lista = new Empreendimentos().listar(BancoDados.tipoConexao, "", " order by data desc");
            if (lista == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The cache is replaced only after a successful load, and the combo is rebuilt from it
            // in the same order.
            empreendimentos = lista;
            cmbEmpreendimentos.Items.Clear();
            foreach (Empreendimentos x in empreendimentos)
            {
                cmbEmpreendimentos.Items.Add(x.nome.Trim() + " - " + x.data.ToShortDateString());
            }
            // Setting the index raises SelectedIndexChanged, which loads the grid for the newest
            // venture; with no ventures the grid stays empty.
            if (cmbEmpreendimentos.Items.Count > 0)
                cmbEmpreendimentos.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns 0 when nothing is selected, and callers treat 0 as no venture.
        /// </summary>
        private int idEmpreendimento()
        {
            if (cmbEmpreendimentos.SelectedIndex < 0)
                return 0;
            return empreendimentos[cmbEmpreendimentos.SelectedIndex].id;
        }

        private void cmbEmpreendimentos_SelectedIndexChanged(object sender, EventArgs e)
        {
            carregarChamados();
        }

        private void carregarChamados()
        {
            dgvChamados.Rows.Clear();
                if (idEmpreendimento() == 0)
                return;

            List<EmpreendimentosChamados> lista = new EmpreendimentosChamados().listar(BancoDados.tipoConexao,
                " where a.id_empreend = " + idEmpreendimento(), " order by c.inscricao");
            if (lista == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            foreach (EmpreendimentosChamados x in lista)
            {
                // Rows.Add returns the new row's index; the address is flattened to one line for
                // the grid, and Tag keeps the record so gerarCartas can read it back.
                int i = dgvChamados.Rows.Add(x.id_mutuario, x.wnome, endereco(x).Replace("\r\n", " - "),
                    x.carta1 == 1 ? "Sim" : "", x.carta2 == 1 ? "Sim" : "");
                dgvChamados.Rows[i].Tag = x;
            }
            // Clearing the selection means letters are only generated for rows the user picks
            // explicitly.
            dgvChamados.ClearSelection();
        }

        /// <summary>
        /// Two lines, each part skipped when empty. With street "Rua A", number "10", no
        /// complement, district "Centro", city "Natal", UF "RN" and CEP "59000-000" it gives "Rua
        /// A, 10" and "Centro - Natal/RN - CEP 59000-000".
        /// </summary>
        private string endereco(EmpreendimentosChamados c)
        {
            string linha1 = c.wendereco;
            if (c.wenderecoNumero != "")
                linha1 += ", " + c.wenderecoNumero;
            if (c.wenderecoComplemento != "")
                linha1 += " - " + c.wenderecoComplemento;

            string linha2 = c.wenderecoBairro;
            if (c.wenderecoCidade != "")
                linha2 += (linha2 != "" ? " - " : "") + c.wenderecoCidade + (c.wenderecoUF != "" ? "/" + c.wenderecoUF : "");
            if (c.wenderecoCEP != "")
                linha2 += (linha2 != "" ? " - " : "") + "CEP " + c.wenderecoCEP;

            return linha1 + "\r\n" + linha2;
        }

        // Textos digitados podem ter quebras só com "\n"; a caixa de texto precisa de "\r\n".
        private string linhas(string texto)
        {
            // Collapsing to "\n" first keeps existing pairs from becoming "\r\r\n"; "a\r\nb\nc"
            // becomes "a\r\nb\r\nc".
            return texto.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        private void btnCarta1_Click(object sender, EventArgs e)
        {
            gerarCartas(1);
        }

        private void btnCarta2_Click(object sender, EventArgs e)
        {
            gerarCartas(2);
        }

        /// <summary>
        /// numero 1 uses carta and atualizarCarta1; any other value uses carta2 and
        /// atualizarCarta2.
        /// </summary>
        private void gerarCartas(int numero)
        {
            if (dgvChamados.SelectedRows.Count == 0)
            {
                MessageBox.Show("Selecione ao menos uma inscrição!", "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Reloaded by id to get the current title, letter texts and footer.
            Empreendimentos emp = new Empreendimentos().carregar(BancoDados.tipoConexao, idEmpreendimento());
            if (emp == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // SelectedRows follows the order of selection, so sorting by Index puts the letters in
            // grid order, by inscription.
            List<EmpreendimentosChamados> chamados = dgvChamados.SelectedRows.Cast<DataGridViewRow>()
                .OrderBy(r => r.Index).Select(r => (EmpreendimentosChamados)r.Tag).ToList();

            StringBuilder cartas = new StringBuilder();
            foreach (EmpreendimentosChamados c in chamados)
            {
                // The 80-dash separator goes only between letters, never before the first.
                if (cartas.Length > 0)
                    cartas.Append("\r\n" + new string('-', 80) + "\r\n\r\n");
                cartas.Append(linhas(emp.titulo) + "\r\n\r\n");
                cartas.Append(c.wnome + "\r\n");
                cartas.Append("Inscrição Nº " + c.id_mutuario + "\r\n");
                cartas.Append(endereco(c) + "\r\n\r\n");
                cartas.Append(linhas(numero == 1 ? emp.carta : emp.carta2) + "\r\n\r\n");
                cartas.Append(linhas(emp.rodape) + "\r\n");
            }

            // The preview is shown before marking, so the text is visible even if an update fails.
            mostrarPrevia("Carta " + numero + " - " + emp.nome, cartas.ToString());

            EmpreendimentosChamados marcar = new EmpreendimentosChamados();
            foreach (EmpreendimentosChamados c in chamados)
            {
                bool ok = numero == 1 ? marcar.atualizarCarta1(BancoDados.tipoConexao, c.id, 1)
                    : marcar.atualizarCarta2(BancoDados.tipoConexao, c.id, 1);
                if (!ok)
                {
                    MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Stops at the first failed update: records already processed stay marked, the
                    // rest do not.
                    break;
                }
            }

            // Reloading shows the new "Sim" flags and clears the selection.
            carregarChamados();
        }

        private void mostrarPrevia(string titulo, string texto)
        {
            // Built on first use or after the user closed it, since closing a window opened with
            // Show disposes it.
            if (previa == null || previa.IsDisposed)
            {
                previa = new Form();
                txtPrevia = new TextBox();
                txtPrevia.Dock = DockStyle.Fill;
                txtPrevia.Font = new Font("Courier New", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                txtPrevia.Multiline = true;
                txtPrevia.ReadOnly = true;
                txtPrevia.BackColor = Color.White;
                txtPrevia.ScrollBars = ScrollBars.Vertical;
                previa.Controls.Add(txtPrevia);
                previa.ClientSize = new Size(720, 600);
                previa.StartPosition = FormStartPosition.CenterScreen;
            }
            previa.Text = "Visualizar Cartas - " + titulo;
            txtPrevia.Text = texto;
            // Puts the caret at the start with no text highlighted.
            txtPrevia.Select(0, 0);
            previa.Show();
            previa.BringToFront();
        }

        /// <summary>
        /// The preview is a separate top-level window, so it is closed along with this form.
        /// </summary>
        private void FormInscritosMsgs_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (previa != null && !previa.IsDisposed)
                previa.Close();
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
            this.label1 = new Label();
            this.cmbEmpreendimentos = new ComboBox();
            this.dgvChamados = new DataGridView();
            this.panel2 = new Panel();
            this.btnCarta1 = new Button();
            this.btnCarta2 = new Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.dgvChamados)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(55, 71, 79);
            this.panel1.Controls.Add(this.lblTitulo);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(900, 46);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.White;
            this.lblTitulo.Location = new Point(10, 13);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Text = "Mensagens e Cartas às Inscrições Chamadas";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 58);
            this.label1.Name = "label1";
            this.label1.Text = "Empreendimento.";
            // 
            // cmbEmpreendimentos
            // 
            this.cmbEmpreendimentos.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEmpreendimentos.Location = new Point(12, 74);
            this.cmbEmpreendimentos.Name = "cmbEmpreendimentos";
            this.cmbEmpreendimentos.Size = new Size(500, 23);
            this.cmbEmpreendimentos.TabIndex = 0;
            this.cmbEmpreendimentos.SelectedIndexChanged += new EventHandler(this.cmbEmpreendimentos_SelectedIndexChanged);
            // 
            // dgvChamados
            // 
            this.dgvChamados.AllowUserToAddRows = false;
            this.dgvChamados.AllowUserToDeleteRows = false;
            this.dgvChamados.BackgroundColor = Color.White;
            this.dgvChamados.Columns.Add("colInscricao", "Inscrição");
            this.dgvChamados.Columns.Add("colTitular", "Titular");
            this.dgvChamados.Columns.Add("colEndereco", "Endereço");
            this.dgvChamados.Columns.Add("colCarta1", "Carta 1");
            this.dgvChamados.Columns.Add("colCarta2", "Carta 2");
            this.dgvChamados.Columns[0].Width = 70;
            this.dgvChamados.Columns[1].Width = 220;
            this.dgvChamados.Columns[2].Width = 450;
            this.dgvChamados.Columns[3].Width = 60;
            this.dgvChamados.Columns[4].Width = 60;
            foreach (DataGridViewColumn coluna in this.dgvChamados.Columns)
                coluna.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvChamados.Location = new Point(12, 108);
            this.dgvChamados.MultiSelect = true;
            this.dgvChamados.Name = "dgvChamados";
            this.dgvChamados.ReadOnly = true;
            this.dgvChamados.RowHeadersVisible = false;
            this.dgvChamados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvChamados.Size = new Size(876, 420);
            this.dgvChamados.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(55, 71, 79);
            this.panel2.Controls.Add(this.btnCarta1);
            this.panel2.Controls.Add(this.btnCarta2);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(900, 56);
            // 
            // btnCarta1
            // 
            this.btnCarta1.Font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCarta1.ForeColor = Color.FromArgb(0, 64, 128);
            this.btnCarta1.Location = new Point(290, 8);
            this.btnCarta1.Name = "btnCarta1";
            this.btnCarta1.Size = new Size(150, 40);
            this.btnCarta1.TabIndex = 0;
            this.btnCarta1.Text = "Carta 1";
            this.btnCarta1.BackColor = Color.WhiteSmoke;
            this.btnCarta1.Click += new EventHandler(this.btnCarta1_Click);
            // 
            // btnCarta2
            // 
            this.btnCarta2.Font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCarta2.ForeColor = Color.FromArgb(0, 64, 128);
            this.btnCarta2.Location = new Point(460, 8);
            this.btnCarta2.Name = "btnCarta2";
            this.btnCarta2.Size = new Size(150, 40);
            this.btnCarta2.TabIndex = 1;
            this.btnCarta2.Text = "Carta 2";
            this.btnCarta2.BackColor = Color.WhiteSmoke;
            this.btnCarta2.Click += new EventHandler(this.btnCarta2_Click);
            // 
            // FormInscritosMsgs
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 596);
            this.Controls.Add(this.dgvChamados);
            this.Controls.Add(this.cmbEmpreendimentos);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.MaximizeBox = false;
            this.Name = "FormInscritosMsgs";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Inscrições / Mensagens e Cartas";
            this.Load += new EventHandler(this.FormInscritosMsgs_Load);
            this.FormClosed += new FormClosedEventHandler(this.FormInscritosMsgs_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvChamados)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
