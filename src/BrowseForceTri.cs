/*
 * A Browse whose DoitOnTrier override always returns true, forcing sorting wherever the base class
 * asks it.
 */
using System.Windows.Forms;
using LibSGBD;
using TemplateObjet;
using RepGestionBase;
using AvControlBase;
using Parametre;
using RepCommon.Loading;
using AvControlSGBD;
using System.Web;
using VegaGecko64;
using Avform;
using RepDaemon;
using RepCommon;
using DesignProgress;
using Filters;
using RepClient;
using RepCommon.HttpWebService;
using RepDaemon.WebService2;

namespace Browse
{
    public class BrowseForceTri : Browse
    {
        public override bool DoitOnTrier()
        {
            return true;
        }
    }
}
