<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_DetalleRoles" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:Label ID="lblIdDetalleRol" runat="server"></asp:Label>
<asp:Label ID="lblRegistroAntes" runat="server" Visible="false"></asp:Label>
<p>
<label for="txtEmpresa">Empresa</label> <input type="text" id="txtEmpresa" name="txtEmpresa" readonly="readonly" />
<label for="txtAplicacion">Aplicación</label> <input type="text" id="txtAplicacion" name="txtAplicacion" readonly="readonly" />
<label for="txtRol">Rol</label> <input type="text" id="txtRol" name="txtRol" readonly="readonly" />
<label for="txtDescripcion">Descripción</label> <input type="text" id="txtDescripcion" name="txtDescripcion" readonly="readonly" />
<label for="txtFormulario">Formulario</label> <input type="text" id="txtFormulario" name="txtFormulario" readonly="readonly" />
</p>
<p>
<asp:CheckBox ID="ckIngresa" runat="server" ClientIDMode="Static" Text="Ingresar"></asp:CheckBox>
<asp:CheckBox ID="ckGuarda" runat="server" ClientIDMode="Static" Text="Guardar"></asp:CheckBox>
<asp:CheckBox ID="ckModifica" runat="server" ClientIDMode="Static" Text="Modificar"></asp:CheckBox>
<asp:CheckBox ID="ckElimina" runat="server" ClientIDMode="Static" Text="Eliminar"></asp:CheckBox>
<asp:CheckBox ID="ckExporta" runat="server" ClientIDMode="Static" Text="Exportar"></asp:CheckBox>
<asp:CheckBox ID="ckImprime" runat="server" ClientIDMode="Static" Text="Imprimir"></asp:CheckBox>
</p>
<asp:ImageButton ID="imgNuevo" runat="server" OnClick="imgNuevo_Click" AlternateText="Nuevo"></asp:ImageButton>
<asp:ImageButton ID="imgActualizar" runat="server" OnClick="imgActualizar_Click" AlternateText="Actualizar"></asp:ImageButton>
<asp:LinkButton ID="linkMostrarTodosRegistros0" runat="server" OnClick="linkMostrarTodosRegistros0_Click" Text="Mostrar todos los registros"></asp:LinkButton>
<asp:GridView ID="gridDetalleRoles" runat="server" DataKeyNames="intpkIdDetalleRol" AutoGenerateColumns="false" AutoGenerateSelectButton="true" AllowPaging="true" PageSize="20" AllowSorting="true" OnSelectedIndexChanged="gridDetalleRoles_SelectedIndexChanged" OnPageIndexChanging="gridDetalleRoles_PageIndexChanging" OnSorting="gridDetalleRoles_Sorting">
<Columns>
<asp:BoundField DataField="strNombreRol" HeaderText="Rol" SortExpression="strNombreRol" />
<asp:BoundField DataField="strNombreFormulario" HeaderText="Formulario" SortExpression="strNombreFormulario" />
<asp:CheckBoxField DataField="bitIngresar" HeaderText="Ingresar" />
<asp:CheckBoxField DataField="bitGuardar" HeaderText="Guardar" />
<asp:CheckBoxField DataField="bitModificar" HeaderText="Modificar" />
<asp:CheckBoxField DataField="bitEliminar" HeaderText="Eliminar" />
<asp:CheckBoxField DataField="bitExportar" HeaderText="Exportar" />
<asp:CheckBoxField DataField="bitImprimir" HeaderText="Imprimir" />
</Columns>
</asp:GridView>
</asp:Content>
