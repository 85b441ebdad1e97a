/*
 * Code-behind for the Header3 skin object. It has no logic of its own, and Layout sets its
 * visibility.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DotNetNuke.UI.Skins;

namespace Galbenex.Unique
{
    public class Header3 : SkinObjectBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
