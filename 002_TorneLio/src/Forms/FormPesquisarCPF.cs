using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormPesquisarCPF : Form
    {
        public FormPesquisarCPF()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Pesquisar CPF";
        }
    }
}
