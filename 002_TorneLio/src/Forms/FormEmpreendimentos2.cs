using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormEmpreendimentos2 : Form
    {
        public FormEmpreendimentos2()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Cadastrar Empreendimentos";
        }
    }
}
