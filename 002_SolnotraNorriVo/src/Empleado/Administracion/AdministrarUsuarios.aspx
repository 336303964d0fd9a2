<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_AdministrarUsuarios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:Label ID="lblIdUsuario" runat="server"></asp:Label>
<asp:Label ID="lblRegistroAntes" runat="server" Visible="false"></asp:Label>
<p>
<asp:DropDownList ID="ddlEmpresa" runat="server" DataTextField="strNombre" DataValueField="intpkIdEmpresa"></asp:DropDownList>
<asp:DropDownList ID="ddlAplicacion" runat="server" AutoPostBack="true" DataTextField="strNombre" DataValueField="intfkIdAplicacion" OnSelectedIndexChanged="ddlAplicacion_SelectedIndexChanged"></asp:DropDownList>
<asp:DropDownList ID="ddlRol" runat="server" DataTextField="strNombre" DataValueField="intpkIdRol"></asp:DropDownList>
<label for="txtNombreUsuario">Usuario</label> <input type="text" id="txtNombreUsuario" name="txtNombreUsuario" />
<label for="txtCedula">Cédula</label> <input type="text" id="txtCedula" name="txtCedula" />
<label for="txtNombres">Nombres</label> <input type="text" id="txtNombres" name="txtNombres" />
<label for="txtApellidos">Apellidos</label> <input type="text" id="txtApellidos" name="txtApellidos" />
<asp:DropDownList ID="ddlGenero" runat="server"><asp:ListItem Value="True" Text="Masculino"></asp:ListItem><asp:ListItem Value="False" Text="Femenino"></asp:ListItem></asp:DropDownList>
<label for="txtClave">Clave</label> <input type="password" id="txtClave" name="txtClave" />
<label for="txtConfirmarClave">Confirmar clave</label> <input type="password" id="txtConfirmarClave" name="txtConfirmarClave" />
<label for="txtCorreo">Correo</label> <input type="text" id="txtCorreo" name="txtCorreo" />
<asp:DropDownList ID="ddlEstado" runat="server" DataTextField="strEstado" DataValueField="intpkIdEstado"></asp:DropDownList>
</p>
<asp:LinkButton ID="imgNuevo" runat="server" OnClick="imgNuevo_Click2" Text="Nuevo"></asp:LinkButton>
<asp:LinkButton ID="imgGuardar" runat="server" OnClick="imgGuardar_Click1" Text="Guardar"></asp:LinkButton>
<asp:LinkButton ID="imgActualizar" runat="server" OnClick="imgActualizar_Click1" Text="Actualizar"></asp:LinkButton>
<asp:LinkButton ID="linkMostrarTodosRegistros0" runat="server" OnClick="linkMostrarTodosRegistros0_Click" Text="Mostrar todos los registros"></asp:LinkButton>
<asp:GridView ID="gridUsuarios" runat="server" DataKeyNames="intpkIdUsuario" AutoGenerateColumns="false" AutoGenerateSelectButton="true" AllowPaging="true" PageSize="20" AllowSorting="true" OnPageIndexChanging="gridUsuarios_PageIndexChanging" OnSelectedIndexChanged="gridUsuarios_SelectedIndexChanged" OnSorting="gridUsuarios_Sorting">
<Columns>
<asp:BoundField DataField="strNombreUsuario" HeaderText="Usuario" SortExpression="strNombreUsuario" />
<asp:BoundField DataField="strCedula" HeaderText="Cédula" SortExpression="strCedula" />
<asp:BoundField DataField="strNombres" HeaderText="Nombres" SortExpression="strNombres" />
<asp:BoundField DataField="strApellidos" HeaderText="Apellidos" SortExpression="strApellidos" />
<asp:BoundField DataField="strNombreRol" HeaderText="Rol" SortExpression="strNombreRol" />
<asp:BoundField DataField="strCorreo" HeaderText="Correo" SortExpression="strCorreo" />
</Columns>
</asp:GridView>
<asp:Button ID="btnIniciar" runat="server" OnClick="btnIniciar_Click" Text="Iniciar"></asp:Button>
</asp:Content>
