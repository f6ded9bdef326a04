using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormDiasCancelamento : Form
    {
        public FormDiasCancelamento()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Inscrições - Dias para Cancelamento";
        }
    }
}
