namespace Solnotra.NorriVo.wsMelleTia {
    // Types of the MelleTia service reference that the contract (wsMelleTiaSoap) and its callers use:
    // the reply messages of the fingerprint operations and the service's data types, with the members
    // the site reads and writes.

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GuardarHuellaTSWResponse", WrapperNamespace="http://www.elnonor.com.co/", IsWrapped=true)]
    public class GuardarHuellaTSWResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=0)]
        public bool GuardarHuellaTSWResult;

        public GuardarHuellaTSWResponse() {
        }

        public GuardarHuellaTSWResponse(bool GuardarHuellaTSWResult) {
            this.GuardarHuellaTSWResult = GuardarHuellaTSWResult;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActualizarHuellaTSWResponse", WrapperNamespace="http://www.elnonor.com.co/", IsWrapped=true)]
    public class ActualizarHuellaTSWResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=0)]
        public bool ActualizarHuellaTSWResult;

        public ActualizarHuellaTSWResponse() {
        }

        public ActualizarHuellaTSWResponse(bool ActualizarHuellaTSWResult) {
            this.ActualizarHuellaTSWResult = ActualizarHuellaTSWResult;
        }
    }

    /// <summary>Connection record of a company and application; every field comes encrypted.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.provider.example/")]
    public partial class eConnection {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string server { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string dataBase { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string userDataBase { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string passwordDataBase { get; set; }
    }

    /// <summary>Reply of the replication operations (TipoIDReplicados, EmpresasReplicados, ...).</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.provider.example/")]
    public partial class eResSisca {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.provider.example/")]
    public partial class Roles {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int IntpkIdRol { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int IntfkIdAplicacion { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int IntfkIdEmpresa { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string StrNombre { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string StrDescripcion { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int IntfkEstado { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int IntpkIdFormularioD { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int BitIngresar { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int BitExportar { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.provider.example/")]
    public partial class User {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int userId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int companyId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int rollId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string userName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool isAdministrator { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string identification { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string names { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string LastName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool generate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool cambioclave { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string password { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string email { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int state { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public int sucursalId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.provider.example/")]
    public partial class PermissionDetail {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int idPermissionDetail { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int idRoll { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int idPermission { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool activo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime creationDate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string creationUser { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime modificationDate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string modificationUser { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string valuePermission { get; set; }
    }
}
