/*
 * Builds absolute addresses for the replicator web service's fichephoto, home and polaris pages,
 * and fetches browse info through the web API. Each address builder first sets the session cookie
 * for the host in the embedded browser, then URL-encodes the JSON of the command object. Three
 * builders return a form body through their out parameter for a POST, and UriBrowse puts the same
 * comapi value in the query string instead. Host, session id and base address all come from
 * LienSGBDM.SGBDM.Replicateur.
 */
using System;
using RepDaemon.WebService2.ConnecteurWebFrom;
using Parametre;
using VegaGecko64;
using System.Web;
using RepGestionBase;
using AvControlSGBD;
using LibSGBD;

namespace Browse
{
    public class AppelApi
    {
        private static string Host()
        {
            String Host = LienSGBDM.SGBDM.Replicateur.Host;
            // A host containing a colon is wrapped in brackets, as an IPv6 literal must be for a
            // cookie or URI host: "::1" becomes "[::1]".
            if (Host.IndexOf(":") >= 0)
            {
                Host = "[" + Host + "]";
            }
            return Host;
        }

        public static string UriConnect(ComAPIBrowser ComAPIBrowser, out string Post)
        {
            VegaGecko64.WebBrowser.Cookie(Host(), LienSGBDM.SGBDM.Replicateur.WebAPI.SessionID);
            Post = string.Format("comapi={0}", HttpUtility.UrlEncode(ComAPIBrowser.ToJSON()));
            Uri U = new Uri(LienSGBDM.SGBDM.Replicateur.WebAPI.WebServiceURI + "/fichephoto", UriKind.Absolute);
            return U.AbsoluteUri;
        }

        public static string UriBrowse(ComAPIBrowser ComAPIBrowser)
        {
            VegaGecko64.WebBrowser.Cookie(Host(), LienSGBDM.SGBDM.Replicateur.WebAPI.SessionID);
            // Unlike UriConnect, the encoded comapi goes in the query string, so this address can
            // be loaded without a POST body.
            Uri U = new Uri(LienSGBDM.SGBDM.Replicateur.WebAPI.WebServiceURI + String.Format("/fichephoto?comapi={0}", HttpUtility.UrlEncode(ComAPIBrowser.ToJSON())), UriKind.Absolute);
            return U.AbsoluteUri;
        }

        public static string UriHome(ComAPI ComAPI, out string Post)
        {
            VegaGecko64.WebBrowser.Cookie(Host(),LienSGBDM.SGBDM.Replicateur.WebAPI.SessionID);
            Post = string.Format("comapi={0}", HttpUtility.UrlEncode(ComAPI.ToJSON()));
            Uri U = new Uri(LienSGBDM.SGBDM.Replicateur.WebAPI.WebServiceURI + "/home", UriKind.Absolute);
            return U.AbsoluteUri;
        }

        public static string UriPolaris(ComAPI ComAPI, out string Post)
        {
            VegaGecko64.WebBrowser.Cookie(Host(), LienSGBDM.SGBDM.Replicateur.WebAPI.SessionID);
            // This body carries the session id as a form field as well as in the cookie, ahead of
            // the encoded comapi.
            Post = "sessionId="+ LienSGBDM.SGBDM.Replicateur.WebAPI.SessionID + string.Format("&comapi={0}", HttpUtility.UrlEncode(ComAPI.ToJSON()));
            Uri U = new Uri(LienSGBDM.SGBDM.Replicateur.WebAPI.WebServiceURI + "/polaris", UriKind.Absolute);
            return U.AbsoluteUri;
        }

        public static string[] InfoBrowse(ContexteMetier ContexteMetier, ComAPIBrowser ComAPIBrowser)
        {
            try
            {
                // Blocks the caller until the async request finishes; the guid is URL-encoded into
                // the query.
                return ContexteMetier.WebAPI.v2.GetWebApiAsync<string[]>(ContexteMetier.ProgressTraitment, String.Format("ConnecteurWebFrom.InfoBrowse?guid={0}", HttpUtility.UrlEncode(ComAPIBrowser.Guid))).GetAwaiter().GetResult();
            }
            catch (System.Net.WebException ex)
            {
                throw ex;
            }
        }
    }
}
