<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Quiosco_GymSoftmodulo.master" Inherits="Solnotra.NorriVo.Quiosco.Principal.photoclient" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
</asp:Content>
