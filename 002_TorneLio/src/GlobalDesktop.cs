/*
 * Shared text the forms show after "ERRO! - " on failures.
 */
namespace TorneLio
{
    public class GlobalDesktop
    {
        public static string msg { get; set; }
    }
}
