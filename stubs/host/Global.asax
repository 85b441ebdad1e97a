<%-- Stand-in for the DotNetNuke host's roles: the one account that signs in is the portal's administrator. --%>
<%@ Application Language="C#" %>
<script runat="server">
    protected void Application_PostAuthenticateRequest(object sender, EventArgs e)
    {
        if (User.Identity.IsAuthenticated)
            Context.User = new System.Security.Principal.GenericPrincipal(User.Identity, new[] { "Administrators" });
    }
</script>
