// Stand-in for the daemon's web service behind WebAPI.WebServiceURI: on the loopback address it
// is given, answers InfoBrowse with the rows registered under the guid.
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RepDaemon.WebService2
{
    public class ServiceWeb
    {
        public Dictionary<string, string[]> Browses = new Dictionary<string, string[]>();

        public ServiceWeb(string Adresse)
        {
            HttpListener Ecoute = new HttpListener();
            Ecoute.Prefixes.Add(Adresse + "/");
            Ecoute.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext Contexte = Ecoute.GetContext();
                    string[] Lignes;
                    if (Contexte.Request.Url.AbsolutePath == "/ConnecteurWebFrom.InfoBrowse" && Browses.TryGetValue(Contexte.Request.QueryString["guid"] ?? "", out Lignes))
                    {
                        byte[] Corps = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Lignes));
                        Contexte.Response.OutputStream.Write(Corps, 0, Corps.Length);
                    }
                    else
                        Contexte.Response.StatusCode = 404;
                    Contexte.Response.Close();
                }
            });
        }
    }
}
