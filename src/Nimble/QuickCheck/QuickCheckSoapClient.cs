using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace Nimble.QuickCheck {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class QuickCheckSoapClient : System.ServiceModel.ClientBase<QuickCheckSoap>, QuickCheckSoap {
        public QuickCheckSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ValidateResponse QuickCheckSoap.Validate(ValidateRequest request) {
            return base.Channel.Validate(request);
        }
        public Nimble.QuickCheck.ArrayOfString Validate(string productName, string uniqueCode, string machineName, int productID) {
            ValidateRequest inValue = new ValidateRequest();
            inValue.Body = new ValidateRequestBody();
            inValue.Body.productName = productName;
            inValue.Body.uniqueCode = uniqueCode;
            inValue.Body.machineName = machineName;
            inValue.Body.productID = productID;
            return ((QuickCheckSoap)(this)).Validate(inValue).Body.ValidateResult;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ValidateRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Order=0, Name="Validate", Namespace="http://quickcheck.example/")]
        public Nimble.QuickCheck.ValidateRequestBody Body;
        public ValidateRequest() {
        }
        public ValidateRequest(Nimble.QuickCheck.ValidateRequestBody Body) {
            this.Body = Body;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://quickcheck.example/")]
    public class ValidateRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, EmitDefaultValue=false)]
        public string productName;
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, EmitDefaultValue=false)]
        public string uniqueCode;
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, EmitDefaultValue=false)]
        public string machineName;
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int productID;
        public ValidateRequestBody() {
        }
        public ValidateRequestBody(string productName, string uniqueCode, string machineName, int productID) {
            this.productName = productName;
            this.uniqueCode = uniqueCode;
            this.machineName = machineName;
            this.productID = productID;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ValidateResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Order=0, Name="ValidateResponse", Namespace="http://quickcheck.example/")]
        public Nimble.QuickCheck.ValidateResponseBody Body;
        public ValidateResponse() {
        }
        public ValidateResponse(Nimble.QuickCheck.ValidateResponseBody Body) {
            this.Body = Body;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://quickcheck.example/")]
    public class ValidateResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, EmitDefaultValue=false)]
        public Nimble.QuickCheck.ArrayOfString ValidateResult;
        public ValidateResponseBody() {
        }
        public ValidateResponseBody(Nimble.QuickCheck.ArrayOfString ValidateResult) {
            this.ValidateResult = ValidateResult;
        }
    }
}
