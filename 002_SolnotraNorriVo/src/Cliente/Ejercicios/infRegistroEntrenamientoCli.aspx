<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Ejercicios.Cliente_Ejercicios_infRegistroEntrenamientoCli" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<h3>Mi registro de entrenamiento</h3>
<p><%: strNombre %></p>
<p>Plan de entrenamiento <select id="ddlPlan"><%= strRutinas %></select>
Ejercicio <select id="ddlEjercicio"><%= ejerciciosList %></select>
Desde <input type="date" id="txtDesde" /> Hasta <input type="date" id="txtHasta" />
<input type="button" value="Ver informe" onclick="informe()" /></p>
<script type="text/javascript">
  // The report page takes the gym, the member, the plan, the dates and the exercise (0: all).
  function informe() {
    window.open('presentacionInforme.aspx?cdGimnasio=<%: cdGimnasio %>&cedula=<%= HttpUtility.UrlEncode(strIdentificacion ?? "") %>&plan=' + ($('#ddlPlan').val() || '0') +
      '&fechaDesde=' + $('#txtDesde').val() + '&fechaHasta=' + $('#txtHasta').val() + '&ejercicio=' + ($('#ddlEjercicio').val() || '0'));
  }
</script>
</asp:Content>
