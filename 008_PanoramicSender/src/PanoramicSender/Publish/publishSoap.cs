namespace PanoramicSender.Publish {
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://www.publisher.example/VSPS/", ConfigurationName="Publish.publishSoap")]
    public interface publishSoap {
        
        [OperationContractAttribute(Action="http://www.publisher.example/VSPS/Ping", ReplyAction="*")]
        void Ping();
        
        [OperationContractAttribute(Action="http://www.publisher.example/VSPS/UploadBinaryFile", ReplyAction="*")]
        UploadBinaryFileResponse UploadBinaryFile(UploadBinaryFileRequest request);
    }
}
