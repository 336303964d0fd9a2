<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.Reservas.Empleado_LectorReservas" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:TextBox ID="TextBox_Lector" runat="server"></asp:TextBox>
<div id="bornones" runat="server"></div>
<asp:GridView ID="GridView_Lector" runat="server"></asp:GridView>
<asp:Button ID="Button_Agregar" Text="Agregar" runat="server" OnClick="Button_Agregar_Click"></asp:Button>
<asp:Button ID="btnBorrar" Text="Borrar" runat="server" OnClick="btnBorrar_Click"></asp:Button>
<asp:Button ID="btn_Validar" Text="Validar" runat="server" OnClick="btn_Validar_Click"></asp:Button>
<asp:Button ID="btn_Reiniciar" Text="Reiniciar" runat="server" OnClick="btn_Reiniciar_Click"></asp:Button>
</form>
</body>
</html>
