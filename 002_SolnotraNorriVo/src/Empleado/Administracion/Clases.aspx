<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Clases" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged"></asp:CheckBox>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<p>Clase que se edita <asp:TextBox ID="txtActualizar" runat="server" ReadOnly="true"></asp:TextBox></p>
<p>Nombre <asp:TextBox ID="txt_Nombre" runat="server"></asp:TextBox></p>
<p>Puntos mínimos <asp:TextBox ID="txt_PuntosMin" runat="server"></asp:TextBox></p>
<p>Cupo máximo <asp:TextBox ID="txt_CupoMax" runat="server"></asp:TextBox></p>
<p>Penalidad (%) <asp:TextBox ID="txt_Penalidad" runat="server"></asp:TextBox></p>
<p>Tiempo para cancelar <asp:TextBox ID="txt_TiempoCancelar" runat="server"></asp:TextBox></p>
<p>Anticipación de la reserva (minutos) <asp:TextBox ID="txt_Anticipacion" runat="server"></asp:TextBox></p>
<p>Fin de la reserva antes de la clase <asp:TextBox ID="txt_AnticipacionFinaliza" runat="server"></asp:TextBox></p>
<p>Tipo <asp:DropDownList ID="ddl_TipoClase" runat="server"><asp:ListItem Value="1" Text="1"></asp:ListItem></asp:DropDownList></p>
<p>Zona <asp:DropDownList ID="ddlZonas" runat="server"></asp:DropDownList></p>
<p>Filas de posiciones <asp:TextBox ID="txtUbicacionesFilas" runat="server"></asp:TextBox></p>
<p>Columnas de posiciones <asp:TextBox ID="txtCoumnas" runat="server"></asp:TextBox></p>
<p>Intensidad alta <asp:TextBox ID="txt_IntensidadAlta" runat="server"></asp:TextBox></p>
<p>Intensidad media <asp:TextBox ID="txt_IntensidadMedia" runat="server"></asp:TextBox></p>
<p>Intensidad baja <asp:TextBox ID="txt_IntensidadBaja" runat="server"></asp:TextBox></p>
<p>Estado <asp:DropDownList ID="ddl_EstadoClase" runat="server"><asp:ListItem Value="1" Text="Activo"></asp:ListItem><asp:ListItem Value="0" Text="Inactiva"></asp:ListItem></asp:DropDownList></p>
<asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click"></asp:Button>
<p>Sucursal <asp:DropDownList ID="txtSucursales" runat="server" AutoPostBack="true"></asp:DropDownList></p>
<asp:ObjectDataSource ID="odsClases" runat="server" TypeName="Solnotra.NorriVo.Empleado.Administracion.Empleado_Clases" SelectMethod="cargarInforme">
<SelectParameters><asp:ControlParameter Name="intsucursal" ControlID="txtSucursales" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" /></SelectParameters>
</asp:ObjectDataSource>
<asp:GridView ID="GridView_Clases" runat="server" DataSourceID="odsClases" AutoGenerateColumns="false" EnableViewState="false" OnRowDataBound="GridView_Clases_RowDataBound">
<Columns>
<asp:BoundField DataField="cdclase" HeaderText="Código" />
<asp:BoundField DataField="nombre" HeaderText="Clase" />
<asp:BoundField DataField="cupo_maximo" HeaderText="Cupo" />
<asp:BoundField DataField="reservas" HeaderText="Reservas" />
<asp:BoundField DataField="estado" HeaderText="Estado" />
<asp:TemplateField><ItemTemplate>
<asp:LinkButton ID="btnEditarClase" runat="server" Text="Editar clase" CommandArgument='<%# Eval("cdclase") %>' OnClick="btnEditarClase_Click"></asp:LinkButton>
<asp:LinkButton ID="btnAnularClase" runat="server" Text="Anular clase" CommandArgument='<%# Eval("cdclase") %>' OnClick="btnAnularClase_Click"></asp:LinkButton>
<asp:LinkButton ID="btnEditarHorario" runat="server" Text="Editar horario" CommandArgument='<%# Eval("cdclase") %>' OnClick="btnEditarHorario_Click"></asp:LinkButton>
<asp:LinkButton ID="btnEditarPlanes" runat="server" Text="Editar planes" CommandArgument='<%# Eval("cdclase") %>' OnClick="btnEditarPlanes_Click"></asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</asp:Content>
