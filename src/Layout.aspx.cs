/*
 * Skin code-behind that registers jQuery and jQuery UI during init and can pick one of eight
 * header controls from request cookies. When both the "Header" and "Menu" cookies exist, their
 * integer values select which control is shown. Menu 1 maps to HeaderN and menu 2 to HeaderMegaN,
 * and the other seven controls are hidden. Without both cookies, or with values outside those
 * ranges, each header keeps the visibility declared in the skin's markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DotNetNuke.UI.Skins;
using DotNetNuke.Framework;

namespace Galbenex.Unique
{
    public class Layout : Skin
    {
        /// <summary>
        /// ASP.NET binds these protected fields to markup controls with matching IDs. Every one of
        /// the eight is dereferenced below whenever a matching cookie pair arrives.
        /// </summary>
        protected Galbenex.Unique.Header1 Header1;
        protected Galbenex.Unique.Header2 Header2;
        protected Galbenex.Unique.Header3 Header3;
        protected Galbenex.Unique.Header4 Header4;
        protected Galbenex.Unique.HeaderMega1 HeaderMega1;
        protected Galbenex.Unique.HeaderMega2 HeaderMega2;
        protected Galbenex.Unique.HeaderMega3 HeaderMega3;
        protected Galbenex.Unique.HeaderMega4 HeaderMega4;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The registrations are requested during init so the jQuery and jQuery UI scripts are
            // part of the rendered page.
            jQuery.RequestRegistration();
            jQuery.RequestUIRegistration();
            
            // Both cookies are required; if either is missing, the markup's visibility settings
            // are kept.
            if (Page.Request.Cookies["Header"] != null &&
                Page.Request.Cookies["Menu"] != null)
            {
                // A cookie value that is not an integer makes int.Parse throw here, and this
                // method does not catch it.
                int HeaderSkin = int.Parse(Page.Request.Cookies["Header"].Value);
                int MenuSkin = int.Parse(Page.Request.Cookies["Menu"].Value);
                // Example: Menu=2 and Header=3 leave only HeaderMega3 visible. Menu 1 with Header
                // 4 leaves only Header4 visible.
                if (MenuSkin == 1)
                {
                    if (HeaderSkin == 1)
                    {
                        // Every branch sets all eight controls explicitly, so exactly one is
                        // visible whatever the markup declared.
                        Header1.Visible = true;
                        Header2.Visible = false;
                        Header3.Visible = false;
                        Header4.Visible = false;
                        HeaderMega1.Visible = false;
                        HeaderMega2.Visible = false;
                        HeaderMega3.Visible = false;
                        HeaderMega4.Visible = false;
                    }
                    else if (HeaderSkin == 2)
                    {
                        Header1.Visible = false;
                        Header2.Visible = true;
                        Header3.Visible = false;
                        Header4.Visible = false;
                        HeaderMega1.Visible = false;
                        HeaderMega2.Visible = false;
                        HeaderMega3.Visible = false;
                        HeaderMega4.Visible = false;
                    }
                    else if (HeaderSkin == 3)
                    {
                        Header1.Visible = false;
                        Header2.Visible = false;
                        Header3.Visible = true;
                        Header4.Visible = false;
                        HeaderMega1.Visible = false;
                        HeaderMega2.Visible = false;
                        HeaderMega3.Visible = false;
                        HeaderMega4.Visible = false;
                    }
                    else if (HeaderSkin == 4)
                    {
                        Header1.Visible = false;
                        Header2.Visible = false;
                        Header3.Visible = false;
                        Header4.Visible = true;
                        HeaderMega1.Visible = false;
                        HeaderMega2.Visible = false;
                        HeaderMega3.Visible = false;
                        HeaderMega4.Visible = false;
                    }
                }
                else if (MenuSkin == 2)
                {
                    // The mega-menu branch uses the same header numbers but shows the HeaderMega
                    // controls instead.
                    if (HeaderSkin == 1)
                    {
                        Header1.Visible = false;
                        Header2.Visible = false;
                        Header3.Visible = false;
                        Header4.Visible = false;
                        HeaderMega1.Visible = true;
                        HeaderMega2.Visible = false;
                        HeaderMega3.Visible = false;
                        HeaderMega4.Visible = false;
                    }
                    else if (HeaderSkin == 2)
                    {
                        Header1.Visible = false;
                        Header2.Visible = false;
                        Header3.Visible = false;
                        Header4.Visible = false;
                        HeaderMega1.Visible = false;
                        HeaderMega2.Visible = true;
                        HeaderMega3.Visible = false;
                        HeaderMega4.Visible = false;
                    }
                    else if (HeaderSkin == 3)
                    {
                        Header1.Visible = false;
                        Header2.Visible = false;
                        Header3.Visible = false;
                        Header4.Visible = false;
                        HeaderMega1.Visible = false;
                        HeaderMega2.Visible = false;
                        HeaderMega3.Visible = true;
                        HeaderMega4.Visible = false;
                    }
                    else if (HeaderSkin == 4)
                    {
                        Header1.Visible = false;
                        Header2.Visible = false;
                        Header3.Visible = false;
                        Header4.Visible = false;
                        HeaderMega1.Visible = false;
                        HeaderMega2.Visible = false;
                        HeaderMega3.Visible = false;
                        HeaderMega4.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Nothing runs at load; all header selection happens in OnInit.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
