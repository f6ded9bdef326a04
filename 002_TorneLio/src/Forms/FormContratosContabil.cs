using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormContratosContabil : Form
    {
        public FormContratosContabil()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Contratos - Contábilidade";
        }
    }
}
