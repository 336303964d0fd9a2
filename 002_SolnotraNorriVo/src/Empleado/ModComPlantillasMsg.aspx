<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Empleado_ModComPlantillasMsg" %>
<%@ Register Assembly="CKEditor.NET" Namespace="CKEditor.NET" TagPrefix="CKEditor" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:TextBox ID="TxtCodigo" runat="server"></asp:TextBox>
<asp:TextBox ID="TexBoxDescripcion" runat="server"></asp:TextBox>
<asp:DropDownList ID="DropDownList_TipoPlant" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlEstado" runat="server"></asp:DropDownList>
<asp:TextBox ID="TextBoxMsgArchivo" runat="server"></asp:TextBox>
<asp:FileUpload ID="imagenWS" runat="server"></asp:FileUpload>
<button id="btnGuardarImagenWS" runat="server" OnServerClick="btnGuardarImagenWS_ServerClick"></button>
<asp:FileUpload ID="videoWS" runat="server"></asp:FileUpload>
<asp:TextBox ID="TextBoxMsgWS" runat="server"></asp:TextBox>
<asp:FileUpload ID="imagenHtml" runat="server"></asp:FileUpload>
<button id="btnGuardarImagen" runat="server" OnServerClick="btnGuardarImagen_ServerClick"></button>
<CKEditor:CKEditorControl ID="CKEditor1" runat="server"></CKEditor:CKEditorControl>
<asp:LinkButton ID="btnCancelar" Text="Cancelar" runat="server" OnClick="btnCancelar_Click"></asp:LinkButton>
<asp:LinkButton ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:LinkButton>
<asp:GridView ID="GridView_ModComPlantillasMsg" runat="server"></asp:GridView>
<asp:LinqDataSource ID="LinqDataSource_ModComPlantillasMsg" runat="server" OnSelecting="LinqDataSource_ModComPlantillasMsg_Selecting1"></asp:LinqDataSource>
<asp:ImageButton ID="btnEditarPlantilla" runat="server" OnClick="btnEditarPlantilla_Click"></asp:ImageButton>
<button id="btnGuardarVideoWS" runat="server" OnServerClick="btnGuardarVideoWS_ServerClick"></button>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarImagen"><legend>cargarImagen</legend>
<input type="button" value="cargarImagen" onclick="consultarInforme('cargarImagen', '#m_cargarImagen')" />
</fieldset>
<fieldset id="m_cargarVideo"><legend>cargarVideo</legend>
<input type="button" value="cargarVideo" onclick="consultarInforme('cargarVideo', '#m_cargarVideo')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
