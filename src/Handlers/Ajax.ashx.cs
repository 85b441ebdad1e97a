/*
 * Saves an administrator's skin settings by rewriting the skin's template files on disk. A form
 * post with Action "Save" and a JSON "Settings" field is turned into a SkinSetting. The handler
 * then reads SkinHeader.ascx and skin.less.txt and edits their text with string and regex
 * replacements for color, layout, menu type and header variant. It writes both files back, along
 * with the posted CSS field as CustomStyle.css. Non-administrators get 403, any exception gets
 * 500, and only a full run writes "Success".
 */
using System;
using System.Web;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Web.Script.Serialization;
using System.Text.RegularExpressions;

namespace Galbenex.Unique.Handlers
{
    public class Ajax : IHttpHandler
    {
		/// <summary>
		/// Returning false tells ASP.NET not to reuse this handler instance for another request.
		/// </summary>
		public bool IsReusable {
			get { return false; }
		}
		
		public void ProcessRequest(HttpContext context)
		{
            try
            {
                // A missing Action field stays empty, so no branch runs and the response is an
                // empty 200.
                var Action = "";
                if (context.Request.Form["Action"] != null)
                {
                    Action = context.Request.Form["Action"];
                }

                if (Action == "Save")
                {
                    // Only the portal's administrators may rewrite the skin's files
                    if (!context.User.IsInRole("Administrators"))
                    {
                        // The 403 is set and the method returns before any file is read or
                        // written.
                        context.Response.StatusCode = 403;
                        return;
                    }

                    // Without a Settings field nothing is written and the response body stays
                    // empty.
                    if (context.Request.Form["Settings"] != null)
                    {
                        // Get CSS
                        var CustomCSS = context.Request.Form["CSS"];

                        // Set Variables
                        var HeaderTemplate = String.Empty;
                        var LessTemplate = String.Empty;
                        // Hex matches exactly six hex digits after the "#" in the pattern. With
                        // color "#336699", "@skinColor:#1a2b3c" becomes "@skinColor:#336699". The
                        // replacement does not add its own "#", so the posted color has to carry
                        // it.
                        var Hex = "[0-9a-fA-F]{6}";
                        // Num matches a single digit from 1 to 4, so any existing
                        // "commonparts/HeaderN.css" reference with N in that range gets replaced.
                        var Num = "[1-4]";
                        // An empty Settings string makes ToJsonObject throw, as does JSON that
                        // does not fit SkinSetting. Both end in the 500 below. JSON properties
                        // that are absent keep their defaults: null strings and header 0.
                        var SkinSettings =
                            ToJsonObject<SkinSetting>(
                                context.Request.Form["Settings"]) as SkinSetting;

                        // Retrieve Template Files
                        HeaderTemplate =
                            File.ReadAllText(context.Request.MapPath(
                            "~/Portals/_default/Skins/Unique/commonparts/SkinHeader.ascx"));
                        // Both templates are read before anything is written, so a failed read
                        // leaves every file unchanged.
                        LessTemplate =
                            File.ReadAllText(context.Request.MapPath(
                            "~/Portals/_default/Skins/Unique/css/skin.less.txt"));
        
                        // Replace Color
                        LessTemplate =
                            Regex.Replace(LessTemplate,
                                        "@skinColor:#" + Hex,
                                        "@skinColor:" + SkinSettings.color);

                        // Replace Layout
                        if (SkinSettings.layout == "wide")
                        {
                            // Every "boxed" substring in the header template is removed, not only
                            // the one in the class attribute. This turns class="boxed" back into
                            // class="", the exact form the boxed branch looks for.
                            HeaderTemplate = HeaderTemplate.Replace("boxed", "");
                        }
                        else if (SkinSettings.layout == "boxed")
                        {
                            // Only an empty class attribute on skin_wrapper is matched, so saving
                            // "boxed" twice leaves the markup unchanged.
                            HeaderTemplate = HeaderTemplate.Replace("id=\"skin_wrapper\" class=\"\"", 
                                                                    "id=\"skin_wrapper\" class=\"boxed\"");
                        }

                        // Replace Header
                        if (SkinSettings.menu == "1")
                        {
                            // menu is compared as a string and header as an int. A menu other than
                            // "1" or "2", or a header outside 1–4, leaves the header markup and
                            // stylesheet link untouched.
                            if (SkinSettings.header == 1)
                            {
                                // This hides every control whose id starts with "Header",
                                // including the HeaderMega ones. It has to run before the next
                                // Replace, otherwise the chosen header would be hidden again.
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"true\" id=\"Header", 
                                                                        "visible=\"false\" id=\"Header");
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"false\" id=\"Header1", 
                                                                        "visible=\"true\" id=\"Header1");
                                // This swaps the stylesheet link to the chosen variant. For
                                // example, "commonparts/Header3.css" becomes
                                // "commonparts/Header1.css".
                                HeaderTemplate = Regex.Replace(HeaderTemplate,
                                                               "commonparts/Header" + Num + ".css",
                                                               "commonparts/Header1.css");
                            }
                            else if (SkinSettings.header == 2)
                            {
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"true\" id=\"Header", 
                                                                        "visible=\"false\" id=\"Header");
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"false\" id=\"Header2", 
                                                                        "visible=\"true\" id=\"Header2");
                                HeaderTemplate = Regex.Replace(HeaderTemplate,
                                                               "commonparts/Header" + Num + ".css",
                                                               "commonparts/Header2.css");
                            }
                            else if (SkinSettings.header == 3)
                            {
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"true\" id=\"Header", 
                                                                        "visible=\"false\" id=\"Header");
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"false\" id=\"Header3", 
                                                                        "visible=\"true\" id=\"Header3");
                                HeaderTemplate = Regex.Replace(HeaderTemplate,
                                                               "commonparts/Header" + Num + ".css",
                                                               "commonparts/Header3.css");
                            }
                            else if (SkinSettings.header == 4)
                            {
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"true\" id=\"Header", 
                                                                        "visible=\"false\" id=\"Header");
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"false\" id=\"Header4", 
                                                                        "visible=\"true\" id=\"Header4");
                                HeaderTemplate = Regex.Replace(HeaderTemplate,
                                                               "commonparts/Header" + Num + ".css",
                                                               "commonparts/Header4.css");
                            }
                        }
                        else if (SkinSettings.menu == "2")
                        {
                            // The mega menu shows the HeaderMegaN control but keeps the same
                            // HeaderN.css numbering. For example, menu "2" with header 3 shows
                            // HeaderMega3 and links Header3.css.
                            if (SkinSettings.header == 1)
                            {
                                // Hide-all first, as in the menu "1" branch. The id prefix
                                // "Header" also covers the HeaderMega controls.
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"true\" id=\"Header", 
                                                                        "visible=\"false\" id=\"Header");
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"false\" id=\"HeaderMega1", 
                                                                        "visible=\"true\" id=\"HeaderMega1");
                                HeaderTemplate = Regex.Replace(HeaderTemplate,
                                                               "commonparts/Header" + Num + ".css",
                                                               "commonparts/Header1.css");
                            }
                            else if (SkinSettings.header == 2)
                            {
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"true\" id=\"Header", 
                                                                        "visible=\"false\" id=\"Header");
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"false\" id=\"HeaderMega2", 
                                                                        "visible=\"true\" id=\"HeaderMega2");
                                HeaderTemplate = Regex.Replace(HeaderTemplate,
                                                               "commonparts/Header" + Num + ".css",
                                                               "commonparts/Header2.css");
                            }
                            else if (SkinSettings.header == 3)
                            {
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"true\" id=\"Header", 
                                                                        "visible=\"false\" id=\"Header");
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"false\" id=\"HeaderMega3", 
                                                                        "visible=\"true\" id=\"HeaderMega3");
                                HeaderTemplate = Regex.Replace(HeaderTemplate,
                                                               "commonparts/Header" + Num + ".css",
                                                               "commonparts/Header3.css");
                            }
                            else if (SkinSettings.header == 4)
                            {
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"true\" id=\"Header", 
                                                                        "visible=\"false\" id=\"Header");
                                HeaderTemplate = HeaderTemplate.Replace("visible=\"false\" id=\"HeaderMega4", 
                                                                        "visible=\"true\" id=\"HeaderMega4");
                                HeaderTemplate = Regex.Replace(HeaderTemplate,
                                                               "commonparts/Header" + Num + ".css",
                                                               "commonparts/Header4.css");
                            }
                        }

                        // Write Template Files
                        File.WriteAllText(
                            context.Request.MapPath(
                            "~/Portals/_default/Skins/Unique/commonparts/SkinHeader.ascx"),
                            HeaderTemplate);

                        // The files are written in sequence: header, then custom CSS, then LESS. A
                        // failure partway leaves the earlier files already replaced while the
                        // response reports 500.
                        File.WriteAllText(
                            context.Request.MapPath(
                            "~/Portals/_default/Skins/Unique/CustomStyle.css"),
                            CustomCSS);

                        File.WriteAllText(
                            context.Request.MapPath(
                            "~/Portals/_default/Skins/Unique/css/skin.less.txt"), 
                        LessTemplate);

                        // Yay, we're done...
                        context.Response.Write("Success");
                    }
                }

            }
            catch
            {
                // The exception is discarded, and the client gets only the status code with no
                // body.
                context.Response.StatusCode = 500;
            }
		}
		
		/// <summary>
		/// Deserializes JSON into T and returns it as object, so callers must cast. Null or empty
		/// input throws ArgumentNullException. Deserialization errors are rethrown unchanged by the
		/// catch below.
		/// </summary>
		public static object ToJsonObject< T >(string SerializedData)
		{  
			if (string.IsNullOrEmpty(SerializedData)) {
				throw new ArgumentNullException("SerializedData");
			}
			
			object ret; 
			try {
				JavaScriptSerializer ser = new JavaScriptSerializer();
				ret = ser.Deserialize<T>(SerializedData);
			} 
			catch (Exception) {
				throw;
			}
			return ret;
		}
		
		/// <summary>
		/// Shape of the posted Settings JSON, for example
		/// {"header":2,"menu":"1","layout":"boxed","color":"#336699"}. header must be a JSON
		/// number, while menu, layout and color are strings.
		/// </summary>
		public class SkinSetting {
			private int _header;
			/// <summary>
			/// Header variant number; ProcessRequest acts only on 1 to 4.
			/// </summary>
			public int header {
				get 
				{
  					return _header;
				}
  				set
  				{
				  this._header = value;
				}
			}
			private string _menu;
			/// <summary>
			/// "1" selects the standard headers and "2" the HeaderMega ones; the comparison is
			/// against strings, not numbers.
			/// </summary>
			public string menu {
				get 
				{
  					return _menu;
				}
  				set
  				{
				  this._menu = value;
				}
			}
			private string _layout;
			/// <summary>
			/// Only "wide" and "boxed" change the markup; any other value leaves the layout as it
			/// was.
			/// </summary>
			public string layout {
				get 
				{
  					return _layout;
				}
  				set
  				{
				  this._layout = value;
				}
			}
			private string _color;
			public string color {
				get 
				{
  					return _color;
				}
  				set
  				{
				  this._color = value;
				}
			}
		}
	}
}
