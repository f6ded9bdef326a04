using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Windows.Forms;

namespace Componentes
{
    //Componente para textBox da API do System.Windows.Forms
    //somente número
    public class TextBoxInt : TextBox
    {
        //construtor
        public TextBoxInt() { }
        //destrutor
        ~TextBoxInt() { }
        //evento obter o foco
        protected override void OnGotFocus(EventArgs e)
        {
            // Right-to-left layout keeps the digits anchored at the right edge, so new digits
            // appear to shift in from the right.
            base.OnGotFocus(e);
            this.RightToLeft = RightToLeft.Yes;
        }
        //evento clicar no controle
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Keeps the caret at the end, where every edit in OnKeyPress takes place.
            this.SelectionStart = this.Text.Length + 1;
        }
        //evento ao pressionar uma tecla
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (Char.IsDigit(e.KeyChar) || e.KeyChar.Equals('\b'))
            {
                // The value is rebuilt from its digits alone, dropping the pt-BR "." group
                // separators.
                string txt = Regex.Replace(this.Text, @"[^0-9]", string.Empty);
                if (txt == string.Empty) txt = "0";

                if (e.KeyChar.Equals('\b'))
                    txt = txt.Substring(0, txt.Length - 1);
                else
                    txt += e.KeyChar.ToString();

                // Backspace on a single digit leaves an empty string, which is no number, so it
                // becomes "0" here.
                if (txt == string.Empty) txt = "0";

                // A digit that would take the value past the int range is ignored.
                int valor;
                if (!int.TryParse(txt, out valor))
                {
                    e.Handled = true;
                    return;
                }

                // For example, "123" plus 4 gives "1.234". The "0,0" format always shows at least
                // two digits, so 0 shows as "00" and 5 as "05".
                this.Text = string.Format(new CultureInfo("pt-BR"), "{0:0,0}", valor);
                this.Select(this.Text.Length, 0);
            }
            // Every key press is consumed, so non-digit characters never reach the text.
            e.Handled = true;
        }
        //evento ao pressionar uma tecla para baixo
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode.Equals(Keys.Delete))
            {
                this.Text = string.Format(new CultureInfo("pt-BR"), "{0:0,0}", 0.00);
                this.Select(this.Text.Length, 0);
                e.Handled = true;
            }
        }
        //evento ao perder o foco
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }
    }
}
