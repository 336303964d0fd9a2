<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_Roles" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:Label ID="lblIdRol" runat="server"></asp:Label>
<asp:Label ID="lblRegistroAntes" runat="server" Visible="false"></asp:Label>
<p>
<label for="txtNombre">Nombre</label> <input type="text" id="txtNombre" name="txtNombre" />
<label for="txtDescripcion">Descripción</label> <input type="text" id="txtDescripcion" name="txtDescripcion" />
<asp:DropDownList ID="ddlEstado" runat="server" DataTextField="strEstado" DataValueField="intpkIdEstado"></asp:DropDownList>
<asp:DropDownList ID="ddlEmpresa" runat="server" DataTextField="strNombre" DataValueField="intpkIdEmpresa"></asp:DropDownList>
<asp:DropDownList ID="ddlAplicacion" runat="server" DataTextField="strNombre" DataValueField="intpkIdAplicacion" OnSelectedIndexChanged="ddlAplicacion_SelectedIndexChanged"></asp:DropDownList>
</p>
<asp:LinkButton ID="imgNuevo" runat="server" OnClick="imgNuevo_Click" Text="Nuevo"></asp:LinkButton>
<asp:LinkButton ID="imgGuardar" runat="server" OnClick="imgGuardar_Click" Text="Guardar"></asp:LinkButton>
<asp:LinkButton ID="imgActualizar" runat="server" OnClick="imgActualizar_Click" Text="Actualizar"></asp:LinkButton>
<asp:LinkButton ID="linkMostrarTodosRegistros0" runat="server" OnClick="linkMostrarTodosRegistros0_Click" Text="Mostrar todos los registros"></asp:LinkButton>
<asp:GridView ID="gridRoles" runat="server" DataKeyNames="intpkIdRol" AutoGenerateColumns="false" AutoGenerateSelectButton="true" AllowPaging="true" PageSize="20" AllowSorting="true" OnPageIndexChanging="gridRoles_PageIndexChanging" OnSelectedIndexChanged="gridRoles_SelectedIndexChanged" OnSorting="gridRoles_Sorting">
<Columns>
<asp:BoundField DataField="strNombre" HeaderText="Rol" SortExpression="strNombre" />
<asp:BoundField DataField="strDescripcion" HeaderText="Descripción" SortExpression="strDescripcion" />
<asp:BoundField DataField="strNombreAplicacion" HeaderText="Aplicación" SortExpression="strNombreAplicacion" />
<asp:BoundField DataField="strEstado" HeaderText="Estado" SortExpression="strEstado" />
</Columns>
</asp:GridView>
</asp:Content>
