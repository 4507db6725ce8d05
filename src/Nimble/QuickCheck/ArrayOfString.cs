namespace Nimble.QuickCheck {
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The licence server's list of strings (<c>ValidateResult</c>: activation code, message).
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://quickcheck.example/", ItemName="string")]
    [System.SerializableAttribute()]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
}
