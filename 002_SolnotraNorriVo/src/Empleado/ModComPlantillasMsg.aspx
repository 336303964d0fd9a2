<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Empleado_ModComPlantillasMsg" %>
<%@ Register Assembly="CKEditor.NET" Namespace="CKEditor.NET" TagPrefix="CKEditor" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<h3>Plantillas de mensajes</h3>
<p>Código (vacío: una plantilla nueva) <asp:TextBox ID="TxtCodigo" runat="server"></asp:TextBox></p>
<p>Descripción <asp:TextBox ID="TexBoxDescripcion" runat="server"></asp:TextBox></p>
<p>Tipo <asp:DropDownList ID="DropDownList_TipoPlant" runat="server"><asp:ListItem Value="3" Text="Correo electrónico"></asp:ListItem><asp:ListItem Value="4" Text="Mensaje de texto"></asp:ListItem><asp:ListItem Value="5" Text="Whatsapp"></asp:ListItem></asp:DropDownList>
Estado <asp:DropDownList ID="ddlEstado" runat="server"><asp:ListItem Value="1" Text="Activa"></asp:ListItem><asp:ListItem Value="0" Text="Inactiva"></asp:ListItem></asp:DropDownList></p>
<p>Mensaje de texto (hasta 160 caracteres) <asp:TextBox ID="TextBoxMsgArchivo" runat="server" TextMode="MultiLine" Rows="2" Columns="60"></asp:TextBox></p>
<p>Mensaje de Whatsapp <asp:TextBox ID="TextBoxMsgWS" runat="server" TextMode="MultiLine" Rows="3" Columns="60"></asp:TextBox></p>
<p>Imagen para Whatsapp <asp:FileUpload ID="imagenWS" runat="server"></asp:FileUpload> <button id="btnGuardarImagenWS" runat="server" OnServerClick="btnGuardarImagenWS_ServerClick">Subir imagen</button></p>
<p>Video para Whatsapp (MP4) <asp:FileUpload ID="videoWS" runat="server"></asp:FileUpload> <button id="btnGuardarVideoWS" runat="server" OnServerClick="btnGuardarVideoWS_ServerClick">Subir video</button></p>
<p>Correo electrónico:</p>
<CKEditor:CKEditorControl ID="CKEditor1" runat="server"></CKEditor:CKEditorControl>
<p>Imagen para el correo <asp:FileUpload ID="imagenHtml" runat="server"></asp:FileUpload> <button id="btnGuardarImagen" runat="server" OnServerClick="btnGuardarImagen_ServerClick">Subir imagen</button></p>
<asp:LinkButton ID="btnCancelar" Text="Cancelar" runat="server" OnClick="btnCancelar_Click"></asp:LinkButton>
<asp:LinkButton ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:LinkButton>
<asp:GridView ID="GridView_ModComPlantillasMsg" runat="server" OnDataBinding="GridView_ModComPlantillasMsg_DataBinding" AutoGenerateColumns="false"><Columns>
<asp:BoundField DataField="ModCom_plant_codigo" HeaderText="Código" /><asp:BoundField DataField="ModCom_plant_descripcion" HeaderText="Descripción" /><asp:BoundField DataField="ModCom_plant_tipo" HeaderText="Tipo" /><asp:BoundField DataField="estado" HeaderText="Activa" />
<asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnEditarPlantilla" runat="server" AlternateText="Editar" CommandArgument='<%# Eval("ModCom_plant_codigo") %>' OnClick="btnEditarPlantilla_Click"></asp:ImageButton></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
<asp:LinqDataSource ID="LinqDataSource_ModComPlantillasMsg" runat="server" OnSelecting="LinqDataSource_ModComPlantillasMsg_Selecting1"></asp:LinqDataSource>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarImagen"><legend>Imágenes subidas</legend>
<input type="button" value="Consultar imágenes" onclick="consultarInforme('cargarImagen', '#m_cargarImagen')" />
</fieldset>
<fieldset id="m_cargarVideo"><legend>Videos subidos</legend>
<input type="button" value="Consultar videos" onclick="consultarInforme('cargarVideo', '#m_cargarVideo')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
