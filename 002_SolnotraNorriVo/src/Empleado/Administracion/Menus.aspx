<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Menus" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_getDataMenus"><legend>getDataMenus</legend>
<label for="getDataMenus_active">active</label> <input type="checkbox" id="getDataMenus_active" data-parametro="active" />
<input type="button" value="getDataMenus" onclick="consultarInforme('getDataMenus', '#m_getDataMenus')" />
</fieldset>
<fieldset id="m_savemenu"><legend>savemenu</legend>
<label for="savemenu_menuId">menuId</label> <input type="text" id="savemenu_menuId" data-parametro="menuId" />
<label for="savemenu_name">name</label> <input type="text" id="savemenu_name" data-parametro="name" />
<label for="savemenu_description">description</label> <input type="text" id="savemenu_description" data-parametro="description" />
<label for="savemenu_state">state</label> <input type="checkbox" id="savemenu_state" data-parametro="state" />
<label for="savemenu_blnActualiza">blnActualiza</label> <input type="checkbox" id="savemenu_blnActualiza" data-parametro="blnActualiza" />
<input type="button" value="savemenu" onclick="consultarInforme('savemenu', '#m_savemenu')" />
</fieldset>
<fieldset id="m_getMenuById"><legend>getMenuById</legend>
<label for="getMenuById_id">id</label> <input type="number" id="getMenuById_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="getMenuById" onclick="consultarInforme('getMenuById', '#m_getMenuById')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
