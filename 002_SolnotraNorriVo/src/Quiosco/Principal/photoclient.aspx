<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Quiosco_GymSoftmodulo.master" Inherits="Solnotra.NorriVo.Quiosco.Principal.photoclient" %>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="cliente">
<p>Gimnasio <input type="text" data-parametro="cdgimnasio" data-tipo="entero" /></p>
<p>Identificación <input type="text" data-parametro="identificacion" /></p>
<p>Foto (imagen PNG) <input type="file" accept="image/png" data-parametro="image" /></p>
<input type="button" value="Guardar foto" onclick="consultarInforme('Guardar', '#cliente')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
