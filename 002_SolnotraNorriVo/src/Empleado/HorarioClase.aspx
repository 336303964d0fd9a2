<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_HorarioClase" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
<asp:Label ID="lbl_NombreClase" runat="server"></asp:Label>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:ImageButton ID="imgbtn_Atras" runat="server" OnClick="imgbtn_Atras_Click"></asp:ImageButton>
<asp:TextBox ID="txtHoraInicial" runat="server"></asp:TextBox>
<asp:TextBox ID="txtHoraFinal" runat="server"></asp:TextBox>
<asp:TextBox ID="txtVigenciaInicial" runat="server"></asp:TextBox>
<asp:TextBox ID="txtVigenciaFinal" runat="server"></asp:TextBox>
<asp:CheckBox ID="chkLunes" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkMartes" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkMiercoles" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkJueves" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkViernes" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkSabado" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkDomingo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkFestivos" runat="server"></asp:CheckBox>
<asp:DropDownList ID="txtProfesorLunes" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorMartes" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorMiercoles" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorJueves" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorViernes" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorSabado" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorDomingo" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtProfesorFestivos" runat="server"></asp:DropDownList>
<asp:TextBox ID="txtHoraIniReemplazo" runat="server"></asp:TextBox>
<asp:TextBox ID="txtHoraFinReemplazo" runat="server"></asp:TextBox>
<asp:TextBox ID="txtFechaVigRemmplazo" runat="server"></asp:TextBox>
<asp:TextBox ID="txtFechaFinRemmplazo" runat="server"></asp:TextBox>
<asp:CheckBox ID="chkLunesReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkMartesReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkMiercolesReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkJuevesReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkViernesReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkSabadoReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkDomingoReemplazo" runat="server"></asp:CheckBox>
<asp:CheckBox ID="chkFestivoReemplazo" runat="server"></asp:CheckBox>
<asp:DropDownList ID="dllProfecionalReemplazo" runat="server"></asp:DropDownList>
</form>
</body>
</html>
