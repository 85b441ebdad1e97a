<%-- Stand-in for the DotNetNuke host's sign-in: a POST of UserName and Password that web.config's
     credentials accept gets the sign-in cookie. --%>
<%@ Page Language="C#" AutoEventWireup="true" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (FormsAuthentication.Authenticate(Request.Form["UserName"], Request.Form["Password"]))
            FormsAuthentication.SetAuthCookie(Request.Form["UserName"], false);
        else
            Response.StatusCode = 403;
    }
</script>
