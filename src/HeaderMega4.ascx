<%@ Control Language="C#" AutoEventWireup="true" Inherits="Galbenex.Unique.HeaderMega4" %>
<div class="header" id="HeaderMega4">HeaderMega4</div>
