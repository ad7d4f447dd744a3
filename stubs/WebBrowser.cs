// Plain stand-in for the embedded Gecko browser, a renderer that is not rebuilt: it keeps the
// cookies it is given, by host.
using System.Collections.Generic;

namespace VegaGecko64
{
    public class WebBrowser
    {
        public static Dictionary<string, string> Cookies = new Dictionary<string, string>();

        public static void Cookie(string Host, string Valeur)
        {
            Cookies[Host] = Valeur;
        }
    }
}
