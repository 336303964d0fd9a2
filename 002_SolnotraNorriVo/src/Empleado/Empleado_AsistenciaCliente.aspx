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
<asp:DropDownList ID="ddlMes" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMes_SelectedIndexChange"><asp:ListItem Value="1" Text="Enero"></asp:ListItem><asp:ListItem Value="2" Text="Febrero"></asp:ListItem><asp:ListItem Value="3" Text="Marzo"></asp:ListItem><asp:ListItem Value="4" Text="Abril"></asp:ListItem><asp:ListItem Value="5" Text="Mayo"></asp:ListItem><asp:ListItem Value="6" Text="Junio"></asp:ListItem><asp:ListItem Value="7" Text="Julio"></asp:ListItem><asp:ListItem Value="8" Text="Agosto"></asp:ListItem><asp:ListItem Value="9" Text="Septiembre"></asp:ListItem><asp:ListItem Value="10" Text="Octubre"></asp:ListItem><asp:ListItem Value="11" Text="Noviembre"></asp:ListItem><asp:ListItem Value="12" Text="Diciembre"></asp:ListItem></asp:DropDownList>
<asp:GridView ID="grd_Asistencia" runat="server" OnSelectedIndexChanged="grd_Asistencia_SelectedIndexChanged"><Columns><asp:TemplateField><ItemTemplate><asp:LinkButton ID="ibtnSeleccionarAsistencia" runat="server" Text="Seleccionar" CommandArgument='<%# Eval("identificacion") %>' OnCommand="ibtnSeleccionarAsistencia_Command"></asp:LinkButton></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Label ID="lbl_MesAsistencia" runat="server"></asp:Label>
<asp:Panel ID="panelFormulario" runat="server">
<asp:TextBox ID="txtNombre" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlFechaAsistencia" runat="server"></asp:DropDownList>
<asp:CheckBox ID="chkAistio" runat="server" Text="Asistió"></asp:CheckBox>
<asp:TextBox ID="TextBoxObservaciones" runat="server"></asp:TextBox>
<asp:Button ID="btn_Guardar" Text="Guardar" runat="server" OnClick="btn_Guardar_Click"></asp:Button>
<asp:Button ID="btn_Cancelar" Text="Cancelar" runat="server" OnClick="btn_Cancelar_Click"></asp:Button>
</asp:Panel>
</form>
</body>
</html>
