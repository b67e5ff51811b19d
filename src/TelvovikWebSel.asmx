<%@ WebService Language="C#" Class="SeldeTix.TelvovikWebSel" %>
