<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empresa.master" Inherits="Solnotra.NorriVo.Empresa.ListaBeneficiarios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="div_link" runat="server"></div>
<asp:Label ID="lbl_Link" runat="server"></asp:Label>
<p>Identificación del beneficiario <asp:TextBox ID="txt_IdentificacionBen" runat="server"></asp:TextBox></p>
<p>Identificación del empleado <asp:TextBox ID="txt_IdentificacionEmp" runat="server"></asp:TextBox></p>
<asp:Button ID="btn_Guardar" Text="Guardar" runat="server" OnClick="btn_Guardar_Click"></asp:Button>
<p>Sede <asp:DropDownList ID="ddl_SucursalIns" runat="server" OnSelectedIndexChanged="ddl_SucursalIns_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></p>
<p>Plan <asp:DropDownList ID="ddl_Planes" runat="server" OnSelectedIndexChanged="ddl_Planes_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></p>
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged" AutoPostBack="true"></asp:CheckBox>
<asp:CheckBox ID="chk_Resgitro" runat="server" Text="Registro de beneficiarios" AutoPostBack="true" OnCheckedChanged="chk_Registro_CheckedChanged"></asp:CheckBox>
<div id="div_filtros" runat="server"></div>
<asp:GridView ID="grvFiltros" runat="server" AutoGenerateColumns="false" DataKeyNames="DataField,Titulo,Tipo" OnRowDataBound="grvFiltros_RowDataBound"><Columns>
  <asp:BoundField DataField="Titulo" HeaderText="Campo" />
  <asp:TemplateField HeaderText="Filtro"><ItemTemplate><asp:DropDownList ID="ddl_Filtro" runat="server"></asp:DropDownList><asp:TextBox ID="txt_Filtro" runat="server"></asp:TextBox></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
<asp:Button ID="btn_Filtrar" Text="Filtrar" runat="server" OnClick="btn_Filtrar_Click"></asp:Button>
<asp:Button ID="btn_SeleccionTodos" Text="Seleccionar todos" runat="server" OnClick="btn_SeleccionTodos_Click"></asp:Button>
<asp:Button ID="Button1" Text="Aceptar" runat="server"></asp:Button>
<asp:Button ID="btn_EliminarSeleccionados" Text="Eliminar seleccionados" runat="server" OnClick="btn_EliminarSeleccionados_Click"></asp:Button>
<asp:Button ID="btn_Descargar" Text="Descargar" runat="server" OnClick="btn_Descargar_Click"></asp:Button>
<asp:Label ID="lbl_MensajeGrid" runat="server"></asp:Label>
<asp:GridView ID="grv_Beneficiarios" runat="server" AutoGenerateColumns="false" OnRowDataBound="grv_Beneficiarios_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="Seleccionado"><ItemTemplate><asp:CheckBox ID="chk_Seleccione" runat="server" AutoPostBack="true" OnCheckedChanged="chk_Seleccione_CheckedChanged"></asp:CheckBox></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Nombres" HeaderText="Nombres" />
<asp:BoundField DataField="Apellidos" HeaderText="Apellidos" />
<asp:BoundField DataField="IdentificacionBen" HeaderText="Identificación beneficiario" />
<asp:BoundField DataField="IdentificacionEmp" HeaderText="Identificación empleado" />
<asp:BoundField DataField="Correo" HeaderText="Correo" />
<asp:BoundField DataField="Sede" HeaderText="Sede" />
<asp:BoundField DataField="Plan" HeaderText="Plan" />
<asp:BoundField DataField="PlanVigente" HeaderText="Plan vigente" />
<asp:BoundField DataField="Valor" HeaderText="Valor" />
<asp:BoundField DataField="FechaVencimiento" HeaderText="Vencimiento" />
<asp:BoundField DataField="AltoRiesgo" HeaderText="Alto riesgo" />
<asp:TemplateField><ItemTemplate><asp:ImageButton ID="btn_Editar" runat="server" AlternateText="Editar" CommandArgument='<%# Eval("IdentificacionBen") %>' OnClick="btn_Editar_Click"></asp:ImageButton>
<asp:ImageButton ID="btn_Eliminar" runat="server" AlternateText="Eliminar" CommandArgument='<%# Eval("IdentificacionBen") %>' OnClick="btn_Eliminar_Click"></asp:ImageButton></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<div id="div_Total" runat="server"></div>
<asp:Label ID="lbl_Total" runat="server"></asp:Label>
<div id="div_calendario" runat="server"></div>
<p>Fecha <asp:TextBox ID="txt_Fecha" runat="server"></asp:TextBox></p>
<asp:Button ID="btn_Cancelar" Text="Cancelar" runat="server" OnClick="btn_Cancelar_Click"></asp:Button>
<asp:Button ID="btn_Pagar" Text="Pagar" runat="server" OnClick="btn_Pagar_Click"></asp:Button>
</asp:Content>
