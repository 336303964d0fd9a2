<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.TableroDeControl" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server" />
<asp:DropDownList ID="ddl_Informe" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Informe_SelectedIndexChanged" />
<asp:DropDownList ID="ddl_Sucursal" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Sucursal_SelectedIndexChanged" />
<asp:DropDownList ID="ddl_TipoInforme" runat="server" />
<asp:DropDownList ID="ddl_Leyenda" runat="server" />
<asp:DropDownList ID="ddl_Tamano" runat="server" />
<asp:CheckBox ID="chk3D" runat="server" />
</asp:Content>
