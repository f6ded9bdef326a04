/*
 * Holds process-wide database connection settings in static properties, read and set without any
 * instance.
 */
using System.Data.Common;



namespace TorneLio.Entidades
{
    public class BancoDados
    {
        public static string servidor { get; set; }

        public static string banco { get; set; }

        public static string porta { get; set; }

        public static string nome { get; set; }

        public static string usuario { get; set; }

        public static string senha { get; set; }

        public static string stringConexao { get; set; }

        public static int tipoConexao { get; set; }
    }
}
