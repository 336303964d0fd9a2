<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Admin_Branch" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<div id="cargarSucursal">
<h3>Sucursal</h3>
<p>Gimnasio (código) <input type="text" data-parametro="gymID" data-tipo="entero" /> Sucursal (código) <input type="text" data-parametro="branchID" data-tipo="entero" />
<input type="button" value="Cargar" onclick="cargarFormulario('getDataMasterBranchAdmin', '#cargarSucursal', '#datosSucursal')" /></p>
</div>
<div id="datosSucursal">
<p>Gimnasio (código) <input type="text" data-parametro="branch.cdgimnasio" data-respuesta="cdgimnasio" data-tipo="entero" /></p>
<p>Sucursal (código) <input type="text" data-parametro="branch.id" data-respuesta="id" data-tipo="entero" /></p>
<p>Nombre <input type="text" data-parametro="branch.name" data-respuesta="name" /></p>
<p>Dirección <input type="text" data-parametro="branch.address" data-respuesta="address" /></p>
<p>Teléfono <input type="text" data-parametro="branch.telephone" data-respuesta="telephone" /></p>
<p>Capacidad <input type="text" data-parametro="branch.capacity" data-respuesta="capacity" data-tipo="entero" data-nulo="" /></p>
<p>Resolución DIAN (código) <input type="text" data-parametro="branch.codeDIAN" data-respuesta="codeDIAN" data-tipo="entero" data-nulo="" /></p>
<p>Sucursal en MSW <input type="text" data-parametro="branch.branchMSW" data-respuesta="branchMSW" data-tipo="entero" data-nulo="" /></p>
<p>Estado <select data-parametro="branch.state" data-respuesta="state"><option value="1">Activa</option><option value="0">Inactiva</option></select></p>
<input type="button" value="Guardar cambios" onclick="consultarInforme('saveEditBranchAdmin', '#datosSucursal')" />
<input type="button" value="Guardar como nueva sucursal" onclick="consultarInforme('saveBranchAdmin', '#datosSucursal')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
