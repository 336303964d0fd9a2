using System.Xml.Serialization;
using System.Web.Services.Protocols;

#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public delegate void consultarDatosBasicosPersonaCompletedEventHandler(object sender, consultarDatosBasicosPersonaCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public delegate void consultarPersonaCompletedEventHandler(object sender, consultarPersonaCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public delegate void consultarEstudiosPersonaCompletedEventHandler(object sender, consultarEstudiosPersonaCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public delegate void consultarTemasInteresPersonaCompletedEventHandler(object sender, consultarTemasInteresPersonaCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public delegate void consultarAreasInteresPersonaCompletedEventHandler(object sender, consultarAreasInteresPersonaCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public delegate void consultarTiposClientePersonaCompletedEventHandler(object sender, consultarTiposClientePersonaCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public delegate void guardarPersonaCompletedEventHandler(object sender, guardarPersonaCompletedEventArgs e);

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public delegate void buscarPersonaCompletedEventHandler(object sender, buscarPersonaCompletedEventArgs e);

#pragma warning restore 1591
