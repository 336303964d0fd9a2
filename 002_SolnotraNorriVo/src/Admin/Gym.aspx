<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_Gym" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
<script src="/javascript/jquery/jquery.min.js"></script><script src="/Scripts/mensajes.js"></script><script src="/Scripts/informes.js"></script>
</head>
<body>
<form runat="server">
<div id="crearEmpresa">
<p>Código del gimnasio <input type="text" data-parametro="gym.cdgimnasio" data-tipo="entero" /></p>
<p>Empresa en la plataforma central <input type="text" data-parametro="gym.id" data-tipo="entero" /></p>
<input type="button" value="Crear empresa" onclick="consultarInforme('createGym', '#crearEmpresa')" />
</div>
<div id="resultadoInforme"></div>
</form>
</body>
</html>
