/*
 * xUnit tests that share static state: one ServiceWeb on port 8791 built once by the static field,
 * plus the LienSGBDM singleton and WebBrowser.Cookies, which the constructor resets before every
 * test. The URI tests check the addresses that AppelApi builds under WebServiceURI, the
 * form-encoded comapi bodies and the session cookie keyed by host. InfoBrowse goes through the
 * real HTTP listener, and the last two tests check sorting and the Fiches list.
 */
using System.Linq;
using System.Net;
using Browse;
using LibSGBD;
using Parametre;
using RepDaemon.WebService2;
using RepDaemon.WebService2.ConnecteurWebFrom;
using VegaGecko64;
using Xunit;

public class Tests
{
    /// <summary>
    /// Adresse is a const fixed at compile time, so this initializer still gets it although it
    /// stands above the declaration.
    /// </summary>
    static ServiceWeb Service = new ServiceWeb(Adresse);
    /// <summary>
    /// Corps is comapi={"Guid":"g 1"} URL-encoded: the braces, quotes and colon become %7b, %22 and
    /// %3a, and the space becomes +.
    /// </summary>
    const string Adresse = "http://127.0.0.1:8791", Corps = "comapi=%7b%22Guid%22%3a%22g+1%22%7d";
    ComAPIBrowser Requete = new ComAPIBrowser { Guid = "g 1" };
    ContexteMetier Contexte = new ContexteMetier { WebAPI = LienSGBDM.SGBDM.Replicateur.WebAPI };

    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one.
    /// </summary>
    public Tests()
    {
        LienSGBDM.SGBDM.Replicateur.Host = "127.0.0.1";
        LienSGBDM.SGBDM.Replicateur.WebAPI.WebServiceURI = Adresse;
        LienSGBDM.SGBDM.Replicateur.WebAPI.SessionID = "s1";
        WebBrowser.Cookies.Clear();
    }

    [Fact]
    public void FichePhoto()
    {
        string Post;
        Assert.Equal(Adresse + "/fichephoto", AppelApi.UriConnect(Requete, out Post));
        Assert.Equal(Corps, Post);
        Assert.Equal(Adresse + "/fichephoto?" + Corps, AppelApi.UriBrowse(Requete));
        // The session id s1 is expected as the cookie value, stored under the bare host.
        Assert.Equal("s1", WebBrowser.Cookies["127.0.0.1"]);
    }

    [Fact]
    public void Home()
    {
        string Post;
        Assert.Equal(Adresse + "/home", AppelApi.UriHome(Requete, out Post));
        Assert.Equal(Corps, Post);
    }

    [Fact]
    public void Polaris()
    {
        string Post;
        Assert.Equal(Adresse + "/polaris", AppelApi.UriPolaris(Requete, out Post));
        // Only the polaris body gets sessionId=s1& in front of the comapi field.
        Assert.Equal("sessionId=s1&" + Corps, Post);
    }

    [Fact]
    public void HoteIPv6EntreCrochets()
    {
        string Post;
        LienSGBDM.SGBDM.Replicateur.Host = "::1";
        AppelApi.UriHome(Requete, out Post);
        // An IPv6 host such as ::1 is expected to key its cookie as [::1].
        Assert.Equal("s1", WebBrowser.Cookies["[::1]"]);
    }

    [Fact]
    public void InfoBrowse()
    {
        Service.Browses["g 1"] = new[] { "b", "a" };
        Assert.Equal(new[] { "b", "a" }, AppelApi.InfoBrowse(Contexte, Requete));
        // The stub answers an unknown guid with 404, which WebClient raises as a WebException that
        // is expected to reach the caller.
        Assert.Throws<WebException>(() => AppelApi.InfoBrowse(Contexte, new ComAPIBrowser { Guid = "inconnu" }));
    }

    [Fact]
    public void BrowseForceTri()
    {
        Browse.Browse Simple = new Browse.Browse();
        BrowseForceTri Trie = new BrowseForceTri();
        Simple.Charger(new[] { "b", "c", "a" });
        Trie.Charger(new[] { "b", "c", "a" });
        Assert.Equal(new[] { "b", "c", "a" }, Simple.Lignes.Items.Cast<string>());
        Assert.Equal(new[] { "a", "b", "c" }, Trie.Lignes.Items.Cast<string>());
    }

    [Fact]
    public void Fiches()
    {
        Browse.Browse[] F = { new Browse.Browse(), new Browse.Browse(), new Browse.Browse(), new Browse.Browse() };
        // FicheEncours is static, so entries left by other code are cleared first.
        Browse.Fiches.FicheEncours.Clear();
        Browse.Fiches.Add(F[0]);
        Browse.Fiches.Add(F[1]);
        Browse.Fiches.Add(F[2]);
        F[0].Close();
        F[1].Close();
        Browse.Fiches.ControlList();
        Assert.Equal(new[] { F[2] }, Browse.Fiches.FicheEncours);
        // Removing a listed form is expected to dispose it, while removing F[3], which was never
        // added, leaves it alive.
        Browse.Fiches.Remove(F[2]);
        Browse.Fiches.Remove(F[3]);
        Assert.True(F[2].IsDisposed);
        Assert.False(F[3].IsDisposed);
        Assert.Empty(Browse.Fiches.FicheEncours);
    }
}
