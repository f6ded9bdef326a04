/*
 * Small static helpers used across the program: lenient number parsing, accent removal, password
 * hashing, a fixed-offset clock and a PostgreSQL connection test.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Npgsql;

namespace TorneLio.Negocios
{
    public class Validacoes
    {
        public static int valorInt(string valor)
        {
            int numero;
            if (int.TryParse(valor, out numero))
            {
                return numero;
            }
            // Unparsable input and a real 0 both return 0, so callers cannot tell them apart.
            return 0;
        }

        public static double valorDouble(string valor)
        {
            // Parsing follows the current culture, so "1,5" reads as 1.5 only where the comma is
            // the decimal separator.
            double numero;
            if (double.TryParse(valor, out numero))
            {
                return numero;
            }
            return 0;
        }

        public static string tirarAcentos(string texto)
        {
            StringBuilder sb = new StringBuilder();
            // FormD splits "ação" into base letters plus combining marks; dropping the marks and
            // recomposing gives "acao".
            foreach (char c in texto.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        // Brasília: UTC-3, sem horário de verão desde 2019.
        public static DateTime dataHoraBrasilia()
        {
            return DateTime.UtcNow.AddHours(-3);
        }

        // SHA-256 do texto em UTF-8, em hexadecimal minúsculo (senhas em usuarios.senha_cripto).
        public static string criptografar(string texto)
        {
            using (SHA256 sha = SHA256.Create())
            {
                StringBuilder sb = new StringBuilder();
                // Each of the 32 hash bytes becomes two hex digits, so the result is always 64
                // characters.
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(texto)))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        public static bool testarConexao(string stringBD)
        {
            // Any failure, including a malformed connection string, yields false; on success the
            // connection is closed again by the using block.
            try
            {
                using (NpgsqlConnection c = new NpgsqlConnection(stringBD))
                {
                    c.Open();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
