/*
 * Checks the numeric entry boxes TextBoxInt and TextBoxDoubleD2 through TextBoxDoubleD9 by passing
 * the handler names OnKeyPress, OnKeyDown and OnLostFocus, with event arguments, to Ui.Chamar, and
 * then reading Text. Digits are typed one character at a time through Digitar, while Delete and
 * other keys go to OnKeyDown with a KeyEventArgs whose Handled flag is checked afterwards. The
 * expected texts show digits shifting in from the right with the box's fixed decimal count, a
 * comma as the decimal separator, dots between thousands and at least two integer digits, so zero
 * reads 00 or 00,00.
 */
using System.Windows.Forms;
using Componentes;
using Xunit;

namespace TorneLio.Tests
{
    // The numeric boxes of 001_Componentes, driven through their own key handling.
    public class ComponentesTests
    {
        /// <summary>
        /// The array index is casas - 2, so the D2 box is checked with 2 decimals and the D9 box
        /// with 9.
        /// </summary>
        [Fact]
        public void DigitosEntramPelaDireitaComAsCasasDeCadaCaixa()
        {
            // One digit shows as the smallest unit of each box: the decimal count is the box's own.
            TextBox[] caixas = { new TextBoxDoubleD2(), new TextBoxDoubleD3(), new TextBoxDoubleD4(), new TextBoxDoubleD5(),
                                 new TextBoxDoubleD6(), new TextBoxDoubleD7(), new TextBoxDoubleD8(), new TextBoxDoubleD9() };
            for (int casas = 2; casas <= 9; casas++)
            {
                Digitar(caixas[casas - 2], "1");
                // For casas = 3 the expected text is "00," + "00" + "1", that is 00,001.
                Assert.Equal("00," + new string('0', casas - 1) + "1", caixas[casas - 2].Text);
            }

            TextBox inteiro = new TextBoxInt(), d2 = new TextBoxDoubleD2(), d5 = new TextBoxDoubleD5();
            Digitar(inteiro, "5");
            Assert.Equal("05", inteiro.Text);
            // The 0 typed after 5 still counts, so the value becomes 5034567 and is shown with dot
            // grouping.
            Digitar(inteiro, "034567");
            Assert.Equal("5.034.567", inteiro.Text);

            Digitar(d2, "1");
            Digitar(d2, "2");
            Assert.Equal("00,12", d2.Text);
            // The value so far is 12 hundredths; 345 more makes 12345 hundredths, which is 123,45,
            // and 67 more makes 1234567 hundredths, which is 12.345,67.
            Digitar(d2, "345");
            Assert.Equal("123,45", d2.Text);
            Digitar(d2, "67");
            Assert.Equal("12.345,67", d2.Text);

            // Seven digits in a five-decimal box give 1234567 hundred-thousandths, which is
            // 12,34567.
            Digitar(d5, "1234567");
            Assert.Equal("12,34567", d5.Text);

            // A digit past the int range is ignored.
            TextBox maior = new TextBoxInt();
            // 2147483647 is int.MaxValue, so one more digit would give 21474836479, which int
            // cannot hold.
            Digitar(maior, "2147483647");
            Assert.Equal("2.147.483.647", maior.Text);
            // The extra 9 is still marked Handled, because Digitar asserts that for every
            // character, but the text stays as it was.
            Digitar(maior, "9");
            Assert.Equal("2.147.483.647", maior.Text);
        }

        [Fact]
        public void PerderOFocoAvisaQuemAssina()
        {
            TextBox[] caixas = { new TextBoxInt(), new TextBoxDoubleD2(), new TextBoxDoubleD3(), new TextBoxDoubleD4(), new TextBoxDoubleD5(),
                                 new TextBoxDoubleD6(), new TextBoxDoubleD7(), new TextBoxDoubleD8(), new TextBoxDoubleD9() };
            foreach (TextBox caixa in caixas)
            {
                int avisos = 0;
                caixa.LostFocus += (s, e) => avisos++;
                // Each box must raise LostFocus exactly once per call, so a subscriber is notified
                // once.
                Ui.Chamar(caixa, "OnLostFocus", System.EventArgs.Empty);
                Assert.Equal(1, avisos);
            }
        }

