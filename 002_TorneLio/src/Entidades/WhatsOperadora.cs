/*
 * Data shapes only: a message carrying a company token, a user name, an instance reference and a
 * list of typed text parts.
 */
using System.Collections.Generic;

namespace TorneLio.Entidades
{
    public class WhatsOperadora
    {
        public string company_token { get; set; }
        public string username { get; set; }
        public List<WhatsOperadoraText> message { get; set; }
        public string instance_reference { get; set; }
    }

    public class WhatsOperadoraText
    {
        public string type { get; set; }
        public string text { get; set; }
    }
}
