namespace PanoramicSender.PublishLive {
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class publishSoapClient : System.ServiceModel.ClientBase<PanoramicSender.PublishLive.publishSoap>, PanoramicSender.PublishLive.publishSoap {
        
        public publishSoapClient() {
        }
        
        public publishSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public publishSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public publishSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public publishSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Ping() {
            base.Channel.Ping();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        PanoramicSender.PublishLive.UploadBinaryFileResponse PanoramicSender.PublishLive.publishSoap.UploadBinaryFile(PanoramicSender.PublishLive.UploadBinaryFileRequest request) {
            return base.Channel.UploadBinaryFile(request);
        }
        
        public string UploadBinaryFile(byte[] bytes, string fileName, string checksum, string token) {
            PanoramicSender.PublishLive.UploadBinaryFileRequest inValue = new PanoramicSender.PublishLive.UploadBinaryFileRequest();
            inValue.Body = new PanoramicSender.PublishLive.UploadBinaryFileRequestBody();
            inValue.Body.bytes = bytes;
            inValue.Body.fileName = fileName;
            inValue.Body.checksum = checksum;
            inValue.Body.token = token;
            PanoramicSender.PublishLive.UploadBinaryFileResponse retVal = ((PanoramicSender.PublishLive.publishSoap)(this)).UploadBinaryFile(inValue);
            return retVal.Body.UploadBinaryFileResult;
        }
    }
}
