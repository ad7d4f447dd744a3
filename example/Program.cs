/*
 * Wires the shared Replicateur to a loopback host, to a session id from the first argument and to
 * a local ServiceWeb that holds the remaining arguments as rows under the guid given second. It
 * then prints the connect, browse, home and polaris URIs and bodies that AppelApi builds, and the
 * cookie stored for the host. Last, it loads the rows fetched by InfoBrowse into a BrowseForceTri,
 * registers the form in Fiches, closes it and prints how many forms are still open.
 */
using System;
using System.Linq;
using Browse;
using LibSGBD;
using Parametre;
using RepDaemon.WebService2;
using RepDaemon.WebService2.ConnecteurWebFrom;

class Example
{
    static void Main(string[] Args)
    {
        string Post;
        Replicateur R = LienSGBDM.SGBDM.Replicateur;
        R.Host = "127.0.0.1";
        R.WebAPI.WebServiceURI = "http://127.0.0.1:8790";
        R.WebAPI.SessionID = Args[0];
        // The listener starts in the constructor, and its loop reads this same dictionary, so rows
        // registered after construction are still served.
        new ServiceWeb(R.WebAPI.WebServiceURI).Browses[Args[1]] = Args.Skip(2).ToArray();
        ComAPIBrowser C = new ComAPIBrowser { Guid = Args[1] };
        Console.WriteLine(AppelApi.UriConnect(C, out Post) + " " + Post);
        Console.WriteLine(AppelApi.UriBrowse(C));
        Console.WriteLine(AppelApi.UriHome(C, out Post) + " " + Post);
        Console.WriteLine(AppelApi.UriPolaris(C, out Post) + " " + Post);
        // The indexer throws KeyNotFoundException if none of the calls above stored a cookie under
        // R.Host.
        Console.WriteLine("cookie " + VegaGecko64.WebBrowser.Cookies[R.Host]);
        BrowseForceTri B = new BrowseForceTri();
        B.Charger(AppelApi.InfoBrowse(new ContexteMetier { WebAPI = R.WebAPI }, C));
        foreach (string Ligne in B.Lignes.Items)
            Console.WriteLine(Ligne);
        Fiches.Add(B);
        B.Close();
        // Closing comes first, since the Fiches test expects ControlList to drop closed forms.
        Fiches.ControlList();
        Console.WriteLine(Fiches.FicheEncours.Count + " fiche(s) ouverte(s)");
    }
}
