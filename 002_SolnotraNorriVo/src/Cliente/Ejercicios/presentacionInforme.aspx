<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Cliente.Ejercicios.presentacionInforme" %>
<%@ Register Assembly="Microsoft.ReportViewer.WebForms" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
<rsweb:ReportViewer ID="rpvMostrarReporte" runat="server"></rsweb:ReportViewer>
</form>
</body>
</html>
