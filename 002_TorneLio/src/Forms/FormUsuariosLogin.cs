using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormUsuariosLogin : Form
    {
        public FormUsuariosLogin()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Login Usuário";
        }
    }
}
