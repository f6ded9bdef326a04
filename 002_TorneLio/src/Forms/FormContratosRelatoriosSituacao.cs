using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormContratosRelatoriosSituacao : Form
    {
        public FormContratosRelatoriosSituacao()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Contratos - Situação Verificar Erros";
        }
    }
}
