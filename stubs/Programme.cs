// Stand-ins for the classes of the larger program that this library uses.
using System.Net;
using System.Threading.Tasks;
using DesignProgress;
using Newtonsoft.Json;

namespace LibSGBD
{
    public class LienSGBDM
    {
        public static LienSGBDM SGBDM = new LienSGBDM();
        public Replicateur Replicateur = new Replicateur();
    }

    public class Replicateur
    {
        public string Host;
        public WebAPI WebAPI = new WebAPI();
    }

    public class WebAPI
    {
        public string WebServiceURI;
        public string SessionID;

        public WebAPI v2
        {
            get { return this; }
        }

        public async Task<T> GetWebApiAsync<T>(ProgressTraitment ProgressTraitment, string Requete)
        {
            using (WebClient Client = new WebClient())
            {
                // WebClient's own async call completes on the form thread, which InfoBrowse blocks.
                return JsonConvert.DeserializeObject<T>(await Task.Run(() => Client.DownloadString(WebServiceURI + "/" + Requete)).ConfigureAwait(false));
            }
        }
    }
}

namespace Parametre
{
    public class ContexteMetier
    {
        public LibSGBD.WebAPI WebAPI;
        public ProgressTraitment ProgressTraitment;
    }
}

namespace DesignProgress
{
    public class ProgressTraitment
    {
    }
}

namespace RepDaemon.WebService2.ConnecteurWebFrom
{
    public class ComAPI
    {
        public string ToJSON()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    public class ComAPIBrowser : ComAPI
    {
        public string Guid;
    }
}

namespace Avform
{
    public interface IFormLier
    {
        bool IsDisposed { get; }
        void Dispose();
    }
}

namespace TemplateObjet { }
namespace RepGestionBase { }
namespace AvControlBase { }
namespace AvControlSGBD { }
namespace RepCommon.Loading { }
namespace RepCommon.HttpWebService { }
namespace Filters { }
namespace RepClient { }
