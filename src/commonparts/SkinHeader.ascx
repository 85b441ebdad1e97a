<link href="<%= TemplateSourceDirectory %>/commonparts/Header1.css" rel="stylesheet" type="text/css" />
<link href="<%= TemplateSourceDirectory %>/CustomStyle.css" rel="stylesheet" type="text/css" />
<div id="skin_wrapper" class="">
<dnn:Header1 runat="server" visible="true" id="Header1" />
<dnn:Header2 runat="server" visible="false" id="Header2" />
<dnn:Header3 runat="server" visible="false" id="Header3" />
<dnn:Header4 runat="server" visible="false" id="Header4" />
<dnn:HeaderMega1 runat="server" visible="false" id="HeaderMega1" />
<dnn:HeaderMega2 runat="server" visible="false" id="HeaderMega2" />
<dnn:HeaderMega3 runat="server" visible="false" id="HeaderMega3" />
<dnn:HeaderMega4 runat="server" visible="false" id="HeaderMega4" />
