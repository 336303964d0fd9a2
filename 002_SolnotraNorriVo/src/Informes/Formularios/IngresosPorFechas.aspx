<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Formularios.IngresosPorFechas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Literal ID="ltrlMensaje" runat="server" />
<div id="divFechaDesde" runat="server"></div>
<asp:TextBox ID="txtFechaDesde" runat="server" />
<div id="div2" runat="server"></div>
<asp:TextBox ID="txtPlanInicial" runat="server" />
<div id="div10" runat="server"></div>
<asp:TextBox ID="txtUsuarioInicial" runat="server" />
<div id="div12" runat="server"></div>
<asp:TextBox ID="txtHoraDesde" runat="server" />
<asp:CheckBox ID="chkIncluirCodigoPlan" runat="server" />
<asp:CheckBox ID="chkIncluirEmpleado" runat="server" />
<asp:CheckBox ID="chkSoloEmpleados" runat="server" />
<asp:CheckBox ID="chkAgruparTotal" runat="server" />
<div id="div16" runat="server"></div>
<asp:TextBox ID="txtCodigoGrupo" runat="server" />
<div id="divFechaHasta" runat="server"></div>
<asp:TextBox ID="txtFechaHasta" runat="server" />
<div id="div4" runat="server"></div>
<asp:TextBox ID="txtPlanFinal" runat="server" />
<div id="div6" runat="server"></div>
<asp:TextBox ID="txtUsuarioHasta" runat="server" />
<div id="div8" runat="server"></div>
<asp:TextBox ID="txtHoraHasta" runat="server" />
<asp:CheckBox ID="chkAgrupar" runat="server" />
<asp:CheckBox ID="chkSoloConvenio" runat="server" />
<div id="div14" runat="server"></div>
<asp:TextBox ID="txtIncluirSoloGrupo" runat="server" />
<asp:CheckBox ID="ChkAgruparPorSemana" runat="server" />
<asp:Button ID="btnConSultar" Text="Consultar" runat="server" OnClick="btnConSultar_Click" />
</asp:Content>
