<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Citas.Agenda" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:DropDownList ID="ddlEmpleados" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlEspecialidad" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlSucursales" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlProfesionales" runat="server"></asp:DropDownList>
<asp:TextBox ID="txtHoraInicial" runat="server"></asp:TextBox>
<asp:TextBox ID="txtHoraFinal" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlIntervaloCita" runat="server">
<asp:ListItem Value="-1" Text="Seleccionar"></asp:ListItem>
<asp:ListItem Value="15" Text="15"></asp:ListItem>
<asp:ListItem Value="20" Text="20"></asp:ListItem>
<asp:ListItem Value="30" Text="30"></asp:ListItem>
<asp:ListItem Value="60" Text="60"></asp:ListItem>
</asp:DropDownList>
<asp:TextBox ID="txtVigenciaInicial" runat="server"></asp:TextBox>
<asp:TextBox ID="txtVigenciaFinal" runat="server"></asp:TextBox>
<asp:CheckBox ID="chkLunes" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkMartes" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkMiercoles" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkJueves" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkViernes" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkSabado" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkDomingo" runat="server"></asp:CheckBox>
<asp:LinkButton ID="btnCancelar2" Text="Cancelar" runat="server" OnClick="btnCancelar2_Click"></asp:LinkButton>
<asp:LinkButton ID="btnGuardarAgenda" Text="Guardar agenda" runat="server" OnClick="btnGuardarAgenda_Click"></asp:LinkButton>
</asp:Content>
