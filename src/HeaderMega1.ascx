<%@ Control Language="C#" AutoEventWireup="true" Inherits="Galbenex.Unique.HeaderMega1" %>
<div class="header" id="HeaderMega1">HeaderMega1</div>
