<%-- Stand-in for the DotNetNuke host page: loads the skin into the page's form, as DNN does. --%>
<%@ Page Language="C#" AutoEventWireup="true" %>
<script runat="server">
    protected void Page_Init(object sender, EventArgs e)
    {
        Form.Controls.Add(LoadControl("~/Portals/_default/Skins/Unique/Layout.ascx"));
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>Unique</title></head>
<body>
<form id="Form" runat="server"></form>
</body>
</html>
