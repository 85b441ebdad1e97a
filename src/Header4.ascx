<%@ Control Language="C#" AutoEventWireup="true" Inherits="Galbenex.Unique.Header4" %>
<div class="header" id="Header4">Header4</div>
