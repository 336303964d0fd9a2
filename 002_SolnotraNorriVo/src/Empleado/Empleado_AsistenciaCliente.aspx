<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.Empleado_AsistenciaCliente" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="lbl_NombreClase" runat="server"></asp:Label>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:DropDownList ID="ddlMes" runat="server" OnSelectedIndexChanged="ddlMes_SelectedIndexChange"></asp:DropDownList>
<asp:GridView ID="grd_Asistencia" runat="server" OnSelectedIndexChanged="grd_Asistencia_SelectedIndexChanged"></asp:GridView>
<asp:Panel ID="panelFormulario" runat="server"></asp:Panel>
<asp:Label ID="lbl_MesAsistencia" runat="server"></asp:Label>
<asp:TextBox ID="txtNombre" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlFechaAsistencia" runat="server"></asp:DropDownList>
<asp:CheckBox ID="chkAistio" runat="server"></asp:CheckBox>
<asp:TextBox ID="TextBoxObservaciones" runat="server"></asp:TextBox>
<asp:Button ID="btn_Guardar" Text="Guardar" runat="server" OnClick="btn_Guardar_Click"></asp:Button>
<asp:Button ID="btn_Cancelar" Text="Cancelar" runat="server" OnClick="btn_Cancelar_Click"></asp:Button>
</form>
</body>
</html>
