<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.WebControls.Empleado_WebControls_FileUploader" %>
<asp:FileUpload ID="FileUpload_Archivo" runat="server"></asp:FileUpload>
<asp:Panel ID="Panel_Preview" runat="server"></asp:Panel>
<asp:HyperLink ID="HyperLink_Preview" runat="server"></asp:HyperLink>
<asp:HiddenField ID="HiddenField_Image" runat="server"></asp:HiddenField>
<asp:DetailsView ID="dv" runat="server" OnItemUpdated="dv_ItemUpdated" OnItemInserted="dv_ItemInserted"></asp:DetailsView>
