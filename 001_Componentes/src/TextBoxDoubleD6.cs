using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Windows.Forms;

namespace Componentes
{
    //Componente para textBox da API do System.Windows.Forms
    //6 dígitos após o ponto
    public class TextBoxDoubleD6 : TextBox
    {
        //construtor
        public TextBoxDoubleD6() { }
        //destrutor
        ~TextBoxDoubleD6() {}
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
                // The value is rebuilt from its digits alone, dropping the pt-BR "." and ","
                // separators.
                string txt = Regex.Replace(this.Text, @"[^0-9]", string.Empty);
                // With no digits, typing 7 gives "007", which is 0,000007, and Backspace gives
                // "0", which is 0.
                if (txt == string.Empty) txt = "00";

                if (e.KeyChar.Equals('\b'))
                    txt = txt.Substring(0, txt.Length - 1);
                else
                    txt += e.KeyChar.ToString();

                // The digits are read in units of 1/1000000, so "1234567" gives 1234567 / 1000000
                // = "01,234567". The "0,0" part always shows at least two integer digits.
                this.Text = string.Format(new CultureInfo("pt-BR"), "{0:0,0.000000}", Double.Parse(txt) / 1000000);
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
                this.Text = string.Format(new CultureInfo("pt-BR"), "{0:0,0.000000}", 0.00);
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
