namespace NorriVo.Core.wsMelleTiaCore {
    using System.ServiceModel;


    /// <summary>
    /// Connection record that the MelleTia service returns for a company and application. Every
    /// field comes encrypted; callers decrypt them with dEncriptaDesdencripta before use.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elnonor.com.co/")]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.elnonor.com.co/", ConfigurationName="wsMelleTiaCore.wsMelleTiaSoap")]
    public interface wsMelleTiaSoap {

        [System.ServiceModel.OperationContractAttribute(Action="http://www.elnonor.com.co/ValidarLogueoUsuarioPorEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ValidarLogueoUsuarioPorEmpresa(string strUsuario, string strClave, int idEmpresa);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.elnonor.com.co/ValidarLogueoUsuarioSinEmpresa", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable ValidarLogueoUsuarioSinEmpresa(string strUsuario, string strClave);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.elnonor.com.co/PlanEmpresaVigente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable PlanEmpresaVigente(string strOperacion, int intfkIdEmpresa);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.elnonor.com.co/getConnectionByCompanyApplication", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        eConnection getConnectionByCompanyApplication(int companyID, int applicationID);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class wsMelleTiaSoapClient : System.ServiceModel.ClientBase<wsMelleTiaSoap>, wsMelleTiaSoap {

        public wsMelleTiaSoapClient() {
        }

        public wsMelleTiaSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public wsMelleTiaSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public wsMelleTiaSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public wsMelleTiaSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public System.Data.DataTable ValidarLogueoUsuarioPorEmpresa(string strUsuario, string strClave, int idEmpresa) {
            return base.Channel.ValidarLogueoUsuarioPorEmpresa(strUsuario, strClave, idEmpresa);
        }

        public System.Data.DataTable ValidarLogueoUsuarioSinEmpresa(string strUsuario, string strClave) {
            return base.Channel.ValidarLogueoUsuarioSinEmpresa(strUsuario, strClave);
        }

        public System.Data.DataTable PlanEmpresaVigente(string strOperacion, int intfkIdEmpresa) {
            return base.Channel.PlanEmpresaVigente(strOperacion, intfkIdEmpresa);
        }

        public eConnection getConnectionByCompanyApplication(int companyID, int applicationID) {
            return base.Channel.getConnectionByCompanyApplication(companyID, applicationID);
        }
    }
}
