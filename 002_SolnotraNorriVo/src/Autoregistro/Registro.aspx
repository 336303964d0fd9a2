<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/ClienteRegistro.master" Inherits="Solnotra.NorriVo.Autoregistro.Registro" %>
<%@ Register Src="~/Autoregistro/PasosRegistro.ascx" TagPrefix="uc1" TagName="PasosRegistro" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_Titulo" runat="server"></asp:Label>
<uc1:PasosRegistro ID="divPasos" runat="server" />
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<p>Sede <asp:DropDownList ID="ddl_Sucursales" runat="server" OnSelectedIndexChanged="ddl_Sucursales_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></p>
<p>Plan <asp:DropDownList ID="ddl_Planes" runat="server" OnSelectedIndexChanged="ddl_Planes_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></p>
<asp:CheckBox ID="chk_Regalo" runat="server" Text="Tengo un código de regalo" OnCheckedChanged="chk_Regalo_CheckedChanged" AutoPostBack="true"></asp:CheckBox>
<div id="div_Regalo" runat="server"></div>
Código de regalo <asp:TextBox ID="txt_CodigoRegalo" runat="server"></asp:TextBox>
<asp:LinkButton ID="lnkbtn_ValidarCodigoRegalo" Text="Validar código de regalo" runat="server" OnClick="lnkbtn_ValidarCodigoRegalo_Click"></asp:LinkButton>
<div id="DivCortesiaConvenio" runat="server"></div>
<asp:CheckBox ID="chk_CortesiaConvenio" runat="server" Text="Cortesía por convenio" OnCheckedChanged="chk_CortesiaConvenio_CheckedChanged" AutoPostBack="true"></asp:CheckBox>
<div id="DivConvenio" runat="server"></div>
<asp:CheckBox ID="chk_Convenio" runat="server" Text="Convenio" OnCheckedChanged="chk_Convenio_CheckedChanged" AutoPostBack="true"></asp:CheckBox>
<div id="div_Convenio" runat="server"></div>
Código del convenio <asp:TextBox ID="txt_Convenio" runat="server"></asp:TextBox>
<asp:LinkButton ID="lnk_Convenio" Text="Convenio" runat="server" OnClick="lnk_Convenio_Click"></asp:LinkButton>
<div id="div_CortesiaConvenio" runat="server"></div>
Código de cortesía <asp:TextBox ID="txt_CortesiaConvenio" runat="server"></asp:TextBox>
<asp:LinkButton ID="lnk_CortesiaConvenio" Text="Cortesía por convenio" runat="server" OnClick="lnk_CortesiaConvenio_Click"></asp:LinkButton>
<asp:CheckBox ID="chk_Pago_En_Efectivo" runat="server" Text="Pago en efectivo" OnCheckedChanged="chk_Pago_En_Efectivo_CheckedChanged" AutoPostBack="true"></asp:CheckBox>
<div id="div_PagoEnEfectivo" runat="server"></div>
Código de pago en efectivo <asp:TextBox ID="txt_Codigo_Pago_En_Efectivo" runat="server"></asp:TextBox>
<asp:CheckBox ID="chk_Codigo_Promocional" runat="server" Text="Código promocional" OnCheckedChanged="chk_Codigo_Promocional_CheckedChanged" AutoPostBack="true"></asp:CheckBox>
<div id="div_CodigoPromocional" runat="server"></div>
Código promocional <asp:TextBox ID="txt_Codigo_Promocional" runat="server"></asp:TextBox>
<asp:LinkButton ID="lnkbtn_ValidarCodigoPromocional" Text="Validar código promocional" runat="server" OnClick="lnkbtn_ValidarCodigoPromocional_Click"></asp:LinkButton>
<asp:CheckBox ID="chk_Codigo_Referido" runat="server" Text="Código de referido" OnCheckedChanged="chk_Codigo_Referido_CheckedChanged" AutoPostBack="true"></asp:CheckBox>
<div id="div_CodigoReferido" runat="server"></div>
Código de referido <asp:TextBox ID="txt_Codigo_Referido" runat="server"></asp:TextBox>
<div id="div_Fecha" runat="server"></div>
<asp:Label ID="lbl_Fecha" runat="server"></asp:Label>
<div id="div_Calendario" runat="server">
  <p>Fecha de inicio <input type="date" id="txtFechaInicioPlan" onchange="calcularFecha()" /> <span id="spnProximoPago"></span></p>
</div>
<div id="divInformacionPago" runat="server"></div>
<asp:Label ID="lblValorPlan" runat="server"></asp:Label>
<asp:Label ID="lblValorInscripcion" runat="server"></asp:Label>
<asp:Label ID="LblSuPago" runat="server"></asp:Label>
<asp:Label ID="lblTotal" runat="server"></asp:Label>
<asp:Label ID="lblDetalleValorPlan" runat="server"></asp:Label>
<asp:Label ID="lbl_TipoPlan" runat="server"></asp:Label>
<asp:Label ID="lblDetalleValorInscripcion" runat="server"></asp:Label>
<asp:Label ID="lbl_MensajeCobro" runat="server"></asp:Label>
<asp:Label ID="lbl_MensajeCobroInicial" runat="server"></asp:Label>
<asp:Label ID="lblDetalle2ValorPlan" runat="server"></asp:Label>
<asp:Label ID="lblDetalle3ValorPlan" runat="server"></asp:Label>
<asp:Label ID="lbl_TipoPlan1" runat="server"></asp:Label>
<div id="divInfoTiquetera" runat="server"></div>
<asp:Label ID="lbl_Tiquetera" runat="server"></asp:Label>
<div id="div1" runat="server"></div>
<asp:LinkButton ID="btn_Siguiente" Text="Siguiente" runat="server" OnClick="btn_Siguiente_Click"></asp:LinkButton>
<script type="text/javascript">
  // calcularFecha(strFecha, CodigoPlan, cdgimnasio) keeps the start date chosen for the plan and answers the months it
  // covers and the next payment's day, month and year.
  function calcularFecha() {
    var f = document.getElementById('txtFechaInicioPlan').value.split('-');
    var gimnasio = /[?&]id=(\d+)/i.exec(location.search);
    if (f.length != 3 || !gimnasio) return;
    $.ajax({ type: 'POST', url: location.pathname + '/calcularFecha', contentType: 'application/json; charset=utf-8', dataType: 'json',
             data: JSON.stringify({ strFecha: f[2] + '/' + f[1] + '/' + f[0], CodigoPlan: parseInt($('#<%= ddl_Planes.ClientID %>').val(), 10) || 0, cdgimnasio: parseInt(gimnasio[1], 10) }) })
      .done(function (r) { document.getElementById('spnProximoPago').innerText = 'Próximo pago: ' + r.d[1] + '/' + r.d[2] + '/' + r.d[3] + ' (' + r.d[0] + ' meses)'; })
      .fail(function (x) { abrirError('Error', x.responseJSON && x.responseJSON.Message ? x.responseJSON.Message : x.statusText); });
  }
</script>
</asp:Content>
