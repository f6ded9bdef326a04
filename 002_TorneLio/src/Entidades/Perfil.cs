/*
 * Holds the signed-in user's identity, database string and permission flags for each area as
 * static properties, so one set of values is shared across the whole process.
 */
using TorneLio.DAL;
using TorneLio.Negocios;
using Npgsql;
using System.Windows.Forms;

namespace TorneLio.Entidades
{
    /// <summary>
    /// Has no instance state; every value stays at its default, false, null or 0, until some code
    /// assigns it.
    /// </summary>
    public class Perfil
    {
        #region <==============================  METODOS AUXILIARES  ==============================>

        public static int idUsuario { get; set; }

        public static string usuario { get; set; }
        public static string nomeCompleto { get; set; }
        public static string departamento { get; set; }
        public static string stringBD { get; set; }

        public static bool gerenciar_acessos { get; set; }

        public static bool inscricoes { get; set; }
        public static bool inscricoesReabilitar { get; set; }
        public static bool inscricoesReabilitar2 { get; set; }
        public static bool inscricoesPrioridade { get; set; }
        public static bool inscricoesRelatorios { get; set; }

        public static bool contratos { get; set; }
        public static bool contratosRelatorios { get; set; }
        public static bool contratosFinanciamentos { get; set; }
        public static bool contratosBoletos { get; set; }

        public static bool imoveis { get; set; }
        public static bool empreendimentos { get; set; }

        public static bool boletosRetorno { get; set; }

        public static bool acessoContabil { get; set; }

        public static bool painelMensagens { get; set; }
        public static bool msgIncricoes { get; set; }
        public static bool msgContratos { get; set; }
         



        #endregion
    }
}
