#pragma warning disable 1591

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IProvider", CallbackContract=typeof(IProviderCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
public interface IProvider {
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IProvider/Subscribe")]
    void Subscribe(string subscription);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IProvider/UnSubscribe")]
    void UnSubscribe(string subscription);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProvider/Command", ReplyAction="http://tempuri.org/IProvider/CommandResponse")]
    string Command([System.ServiceModel.MessageParameterAttribute(Name="command")] string command1);
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public interface IProviderCallback {
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IProvider/SnooperEvent")]
    void SnooperEvent(string eventType, string eventInfo);
    
    [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IProvider/PcmData")]
    void PcmData(short[] data, int rms);
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class ProviderClient : System.ServiceModel.DuplexClientBase<IProvider>, IProvider {
    
    public ProviderClient(System.ServiceModel.InstanceContext callbackInstance) : 
            base(callbackInstance) {
    }
    
    public ProviderClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
            base(callbackInstance, endpointConfigurationName) {
    }
    
    public ProviderClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
            base(callbackInstance, endpointConfigurationName, remoteAddress) {
    }
    
    public ProviderClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(callbackInstance, endpointConfigurationName, remoteAddress) {
    }
    
    public ProviderClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(callbackInstance, binding, remoteAddress) {
    }

    public void Subscribe(string subscription) {
        base.Channel.Subscribe(subscription);
    }
    
    public void UnSubscribe(string subscription) {
        base.Channel.UnSubscribe(subscription);
    }
    
    public string Command(string command1) {
        return base.Channel.Command(command1);
    }
}
#pragma warning restore 1591
