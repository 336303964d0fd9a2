using System;
using System.ComponentModel;
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

#pragma warning disable 1591

/// <summary>
/// Client of the person registry's SOAP service (ClienteSoapService v1.1): looks a person up by
/// identification document (consultarDatosBasicosPersona) and saves a person (guardarPersona).
/// Every call carries the ServiceRequestHeader (audit: application user login and password,
/// messageID) and the service answers with a ServiceResponseHeader (status code and description).
/// The address comes from the appSettings key "UrlWSPersona".
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name = "IClienteSoapServicev1p1", Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class IClienteSoapServicev1p1 : System.Web.Services.Protocols.SoapHttpClientProtocol
{
    public const string ServiceNamespace = "urn:ClienteSoapService:v1p1";

    public ServiceRequestHeader ServiceRequestHeaderValue;

    public ServiceResponseHeader ServiceResponseHeaderValue;

    public IClienteSoapServicev1p1()
    {
        this.Url = ConfigurationManager.AppSettings["UrlWSPersona"];
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceRequestHeaderValue")]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceResponseHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ServiceNamespace + "/consultarDatosBasicosPersona", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    [return: System.Xml.Serialization.XmlElementAttribute("consultarDatosBasicosPersonaResponse", Namespace = ServiceNamespace)]
    public consultarDatosBasicosPersonaResponse consultarDatosBasicosPersona([System.Xml.Serialization.XmlElementAttribute("consultarDatosBasicosPersonaRequest", Namespace = ServiceNamespace)] consultarDatosBasicosPersonaRequest consultarDatosBasicosPersonaRequest)
    {
        object[] results = this.Invoke("consultarDatosBasicosPersona", new object[] { consultarDatosBasicosPersonaRequest });
        return ((consultarDatosBasicosPersonaResponse)(results[0]));
    }

    [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceRequestHeaderValue")]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceResponseHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute(ServiceNamespace + "/guardarPersona", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
    [return: System.Xml.Serialization.XmlElementAttribute("guardarPersonaResponse", Namespace = ServiceNamespace)]
    public guardarPersonaResponse guardarPersona([System.Xml.Serialization.XmlElementAttribute("guardarPersonaRequest", Namespace = ServiceNamespace)] guardarPersonaRequest guardarPersonaRequest)
    {
        object[] results = this.Invoke("guardarPersona", new object[] { guardarPersonaRequest });
        return ((guardarPersonaResponse)(results[0]));
    }
}

/// <summary>Request header: the message id (the operation's request name) and the audit data.</summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
[System.Xml.Serialization.XmlRootAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace, IsNullable = false)]
public partial class ServiceRequestHeader : System.Web.Services.Protocols.SoapHeader
{
    public string messageID;
    public Auditoria auditoria;
}

/// <summary>Response header: the status of the call.</summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
[System.Xml.Serialization.XmlRootAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace, IsNullable = false)]
public partial class ServiceResponseHeader : System.Web.Services.Protocols.SoapHeader
{
    public StatusInfo statusInfo;
}

/// <summary>Status of a call: codeMajor.codigo is "SUCCESS" when it went through; descripcion.text explains a failure.</summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class StatusInfo
{
    public CodeMajor codeMajor;
    public DescripcionStatus descripcion;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class CodeMajor
{
    public string codigo;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class DescripcionStatus
{
    public string text;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class Auditoria
{
    public Aplicacion aplicacion;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class Aplicacion
{
    public UsuarioID usuarioAPP;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class UsuarioID
{
    public string login;
    public string password;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class consultarDatosBasicosPersonaRequest
{
    public DocumentoIdentidad dni;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class consultarDatosBasicosPersonaResponse
{
    public PersonaNatural personaNatural;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class guardarPersonaRequest
{
    public PersonaNatural personaNatural;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class guardarPersonaResponse
{
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class DocumentoIdentidad
{
    public string numero;
    public TipoDocumento tipoDocumento;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class TipoDocumento
{
    public string codigo;
}

/// <summary>A natural person: demography (birth date, sex), contact data and name parts (NOMBRES, APELLIDOS).</summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class PersonaNatural
{
    public Demografia demografia;
    public Persona persona;
    [System.Xml.Serialization.XmlElementAttribute("nombre")]
    public ParteNombre[] nombre;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class Demografia
{
    [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
    public DateTime fechaNacimiento;
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool fechaNacimientoSpecified;
    public GeneroPersona sexo;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class GeneroPersona
{
    public string codigo;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class Persona
{
    public DocumentoIdentidad dni;
    [System.Xml.Serialization.XmlElementAttribute("ubicacion")]
    public Direccion[] ubicacion;
    [System.Xml.Serialization.XmlElementAttribute("emailContacto")]
    public Email[] emailContacto;
    [System.Xml.Serialization.XmlElementAttribute("telefono")]
    public Telefono[] telefono;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class Direccion
{
    public string direccion;
    [System.Xml.Serialization.XmlElementAttribute("tipoDireccion")]
    public TipoDireccion[] tipoDireccion;
    public Ciudad localidad;
    public Departamento region;
    public Pais pais;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class TipoDireccion
{
    public string codigo;
    public string descripcion;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class Ciudad
{
    public string codigo;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class Departamento
{
    public string codigo;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class Pais
{
    public string codigo;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class Email
{
    public string address;
    public bool principal;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class Telefono
{
    public string numero;
    public bool principal;
    public TipoTelefono tipoTelefono;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class TipoTelefono
{
    public string codigo;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace = IClienteSoapServicev1p1.ServiceNamespace)]
public partial class ParteNombre
{
    public string parteNombreTipo;
    public string parteNombreValor;
}

// Arguments of the asynchronous completion events of the service's operations (the delegates in clsWSPersona.cs).

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public partial class consultarDatosBasicosPersonaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
{
    private object[] results;

    internal consultarDatosBasicosPersonaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public consultarDatosBasicosPersonaResponse Result
    {
        get
        {
            this.RaiseExceptionIfNecessary();
            return ((consultarDatosBasicosPersonaResponse)(this.results[0]));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public partial class guardarPersonaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
{
    private object[] results;

    internal guardarPersonaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public guardarPersonaResponse Result
    {
        get
        {
            this.RaiseExceptionIfNecessary();
            return ((guardarPersonaResponse)(this.results[0]));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public partial class consultarPersonaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
{
    internal consultarPersonaCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
    {
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public partial class consultarEstudiosPersonaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
{
    internal consultarEstudiosPersonaCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
    {
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public partial class consultarTemasInteresPersonaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
{
    internal consultarTemasInteresPersonaCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
    {
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public partial class consultarAreasInteresPersonaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
{
    internal consultarAreasInteresPersonaCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
    {
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public partial class consultarTiposClientePersonaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
{
    internal consultarTiposClientePersonaCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
    {
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
public partial class buscarPersonaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
{
    internal buscarPersonaCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
    {
    }
}

#pragma warning restore 1591
