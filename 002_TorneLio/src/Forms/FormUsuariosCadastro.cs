using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormUsuariosCadastro : Form
    {
        public FormUsuariosCadastro()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Cadastro de Usuários";
        }
    }
}
