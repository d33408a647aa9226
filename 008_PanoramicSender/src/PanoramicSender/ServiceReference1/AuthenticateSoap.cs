namespace PanoramicSender.ServiceReference1 {
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="https://www.publisher.example/", ConfigurationName="ServiceReference1.AuthenticateSoap")]
    public interface AuthenticateSoap {
        
        [OperationContractAttribute(Action="https://www.publisher.example/ValidateToken", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        ValidateTokenResponse ValidateToken(ValidateTokenRequest request);
        
        [OperationContractAttribute(Action="https://www.publisher.example/AuthenticateUser", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        AuthenticateUserResponse AuthenticateUser(AuthenticateUserRequest request);
    }
}
