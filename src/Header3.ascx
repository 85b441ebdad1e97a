<%@ Control Language="C#" AutoEventWireup="true" Inherits="Galbenex.Unique.Header3" %>
<div class="header" id="Header3">Header3</div>
