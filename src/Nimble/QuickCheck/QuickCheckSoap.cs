#pragma warning disable 1591

namespace Nimble.QuickCheck {
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://quickcheck.example/", ConfigurationName="QuickCheck.QuickCheckSoap")]
    public interface QuickCheckSoap {

        [System.ServiceModel.OperationContractAttribute(Action="http://quickcheck.example/Validate", ReplyAction="*")]
        ValidateResponse Validate(ValidateRequest request);
    }
}
