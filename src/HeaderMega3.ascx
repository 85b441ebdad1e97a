<%@ Control Language="C#" AutoEventWireup="true" Inherits="Galbenex.Unique.HeaderMega3" %>
<div class="header" id="HeaderMega3">HeaderMega3</div>
