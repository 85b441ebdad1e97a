<%@ Control Language="C#" AutoEventWireup="true" Inherits="Galbenex.Unique.Layout" %>
<%@ Register TagPrefix="dnn" TagName="Header1" Src="Header1.ascx" %>
<%@ Register TagPrefix="dnn" TagName="Header2" Src="Header2.ascx" %>
<%@ Register TagPrefix="dnn" TagName="Header3" Src="Header3.ascx" %>
<%@ Register TagPrefix="dnn" TagName="Header4" Src="Header4.ascx" %>
<%@ Register TagPrefix="dnn" TagName="HeaderMega1" Src="HeaderMega1.ascx" %>
<%@ Register TagPrefix="dnn" TagName="HeaderMega2" Src="HeaderMega2.ascx" %>
<%@ Register TagPrefix="dnn" TagName="HeaderMega3" Src="HeaderMega3.ascx" %>
<%@ Register TagPrefix="dnn" TagName="HeaderMega4" Src="HeaderMega4.ascx" %>
<!--#include file="commonparts/SkinHeader.ascx"-->
<div id="ContentPane" runat="server"></div>
</div>
