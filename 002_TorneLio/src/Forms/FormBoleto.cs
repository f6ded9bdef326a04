using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormBoleto : Form
    {
        public FormBoleto()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Boletos";
        }
    }
}
