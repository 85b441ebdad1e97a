<%@ WebHandler Language="C#" Class="Galbenex.Unique.Handlers.Ajax" %>