        [Fact]
        public void BackspaceTiraOUltimoDigito()
        {
            TextBox inteiro = new TextBoxInt(), d2 = new TextBoxDoubleD2(), d4 = new TextBoxDoubleD4();
            // Backspace drops the last digit of the value: 12345 becomes 1234, which shows as
            // 1.234, as 12,34 in two decimals and as 00,1234 in four.
            Digitar(inteiro, "12345\b");
            Assert.Equal("1.234", inteiro.Text);
            Digitar(d2, "12345\b");
            Assert.Equal("12,34", d2.Text);
            Digitar(d4, "12345\b");
            Assert.Equal("00,1234", d4.Text);

            // Down to the last digit and past it the box stays at zero, without an error.
            Digitar(inteiro, "\b\b\b\b\b");
            Assert.Equal("00", inteiro.Text);
            Digitar(d2, "\b\b\b\b\b");
            Assert.Equal("00,00", d2.Text);
            TextBox d9 = new TextBoxDoubleD9();
            Digitar(d9, "\b");
            Assert.Equal("00,000000000", d9.Text);
            // The D4 box held 1234; five backspaces bring it to zero, and the 7 that follows
            // becomes its smallest unit.
            Digitar(d4, "\b\b\b\b\b7");
            Assert.Equal("00,0007", d4.Text);
        }

        [Fact]
        public void DeleteZera()
        {
            TextBox[] caixas = { new TextBoxInt(), new TextBoxDoubleD2(), new TextBoxDoubleD3(), new TextBoxDoubleD9() };
            string[] zeros = { "00", "00,00", "00,000", "00,000000000" };
            for (int i = 0; i < caixas.Length; i++)
            {
                Digitar(caixas[i], "98765");
                // Delete arrives as a KeyDown, not a KeyPress, and must be marked Handled.
                KeyEventArgs tecla = new KeyEventArgs(Keys.Delete);
                Ui.Chamar(caixas[i], "OnKeyDown", tecla);
                Assert.True(tecla.Handled);
                Assert.Equal(zeros[i], caixas[i].Text);
                Digitar(caixas[i], "3");
                // Typing after Delete starts again from zero: for the D2 box, 00,00 becomes 00,03.
                Assert.Equal(zeros[i].Substring(0, zeros[i].Length - 1) + "3", caixas[i].Text);
            }
        }

        [Fact]
        public void OutrasTeclasSaoIgnoradas()
        {
            TextBox[] caixas = { new TextBoxInt(), new TextBoxDoubleD2(), new TextBoxDoubleD6() };
            string[] esperado = { "1.234", "12,34", "00,001234" };
            for (int i = 0; i < caixas.Length; i++)
            {
                // Letters, comma, dot, minus and space are consumed without changing the value, so
                // only 1, 2, 3 and 4 are kept.
                Digitar(caixas[i], "12a,.- x34");
                Assert.Equal(esperado[i], caixas[i].Text);
                // Besides Delete, KeyDown leaves every key unhandled, including Back and D5, since
                // backspace and digits act only through KeyPress.
                foreach (Keys k in new[] { Keys.A, Keys.Back, Keys.Left, Keys.D5 })
                {
                    KeyEventArgs tecla = new KeyEventArgs(k);
                    Ui.Chamar(caixas[i], "OnKeyDown", tecla);
                    Assert.False(tecla.Handled);
                }
                Assert.Equal(esperado[i], caixas[i].Text);
            }
        }

        // Types each character as a key press; every press is consumed by the box.
        static void Digitar(TextBox caixa, string teclas)
        {
            foreach (char c in teclas)
            {
                KeyPressEventArgs tecla = new KeyPressEventArgs(c);
                Ui.Chamar(caixa, "OnKeyPress", tecla);
                Assert.True(tecla.Handled);
            }
        }
    }
}
