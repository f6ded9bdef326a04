using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormContratos : Form
    {
        public FormContratos()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Contratos";
        }
    }
}
