<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Amigos.Cliente_Materialize" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="div_CancelarPlan" runat="server"></div>
<p>Comentarios <asp:TextBox ID="txt_Comentarios" runat="server"></asp:TextBox></p>
<asp:Button ID="btn_DeclinarCancelacion" Text="Declinar cancelación" runat="server" OnClick="btn_DeclinarCancelacion_Click"></asp:Button>
<asp:Button ID="btn_AceptarCancelacion" Text="Aceptar cancelación" runat="server" OnClick="btn_AceptarCancelacion_Click"></asp:Button>
<div id="div_ConfirmarCancelacion" runat="server"></div>
<p>Motivo de la cancelación <asp:DropDownList ID="ddl_MotivosCancel" runat="server"></asp:DropDownList></p>
<asp:Button ID="btn_CancelarConfirmacion" Text="Cancelar" runat="server" OnClick="btn_CancelarConfirmacion_Click"></asp:Button>
<asp:Button ID="btn_AceptarConfirmacion" Text="Aceptar" runat="server" OnClick="btn_AceptarConfirmacion_Click"></asp:Button>
<div id="div_ActivarRecurrencia" runat="server"></div>
<p>Plan <asp:DropDownList ID="ddl_Planes" runat="server"></asp:DropDownList></p>
<p>Tarjeta <asp:DropDownList ID="ddl_Tokens" runat="server"></asp:DropDownList></p>
<asp:Button ID="btn_ActivarRecurrencia" Text="Activar recurrencia" runat="server" OnClick="btn_ActivarRecurrencia_Click"></asp:Button>
<div id="div_Cuerpo" runat="server"></div>
<asp:Label ID="lbl_MisComprasRecurrentes" runat="server"></asp:Label>
<asp:GridView ID="grv_PagosRecurrentes" runat="server" DataKeyNames="FK_strTokenUtilizado,cr_intIdPlan,cr_intIdSucursal" OnRowDataBound="grv_PagosRecurrentes_RowDataBound" OnRowDeleting="grv_PagosRecurrentes_RowDeleting"><Columns><asp:TemplateField HeaderText="Tarjeta"><ItemTemplate><asp:DropDownList ID="ddl_Tokens" runat="server"></asp:DropDownList></ItemTemplate></asp:TemplateField><asp:CommandField ShowDeleteButton="true" DeleteText="Cancelar" /></Columns></asp:GridView>
<asp:Label ID="Label2" runat="server"></asp:Label>
<asp:LinkButton ID="btnAquiDebito" Text="Aquí" runat="server" OnClick="btnAquiDebito_Click"></asp:LinkButton>
<asp:GridView ID="grv_PagosRecurrentesDebito" runat="server" DataKeyNames="crd_intPlan,crd_intSucursal" OnRowDeleting="grv_PagosRecurrentesdebito_RowDeleting"><Columns><asp:CommandField ShowDeleteButton="true" DeleteText="Cancelar" /></Columns></asp:GridView>
<asp:Label ID="lbl_MisMediosDePago" runat="server"></asp:Label>
<asp:LinkButton ID="lblaqui" Text="aquí" runat="server" OnClick="btnAqui_Click"></asp:LinkButton>
<asp:GridView ID="grv_MediosDePago" runat="server" DataKeyNames="tk_TokenId" OnRowDeleting="grv_MediosDePago_RowDeleting"><Columns><asp:CommandField ShowDeleteButton="true" DeleteText="Eliminar" /></Columns></asp:GridView>
<asp:LinkButton ID="btn_Volver" Text="Volver" runat="server" OnClick="btnCancelar_Click"></asp:LinkButton>
<asp:LinkButton ID="btn_Guardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:LinkButton>
</asp:Content>
