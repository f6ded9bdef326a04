using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormPrintScreen : Form
    {
        public FormPrintScreen()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Print Screen";
        }
    }
}
