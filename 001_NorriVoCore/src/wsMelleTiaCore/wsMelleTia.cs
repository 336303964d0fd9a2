using System.ComponentModel;
using System.Xml.Serialization;

namespace NorriVo.Core.wsMelleTiaCore {
    using System.ServiceModel;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GuardarHuellaTSW", WrapperNamespace="http://www.elnonor.com.co/", IsWrapped=true)]
    public partial class GuardarHuellaTSWRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=0)]
        public string strConexion;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=1)]
        public int intIdEmpleado;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] binHuella;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=3)]
        public int ptjCalidad;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=4)]
        public int intDedo;

        public GuardarHuellaTSWRequest() {
        }

        public GuardarHuellaTSWRequest(string strConexion, int intIdEmpleado, byte[] binHuella, int ptjCalidad, int intDedo) {
            this.strConexion = strConexion;
            this.intIdEmpleado = intIdEmpleado;
            this.binHuella = binHuella;
            this.ptjCalidad = ptjCalidad;
            this.intDedo = intDedo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GuardarHuellaTSWResponse", WrapperNamespace="http://www.elnonor.com.co/", IsWrapped=true)]
    public partial class GuardarHuellaTSWResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=0)]
        public bool GuardarHuellaTSWResult;

        public GuardarHuellaTSWResponse() {
        }

        public GuardarHuellaTSWResponse(bool GuardarHuellaTSWResult) {
            this.GuardarHuellaTSWResult = GuardarHuellaTSWResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActualizarHuellaTSW", WrapperNamespace="http://www.elnonor.com.co/", IsWrapped=true)]
    public partial class ActualizarHuellaTSWRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=0)]
        public string strConexion;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=1)]
        public int intIdEmpleado;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] binHuella;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=3)]
        public int ptjCalidad;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=4)]
        public int intDedo;

        public ActualizarHuellaTSWRequest() {
        }

        public ActualizarHuellaTSWRequest(string strConexion, int intIdEmpleado, byte[] binHuella, int ptjCalidad, int intDedo) {
            this.strConexion = strConexion;
            this.intIdEmpleado = intIdEmpleado;
            this.binHuella = binHuella;
            this.ptjCalidad = ptjCalidad;
            this.intDedo = intDedo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActualizarHuellaTSWResponse", WrapperNamespace="http://www.elnonor.com.co/", IsWrapped=true)]
    public partial class ActualizarHuellaTSWResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.elnonor.com.co/", Order=0)]
        public bool ActualizarHuellaTSWResult;

        public ActualizarHuellaTSWResponse() {
        }

        public ActualizarHuellaTSWResponse(bool ActualizarHuellaTSWResult) {
            this.ActualizarHuellaTSWResult = ActualizarHuellaTSWResult;
        }
    }
}
