/*
 * Copies the MDI parent's client area from the screen when the form loads, shows it zoomed in a
 * picture box and lets the user save it as PNG. The bitmap lives in a field from Load until
 * Dispose, and the save path reads that same field. A failed save puts the exception message in
 * GlobalDesktop.msg and shows it. A successful save shows the chosen path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using TorneLio.Entidades;

namespace TorneLio.Forms
{
    /// <summary>
    /// Shows a capture of the main window, taken when the screen opens, and saves it as a PNG
    /// file chosen by the user.
    /// </summary>
    public class FormPrintScreen : Form
    {
        private Panel panel1;
        private Button btnSalvar;
        private Button btnFechar;
        private PictureBox pbCaptura;

        /// <summary>
        /// Belongs to this form: created in Load, displayed by pbCaptura, written by salvar and
        /// disposed in Dispose.
        /// </summary>
        private Bitmap captura;

        private IContainer components = null;

        public FormPrintScreen()
        {
            InitializeComponent();
        }

        private void FormPrintScreen_Load(object sender, EventArgs e)
        {
            // Taken in Load, before this window is shown, so the capture does not include it. The
            // pixels of the main window's area are copied from the screen (DrawToBitmap gives a
            // blank image under Mono).
            Form principal = this.MdiParent;
            // Lets the menu that opened this screen close and the window repaint first.
            Application.DoEvents();
            principal.Update();
            // RectangleToScreen turns the client area into screen coordinates, so the title bar
            // and borders are left out. For example, an 800x600 client area whose corner sits at
            // screen point (8,31) gives an 800x600 bitmap copied from (8,31).
            Rectangle area = principal.RectangleToScreen(principal.ClientRectangle);
            captura = new Bitmap(area.Width, area.Height);
            using (Graphics g = Graphics.FromImage(captura))
            {
                g.CopyFromScreen(area.Location, Point.Empty, area.Size);
            }
            pbCaptura.Image = captura;
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialogo = new SaveFileDialog())
            {
                dialogo.Title = "Salvar Print Screen";
                dialogo.Filter = "Imagem PNG (*.png)|*.png";
                dialogo.DefaultExt = "png";
                // The dialog proposes this name, and its Filter and DefaultExt make the file a
                // .png.
                dialogo.FileName = "PrintScreen.png";

                if (dialogo.ShowDialog() == DialogResult.OK)
                {
                    salvar(dialogo.FileName);
                }
            }
        }

        private void salvar(string arquivo)
        {
            try
            {
                // Any exception from Save is caught and shown. The success message is reached only
                // when Save returns normally.
                captura.Save(arquivo, ImageFormat.Png);
            }
            catch (Exception ex)
            {
                GlobalDesktop.msg = ex.Message;
                MessageBox.Show("ERRO! - " + GlobalDesktop.msg, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("Imagem salva em " + arquivo, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                // The capture is disposed here because it was created by this form and is not part
                // of the components container.
                if (captura != null)
                    captura.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.btnSalvar = new Button();
            this.btnFechar = new Button();
            this.pbCaptura = new PictureBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pbCaptura)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(55, 71, 79);
            this.panel1.Controls.Add(this.btnSalvar);
            this.panel1.Controls.Add(this.btnFechar);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(640, 58);
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = SystemColors.Control;
            this.btnSalvar.Location = new Point(165, 8);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(150, 42);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Text = "Salvar Imagem";
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.BackColor = SystemColors.Control;
            this.btnFechar.Location = new Point(325, 8);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new Size(150, 42);
            this.btnFechar.TabIndex = 1;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.Click += new EventHandler(this.btnFechar_Click);
            // 
            // pbCaptura
            // 
            this.pbCaptura.BackColor = Color.White;
            this.pbCaptura.BorderStyle = BorderStyle.FixedSingle;
            this.pbCaptura.Dock = DockStyle.Fill;
            this.pbCaptura.Name = "pbCaptura";
            this.pbCaptura.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // FormPrintScreen
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(640, 320);
            this.Controls.Add(this.pbCaptura);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(0, 64, 128);
            this.Name = "FormPrintScreen";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Print Screen";
            this.Load += new EventHandler(this.FormPrintScreen_Load);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pbCaptura)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
