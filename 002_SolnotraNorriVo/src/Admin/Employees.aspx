<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Admin_Employee" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<div id="cargarEmpleado">
<h3>Empleado</h3>
<p>Gimnasio (código) <input type="text" data-parametro="cdgimnasio" data-tipo="entero" /> Identificación <input type="text" data-parametro="employeeID" />
<input type="button" value="Cargar" onclick="cargarFormulario('getDataEmployeeAdmin', '#cargarEmpleado', '#datosEmpleado')" /></p>
</div>
<div id="datosEmpleado">
<p>Gimnasio (código) <input type="text" data-parametro="employee.cdgimnasio" data-respuesta="cdgimnasio" data-tipo="entero" /></p>
<p>Identificación <input type="text" data-parametro="employee.employeeID" data-respuesta="employeeID" /></p>
<p>Nombre <input type="text" data-parametro="employee.name" data-respuesta="name" /></p>
<p>Primer apellido <input type="text" data-parametro="employee.firstLastName" data-respuesta="firstLastName" /></p>
<p>Segundo apellido <input type="text" data-parametro="employee.secondLastName" data-respuesta="secondLastName" /></p>
<p>Teléfono <input type="text" data-parametro="employee.telephone" data-respuesta="telephone" /></p>
<p>Celular <input type="text" data-parametro="employee.cellPhone" data-respuesta="cellPhone" /></p>
<p>Dirección <input type="text" data-parametro="employee.address" data-respuesta="address" /></p>
<p>Correo <input type="text" data-parametro="employee.mail" data-respuesta="mail" /></p>
<p>Sucursal (código) <input type="text" data-parametro="employee.branchID" data-respuesta="branchID" data-tipo="entero" /></p>
<input type="button" value="Guardar cambios" onclick="consultarInforme('saveEditEmployeeAdmin', '#datosEmpleado')" />
<input type="button" value="Guardar como nuevo empleado" onclick="consultarInforme('saveEmployeeAdmin', '#datosEmpleado')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
