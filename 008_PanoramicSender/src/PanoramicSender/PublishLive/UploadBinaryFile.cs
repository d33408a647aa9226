namespace PanoramicSender.PublishLive {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class UploadBinaryFileRequest {
        
        [MessageBodyMemberAttribute(Name="UploadBinaryFile", Namespace="http://www.publisher.example/VSPS/", Order=0)]
        public PanoramicSender.PublishLive.UploadBinaryFileRequestBody Body;
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://www.publisher.example/VSPS/")]
    public partial class UploadBinaryFileRequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] bytes;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string fileName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string checksum;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string token;
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public partial class UploadBinaryFileResponse {
        
        [MessageBodyMemberAttribute(Name="UploadBinaryFileResponse", Namespace="http://www.publisher.example/VSPS/", Order=0)]
        public PanoramicSender.PublishLive.UploadBinaryFileResponseBody Body;
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://www.publisher.example/VSPS/")]
    public partial class UploadBinaryFileResponseBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UploadBinaryFileResult;
    }
}
