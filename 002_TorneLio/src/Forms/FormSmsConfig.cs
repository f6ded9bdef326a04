using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormSmsConfig : Form
    {
        public FormSmsConfig()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Painel SMS";
        }
    }
}
