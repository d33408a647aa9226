namespace PanoramicSender.ServiceReference1 {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="ValidateToken", WrapperNamespace="https://www.publisher.example/", IsWrapped=true)]
    public partial class ValidateTokenRequest {
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="ValidateTokenResponse", WrapperNamespace="https://www.publisher.example/", IsWrapped=true)]
    public partial class ValidateTokenResponse {
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="AuthenticateUser", WrapperNamespace="https://www.publisher.example/", IsWrapped=true)]
    public partial class AuthenticateUserRequest {
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="AuthenticateUserResponse", WrapperNamespace="https://www.publisher.example/", IsWrapped=true)]
    public partial class AuthenticateUserResponse {
    }
}
