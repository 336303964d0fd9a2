<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/MasterWithoutSession.master" Inherits="Solnotra.NorriVo.Cliente.Principal.Cliente_Principal_IniciaSessionp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgLogoEmpresa" runat="server"></asp:Image>
<asp:Image ID="imgCliente" runat="server"></asp:Image>
<div id="divIngreso">
  <p>Usuario <input type="text" id="txtUsuario" /></p>
  <p>Contraseña <input type="password" id="txtClave" /></p>
  <p>Correo <input type="text" id="txtCorreo" /></p>
  <input type="button" id="btnIngresar" value="Ingresar" onclick="ingresar()" />
  <input type="button" id="btnRecuperar" value="¿Olvidó su contraseña?" onclick="recuperar()" />
</div>
<div id="divMensaje"></div>
<script type="text/javascript">
  // The page's [WebMethod]s, called as ASP.NET page methods (JSON POST to IniciaSession.aspx/Method).
  function gimnasio() { var m = /[?&]id=(\d+)/i.exec(location.search); return m ? parseInt(m[1], 10) : 0; }
  function metodo(nombre, datos, alTerminar) {
    var x = new XMLHttpRequest();
    x.open('POST', location.pathname + '/' + nombre, true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
      var r = JSON.parse(x.responseText);
      if (x.status != 200) abrirError('Error', r.Message); else alTerminar(r.d);
    };
    x.send(JSON.stringify(datos));
  }
  function valor(id) { return document.getElementById(id).value; }
  function ingresar() {
    metodo('ValidarUsuarioIngreso', { usuario: valor('txtUsuario'), clave: valor('txtClave'), cdgimnasio: gimnasio() },
      function (url) { location.href = url; });
  }
  function recuperar() {
    metodo('RecuperarContrasena', { usuario: valor('txtUsuario'), email: valor('txtCorreo'), cdgimnasio: gimnasio() },
      function (mensaje) { document.getElementById('divMensaje').innerText = mensaje; });
  }
</script>
</asp:Content>
