<%@ Control Language="C#" AutoEventWireup="true" Inherits="Galbenex.Unique.HeaderMega2" %>
<div class="header" id="HeaderMega2">HeaderMega2</div>
