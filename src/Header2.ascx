<%@ Control Language="C#" AutoEventWireup="true" Inherits="Galbenex.Unique.Header2" %>
<div class="header" id="Header2">Header2</div>
