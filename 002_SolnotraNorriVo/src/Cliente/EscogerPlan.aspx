<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_EscogerPlan" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="contenedorBreadCrumbs" runat="server"></asp:Panel>
<asp:Panel ID="contenedorPrincipal" runat="server"></asp:Panel>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdFoto" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdIdPlan" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdIdSucursal" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtNombreCliente" runat="server"></asp:TextBox>
<p>Sede <asp:DropDownList ID="ddlSucursales" runat="server" onchange="planes()"></asp:DropDownList></p>
<div id="divPlanes"></div>
<asp:LinkButton ID="lnkPagar" Text="Pagar" runat="server" OnClick="lnkPagar_Click"></asp:LinkButton>
<script type="text/javascript">
  // CargarPlanes(sucursal) lists the branch's plans sold online (pla_codigo, pla_descripc, plansuc_floValor); the plan and
  // branch chosen go to the hidden fields that the Pay button's code reads.
  function planes() {
    var sucursal = $('#<%= ddlSucursales.ClientID %>').val();
    $('#<%= hdIdSucursal.ClientID %>').val(sucursal); $('#<%= hdIdPlan.ClientID %>').val('');
    $.ajax({ type: 'POST', url: location.pathname + '/CargarPlanes', data: JSON.stringify({ sucursal: sucursal }), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) {
        var div = $('#divPlanes').empty();
        if (!r.d || r.d.length == 0) { div.text('La sede no tiene planes a la venta en línea.'); return; }
        $.each(r.d, function (i, p) {
          div.append($('<label>').append($('<input type="radio" name="plan">').val(p.pla_codigo).on('change', function () { $('#<%= hdIdPlan.ClientID %>').val(this.value); }))
             .append(' ' + p.pla_descripc + ' $' + p.plansuc_floValor)).append('<br>');
        });
      });
  }
  $(planes);
</script>
</asp:Content>
