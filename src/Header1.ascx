<%@ Control Language="C#" AutoEventWireup="true" Inherits="Galbenex.Unique.Header1" %>
<div class="header" id="Header1">Header1</div>
