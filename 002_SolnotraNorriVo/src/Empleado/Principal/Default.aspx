<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Principal.Empleado_Principal_Defaultp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgCliente" runat="server"></asp:Image>
<asp:Image ID="imgLogoEmpresa" runat="server"></asp:Image>
<div id="divIngreso">
  <p>Usuario <input type="text" id="txtUsuario" /></p>
  <p>Contraseña <input type="password" id="txtClave" /></p>
  <input type="button" id="btnIngresar" value="Ingresar" onclick="ingresar()" />
</div>
<div id="divSucursal" style="display:none">
  <p>Sucursal <select id="cbSucursales"></select></p>
  <input type="button" id="btnIngresarSucursal" value="Ingresar a la sucursal" onclick="ingresarSucursal()" />
</div>
<div id="divMensaje"></div>
<script type="text/javascript">
  // The page's [WebMethod]s, called as ASP.NET page methods (JSON POST to Default.aspx/Method).
  function gimnasio() { var m = /[?&]id=(\d+)/i.exec(location.search); return m ? parseInt(m[1], 10) : 0; }
  function mensaje(texto) { document.getElementById('divMensaje').innerText = texto; }
  function metodo(nombre, datos, alTerminar) {
    var x = new XMLHttpRequest();
    x.open('POST', location.pathname + '/' + nombre, true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
      var r = JSON.parse(x.responseText);
      if (x.status != 200) mensaje(r.Message); else alTerminar(r.d);
    };
    x.send(JSON.stringify(datos));
  }
  function valor(id) { return document.getElementById(id).value; }
  function ingresar() {
    metodo('ValidarUsuarioIngreso', { usuario: valor('txtUsuario'), clave: valor('txtClave'), cdgimnasio: gimnasio() }, function () {
      metodo('GetDropDownInformation', { ddlName: 'BranchOffices', cdgimnasio: gimnasio() }, function (lista) {
        var cb = document.getElementById('cbSucursales');
        cb.innerHTML = '';
        lista.forEach(function (s) { var o = document.createElement('option'); o.value = s.Value; o.text = s.Description; cb.add(o); });
        document.getElementById('divSucursal').style.display = '';
      });
    });
  }
  function ingresarSucursal() {
    metodo('IngresoaSucursal', { usuario: valor('txtUsuario'), clave: valor('txtClave'), sucursal: parseInt(valor('cbSucursales'), 10), cdgimnasio: gimnasio() },
      function () { location.href = 'GraficasEmpleado.aspx?id=' + gimnasio(); });
  }
</script>
</asp:Content>
