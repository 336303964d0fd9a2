<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Clases" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged"></asp:CheckBox>
<asp:Button ID="btnGuardar" runat="server" OnClick="btnGuardar_Click"></asp:Button>
<asp:Button ID="btnAnularClase" Text="Anular clase" runat="server" OnClick="btnAnularClase_Click"></asp:Button>
<asp:Button ID="btnEditarClase" Text="Editar clase" runat="server" OnClick="btnEditarClase_Click"></asp:Button>
<asp:Button ID="btnEditarHorario" Text="Editar horario" runat="server" OnClick="btnEditarHorario_Click"></asp:Button>
<asp:Button ID="btnEditarPlanes" Text="Editar planes" runat="server" OnClick="btnEditarPlanes_Click"></asp:Button>
<asp:GridView ID="GridView_Clases" runat="server" OnRowDataBound="GridView_Clases_RowDataBound"></asp:GridView>
<asp:TextBox ID="txtActualizar" runat="server"></asp:TextBox>
<asp:DropDownList ID="txtSucursales" runat="server"></asp:DropDownList>
<asp:TextBox ID="txt_Nombre" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_PuntosMin" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_CupoMax" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Penalidad" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_TiempoCancelar" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Anticipacion" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_AnticipacionFinaliza" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddl_TipoClase" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlZonas" runat="server"></asp:DropDownList>
<asp:TextBox ID="txtUbicacionesFilas" runat="server"></asp:TextBox>
<asp:TextBox ID="txtCoumnas" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_IntensidadAlta" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_IntensidadMedia" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_IntensidadBaja" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddl_EstadoClase" runat="server"></asp:DropDownList>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
</asp:Content>
