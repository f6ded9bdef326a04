/*
 * A WinForms dialog that creates or edits one observation attached to an inscription. The
 * constructor stores a record id and an inscription number. On load, a positive id fills the
 * fields from the stored record through carregarTela; otherwise date, time and user come from the
 * clock and Perfil.usuario. Saving builds an InscricoesObservacoes from the fields and calls
 * incluir when the id is zero, or atualizar otherwise. The form closes only on success and shows
 * GlobalDesktop.msg on failure.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TorneLio.Entidades;

namespace TorneLio.Forms
{
    public class FormInscritosObservacoes : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox txtData;
        private TextBox txtHora;
        private TextBox txtUsuario;
        private TextBox txtTitulo;
        private TextBox txtDescricao;
        private Button btnCancelar;
        private Button btnSalvar;
        private Panel panel2;
        private TextBox txtId;
        private TextBox txtInscricao;
        private Label lblDigitos;

        /// <summary>
        /// Record id: Load treats only values above zero as an existing record, while save treats
        /// only exactly zero as a new one.
        /// </summary>
        int idForm = 0;
        /// <summary>
        /// Inscription number, shown in the title and written to codigo on save.
        /// </summary>
        int inscricao = 0;

        private IContainer components = null;

        /// <summary>
        /// The fields are set before InitializeComponent, and the Load handler reads them later.
        /// </summary>
        public FormInscritosObservacoes( int id, int insc)
        {
            idForm= id;
            inscricao = insc;

            InitializeComponent();
        }

        private void InscritosObservacoes_Load(object sender, EventArgs e)
        {
            digitos();
            txtInscricao.Text = inscricao.ToString();

            if (idForm > 0)
            {
                lblTitulo.Text = "Observação da Inscrição Nº "
                     + inscricao.ToString();

                carregarTela();
            }
            else
            {
                txtData.Text = DateTime.Now.ToShortDateString();
                txtHora.Text = DateTime.Now.ToShortTimeString();
                txtUsuario.Text = TorneLio.Entidades.Perfil.usuario;
            }

        }

        /// <summary>
        /// Shows description length against MaxLength, e.g. 12 characters typed gives "12 de 3000";
        /// it runs on load and on every text change.
        /// </summary>
        private void digitos()
        {
            lblDigitos.Text = "Descrição - Digitos Utilizados: " + txtDescricao.Text.Length.ToString() + " de " + txtDescricao.MaxLength.ToString();
        }


        private void carregarTela()
        {
            var c = new InscricoesObservacoes();
            c = c.carregar(BancoDados.tipoConexao, idForm);
            // A null result means loading failed; the error text is shown and the fields stay
            // blank.
            if (c == null)
            {
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            txtId.Text = c.id.ToString();

            // The short-date string follows the current culture, and save parses it back with
            // Convert.ToDateTime under the same culture.
            txtData.Text = c.data.ToShortDateString();
            txtHora.Text = c.hora;
            txtUsuario.Text = c.usuario;
            txtTitulo.Text = c.titulo;
            txtDescricao.Text = c.descricao;

            digitos();
        }



        private void InscritosObservacoes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && this.ActiveControl != txtDescricao)
            {
                // Enter acts like Tab and Shift+Enter moves backwards; suppressing the key keeps
                // it from reaching the focused control. In the description Enter starts a new line.
                e.SuppressKeyPress = true;
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
        }


        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            var c = new InscricoesObservacoes();

            c.id = idForm;
            c.codigo = inscricao;

            try
            {
                // Unparseable text throws, and the catch reports it and aborts before anything is
                // sent; the time is kept as raw text with no check.
                c.data = Convert.ToDateTime(txtData.Text);
            }
            catch
            {
                MessageBox.Show("ERRO! - Data inválida!", "Informação",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            c.hora = txtHora.Text;

            c.usuario = txtUsuario.Text.Trim();
            c.maquina = "";

            c.titulo = txtTitulo.Text.Trim();
            c.descricao =txtDescricao.Text.Trim();

            // Zero means insert and anything else means update, so a negative id reaches
            // atualizar.
            if (idForm == 0)
            {
                if (!c.incluir(BancoDados.tipoConexao, c))
                {
                    MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    Close();
                }                
            }
            else
            {
                if (!c.atualizar(BancoDados.tipoConexao, c))
                {
                    MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    Close();
                }                
            }
        }

        private void txtDescricao_TextChanged(object sender, EventArgs e)
        {
            digitos();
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
        /// KeyPreview lets the form's KeyDown handler see keys before the focused control, which
        /// the Enter navigation needs. txtId and txtInscricao are hidden and disabled and only hold
        /// values. The date, time and user boxes are disabled, so users cannot edit them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormInscritosObservacoes));
            this.panel1 = new Panel();
            this.lblTitulo = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.txtData = new TextBox();
            this.txtHora = new TextBox();
            this.txtUsuario = new TextBox();
            this.txtTitulo = new TextBox();
            this.txtDescricao = new TextBox();
            this.panel2 = new Panel();
            this.txtId = new TextBox();
            this.txtInscricao = new TextBox();
            this.btnSalvar = new Button();
            this.btnCancelar = new Button();
            this.lblDigitos = new Label();
            this.panel1.SuspendLayout();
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
            this.panel1.Size = new Size(584, 46);
            this.panel1.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.White;
            this.lblTitulo.Location = new Point(10, 13);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(205, 18);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Observações em Inscrições.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 102);
            this.label2.Name = "label2";
            this.label2.Size = new Size(40, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Título.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(13, 59);
            this.label3.Name = "label3";
            this.label3.Size = new Size(36, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Data.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(108, 59);
            this.label4.Name = "label4";
            this.label4.Size = new Size(37, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "Hora.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(183, 59);
            this.label5.Name = "label5";
            this.label5.Size = new Size(54, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "Usuário.";
            // 
            // txtData
            // 
            this.txtData.Enabled = false;
            this.txtData.Location = new Point(13, 73);
            this.txtData.Name = "txtData";
            this.txtData.Size = new Size(70, 21);
            this.txtData.TabIndex = 0;
            // 
            // txtHora
            // 
            this.txtHora.Enabled = false;
            this.txtHora.Location = new Point(111, 73);
            this.txtHora.Name = "txtHora";
            this.txtHora.Size = new Size(50, 21);
            this.txtHora.TabIndex = 1;
            this.txtHora.TextAlign = HorizontalAlignment.Center;
            // 
            // txtUsuario
            // 
            this.txtUsuario.Enabled = false;
            this.txtUsuario.Location = new Point(185, 73);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new Size(184, 21);
            this.txtUsuario.TabIndex = 2;
            // 
            // txtTitulo
            // 
            this.txtTitulo.CharacterCasing = CharacterCasing.Upper;
            this.txtTitulo.Location = new Point(13, 116);
            this.txtTitulo.MaxLength = 30;
            this.txtTitulo.Name = "txtTitulo";
            this.txtTitulo.Size = new Size(240, 21);
            this.txtTitulo.TabIndex = 3;
            // 
            // txtDescricao
            // 
            this.txtDescricao.Location = new Point(13, 159);
            this.txtDescricao.MaxLength = 3000;
            this.txtDescricao.Multiline = true;
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.Size = new Size(544, 113);
            this.txtDescricao.TabIndex = 4;
            this.txtDescricao.TextChanged += new EventHandler(this.txtDescricao_TextChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(55, 71, 79);
            this.panel2.Controls.Add(this.btnSalvar);
            this.panel2.Controls.Add(this.btnCancelar);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 287);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(584, 58);
            this.panel2.TabIndex = 1;
            // 
            // txtId
            // 
            this.txtId.Enabled = false;
            this.txtId.Location = new Point(408, 73);
            this.txtId.Name = "txtId";
            this.txtId.Size = new Size(65, 21);
            this.txtId.TabIndex = 1;
            this.txtId.Visible = false;
            // 
            // txtInscricao
            // 
            this.txtInscricao.Enabled = false;
            this.txtInscricao.Location = new Point(479, 73);
            this.txtInscricao.Name = "txtInscricao";
            this.txtInscricao.Size = new Size(65, 21);
            this.txtInscricao.TabIndex = 2;
            this.txtInscricao.Visible = false;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSalvar.ForeColor = Color.FromArgb(0, 64, 128);
            this.btnSalvar.Image = TorneLio.Properties.Resources.doc_save;
            this.btnSalvar.ImageAlign = ContentAlignment.MiddleRight;
            this.btnSalvar.Location = new Point(140, 6);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(150, 46);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Text = "Salvar Dados";
            this.btnSalvar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Font = new Font("Georgia", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.FromArgb(0, 64, 128);
            this.btnCancelar.Image = TorneLio.Properties.Resources.undo;
            this.btnCancelar.ImageAlign = ContentAlignment.MiddleRight;
            this.btnCancelar.Location = new Point(295, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(150, 46);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // lblDigitos
            // 
            this.lblDigitos.AutoSize = true;
            this.lblDigitos.ForeColor = Color.FromArgb(0, 64, 128);
            this.lblDigitos.Location = new Point(13, 145);
            this.lblDigitos.Name = "lblDigitos";
            this.lblDigitos.Size = new Size(104, 15);
            this.lblDigitos.TabIndex = 19;
            this.lblDigitos.Text = "Digitos restantes:";
            // 
            // FormInscritosObservacoes
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 345);
            this.Controls.Add(this.txtInscricao);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.txtId);
            this.Controls.Add(this.txtDescricao);
            this.Controls.Add(this.txtTitulo);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.txtHora);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblDigitos);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInscritosObservacoes";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Observações";
            this.TopMost = true;
            this.Load += new EventHandler(this.InscritosObservacoes_Load);
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(this.InscritosObservacoes_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
