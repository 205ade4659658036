namespace PelteMex.TFS.Management.TFSCommon {
    using System.Xml.Serialization;
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class DeleteBranchesResponseBody {
        
        public DeleteBranchesResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDeletedNodesXmlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDeletedNodesXml", Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03", Order=0)]
        public PelteMex.TFS.Management.TFSCommon.GetDeletedNodesXmlRequestBody Body;
        
        public GetDeletedNodesXmlRequest() {
        }
        
        public GetDeletedNodesXmlRequest(PelteMex.TFS.Management.TFSCommon.GetDeletedNodesXmlRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03")]
    public partial class GetDeletedNodesXmlRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string projectUri;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime since;
        
        public GetDeletedNodesXmlRequestBody() {
        }
        
        public GetDeletedNodesXmlRequestBody(string projectUri, System.DateTime since) {
            this.projectUri = projectUri;
            this.since = since;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDeletedNodesXmlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDeletedNodesXmlResponse", Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03", Order=0)]
        public PelteMex.TFS.Management.TFSCommon.GetDeletedNodesXmlResponseBody Body;
        
        public GetDeletedNodesXmlResponse() {
        }
        
        public GetDeletedNodesXmlResponse(PelteMex.TFS.Management.TFSCommon.GetDeletedNodesXmlResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03")]
    public partial class GetDeletedNodesXmlResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.Xml.XmlElement GetDeletedNodesXmlResult;
        
        public GetDeletedNodesXmlResponseBody() {
        }
        
        public GetDeletedNodesXmlResponseBody(System.Xml.XmlElement GetDeletedNodesXmlResult) {
            this.GetDeletedNodesXmlResult = GetDeletedNodesXmlResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNodeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNode", Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03", Order=0)]
        public PelteMex.TFS.Management.TFSCommon.GetNodeRequestBody Body;
        
        public GetNodeRequest() {
        }
        
        public GetNodeRequest(PelteMex.TFS.Management.TFSCommon.GetNodeRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03")]
    public partial class GetNodeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string nodeUri;
        
        public GetNodeRequestBody() {
        }
        
        public GetNodeRequestBody(string nodeUri) {
            this.nodeUri = nodeUri;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNodeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNodeResponse", Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03", Order=0)]
        public PelteMex.TFS.Management.TFSCommon.GetNodeResponseBody Body;
        
        public GetNodeResponse() {
        }
        
        public GetNodeResponse(PelteMex.TFS.Management.TFSCommon.GetNodeResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03")]
    public partial class GetNodeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public PelteMex.TFS.Management.TFSCommon.NodeInfo GetNodeResult;
        
        public GetNodeResponseBody() {
        }
        
        public GetNodeResponseBody(PelteMex.TFS.Management.TFSCommon.NodeInfo GetNodeResult) {
            this.GetNodeResult = GetNodeResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNodeFromPathRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNodeFromPath", Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03", Order=0)]
        public PelteMex.TFS.Management.TFSCommon.GetNodeFromPathRequestBody Body;
        
        public GetNodeFromPathRequest() {
        }
        
        public GetNodeFromPathRequest(PelteMex.TFS.Management.TFSCommon.GetNodeFromPathRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03")]
    public partial class GetNodeFromPathRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string nodePath;
        
        public GetNodeFromPathRequestBody() {
        }
        
        public GetNodeFromPathRequestBody(string nodePath) {
            this.nodePath = nodePath;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetNodeFromPathResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNodeFromPathResponse", Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03", Order=0)]
        public PelteMex.TFS.Management.TFSCommon.GetNodeFromPathResponseBody Body;
        
        public GetNodeFromPathResponse() {
        }
        
        public GetNodeFromPathResponse(PelteMex.TFS.Management.TFSCommon.GetNodeFromPathResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03")]
    public partial class GetNodeFromPathResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public PelteMex.TFS.Management.TFSCommon.NodeInfo GetNodeFromPathResult;
        
        public GetNodeFromPathResponseBody() {
        }
        
        public GetNodeFromPathResponseBody(PelteMex.TFS.Management.TFSCommon.NodeInfo GetNodeFromPathResult) {
            this.GetNodeFromPathResult = GetNodeFromPathResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetChangedNodesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetChangedNodes", Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03", Order=0)]
        public PelteMex.TFS.Management.TFSCommon.GetChangedNodesRequestBody Body;
        
        public GetChangedNodesRequest() {
        }
        
        public GetChangedNodesRequest(PelteMex.TFS.Management.TFSCommon.GetChangedNodesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03")]
    public partial class GetChangedNodesRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int firstSequenceId;
        
        public GetChangedNodesRequestBody() {
        }
        
        public GetChangedNodesRequestBody(int firstSequenceId) {
            this.firstSequenceId = firstSequenceId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetChangedNodesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetChangedNodesResponse", Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03", Order=0)]
        public PelteMex.TFS.Management.TFSCommon.GetChangedNodesResponseBody Body;
        
        public GetChangedNodesResponse() {
        }
        
        public GetChangedNodesResponse(PelteMex.TFS.Management.TFSCommon.GetChangedNodesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.microsoft.com/TeamFoundation/2005/06/Services/Classification/03")]
    public partial class GetChangedNodesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetChangedNodesResult;
        
        public GetChangedNodesResponseBody() {
        }
        
        public GetChangedNodesResponseBody(string GetChangedNodesResult) {
            this.GetChangedNodesResult = GetChangedNodesResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class ClassificationSoapClient : System.ServiceModel.ClientBase<PelteMex.TFS.Management.TFSCommon.ClassificationSoap>, PelteMex.TFS.Management.TFSCommon.ClassificationSoap {
        public ClassificationSoapClient() {
        }
        
        public ClassificationSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ClassificationSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ClassificationSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ClassificationSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.CreateProjectResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.CreateProject(PelteMex.TFS.Management.TFSCommon.CreateProjectRequest request) {
            return base.Channel.CreateProject(request);
        }
        
        public PelteMex.TFS.Management.TFSCommon.ProjectInfo CreateProject(string projectName, System.Xml.XmlElement structure) {
            PelteMex.TFS.Management.TFSCommon.CreateProjectRequest inValue = new PelteMex.TFS.Management.TFSCommon.CreateProjectRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.CreateProjectRequestBody();
            inValue.Body.projectName = projectName;
            inValue.Body.structure = structure;
            PelteMex.TFS.Management.TFSCommon.CreateProjectResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).CreateProject(inValue);
            return retVal.Body.CreateProjectResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.DeleteProjectResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.DeleteProject(PelteMex.TFS.Management.TFSCommon.DeleteProjectRequest request) {
            return base.Channel.DeleteProject(request);
        }
        
        public void DeleteProject(string projectUri) {
            PelteMex.TFS.Management.TFSCommon.DeleteProjectRequest inValue = new PelteMex.TFS.Management.TFSCommon.DeleteProjectRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.DeleteProjectRequestBody();
            inValue.Body.projectUri = projectUri;
            ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).DeleteProject(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.GetProjectPropertiesResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.GetProjectProperties(PelteMex.TFS.Management.TFSCommon.GetProjectPropertiesRequest request) {
            return base.Channel.GetProjectProperties(request);
        }
        
        public string GetProjectProperties(string projectUri, out string state, out int templateId, out PelteMex.TFS.Management.TFSCommon.ProjectProperty[] properties) {
            PelteMex.TFS.Management.TFSCommon.GetProjectPropertiesRequest inValue = new PelteMex.TFS.Management.TFSCommon.GetProjectPropertiesRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.GetProjectPropertiesRequestBody();
            inValue.Body.projectUri = projectUri;
            PelteMex.TFS.Management.TFSCommon.GetProjectPropertiesResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).GetProjectProperties(inValue);
            state = retVal.Body.state;
            templateId = retVal.Body.templateId;
            properties = retVal.Body.properties;
            return retVal.Body.name;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.UpdateProjectPropertiesResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.UpdateProjectProperties(PelteMex.TFS.Management.TFSCommon.UpdateProjectPropertiesRequest request) {
            return base.Channel.UpdateProjectProperties(request);
        }
        
        public void UpdateProjectProperties(string projectUri, string state, PelteMex.TFS.Management.TFSCommon.ProjectProperty[] properties) {
            PelteMex.TFS.Management.TFSCommon.UpdateProjectPropertiesRequest inValue = new PelteMex.TFS.Management.TFSCommon.UpdateProjectPropertiesRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.UpdateProjectPropertiesRequestBody();
            inValue.Body.projectUri = projectUri;
            inValue.Body.state = state;
            inValue.Body.properties = properties;
            ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).UpdateProjectProperties(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.GetProjectResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.GetProject(PelteMex.TFS.Management.TFSCommon.GetProjectRequest request) {
            return base.Channel.GetProject(request);
        }
        
        public PelteMex.TFS.Management.TFSCommon.ProjectInfo GetProject(string projectUri) {
            PelteMex.TFS.Management.TFSCommon.GetProjectRequest inValue = new PelteMex.TFS.Management.TFSCommon.GetProjectRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.GetProjectRequestBody();
            inValue.Body.projectUri = projectUri;
            PelteMex.TFS.Management.TFSCommon.GetProjectResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).GetProject(inValue);
            return retVal.Body.GetProjectResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.GetProjectFromNameResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.GetProjectFromName(PelteMex.TFS.Management.TFSCommon.GetProjectFromNameRequest request) {
            return base.Channel.GetProjectFromName(request);
        }
        
        public PelteMex.TFS.Management.TFSCommon.ProjectInfo GetProjectFromName(string projectName) {
            PelteMex.TFS.Management.TFSCommon.GetProjectFromNameRequest inValue = new PelteMex.TFS.Management.TFSCommon.GetProjectFromNameRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.GetProjectFromNameRequestBody();
            inValue.Body.projectName = projectName;
            PelteMex.TFS.Management.TFSCommon.GetProjectFromNameResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).GetProjectFromName(inValue);
            return retVal.Body.GetProjectFromNameResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.ListProjectsResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.ListProjects(PelteMex.TFS.Management.TFSCommon.ListProjectsRequest request) {
            return base.Channel.ListProjects(request);
        }
        
        public PelteMex.TFS.Management.TFSCommon.ProjectInfo[] ListProjects() {
            PelteMex.TFS.Management.TFSCommon.ListProjectsRequest inValue = new PelteMex.TFS.Management.TFSCommon.ListProjectsRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.ListProjectsRequestBody();
            PelteMex.TFS.Management.TFSCommon.ListProjectsResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).ListProjects(inValue);
            return retVal.Body.ListProjectsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.ListAllProjectsResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.ListAllProjects(PelteMex.TFS.Management.TFSCommon.ListAllProjectsRequest request) {
            return base.Channel.ListAllProjects(request);
        }
        
        public PelteMex.TFS.Management.TFSCommon.ProjectInfo[] ListAllProjects() {
            PelteMex.TFS.Management.TFSCommon.ListAllProjectsRequest inValue = new PelteMex.TFS.Management.TFSCommon.ListAllProjectsRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.ListAllProjectsRequestBody();
            PelteMex.TFS.Management.TFSCommon.ListAllProjectsResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).ListAllProjects(inValue);
            return retVal.Body.ListAllProjectsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.ListStructuresResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.ListStructures(PelteMex.TFS.Management.TFSCommon.ListStructuresRequest request) {
            return base.Channel.ListStructures(request);
        }
        
        public PelteMex.TFS.Management.TFSCommon.NodeInfo[] ListStructures(string projectUri) {
            PelteMex.TFS.Management.TFSCommon.ListStructuresRequest inValue = new PelteMex.TFS.Management.TFSCommon.ListStructuresRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.ListStructuresRequestBody();
            inValue.Body.projectUri = projectUri;
            PelteMex.TFS.Management.TFSCommon.ListStructuresResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).ListStructures(inValue);
            return retVal.Body.ListStructuresResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.GetNodesXmlResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.GetNodesXml(PelteMex.TFS.Management.TFSCommon.GetNodesXmlRequest request) {
            return base.Channel.GetNodesXml(request);
        }
        
        public System.Xml.XmlElement GetNodesXml(PelteMex.TFS.Management.TFSCommon.ArrayOfString nodeUris, bool childNodes) {
            PelteMex.TFS.Management.TFSCommon.GetNodesXmlRequest inValue = new PelteMex.TFS.Management.TFSCommon.GetNodesXmlRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.GetNodesXmlRequestBody();
            inValue.Body.nodeUris = nodeUris;
            inValue.Body.childNodes = childNodes;
            PelteMex.TFS.Management.TFSCommon.GetNodesXmlResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).GetNodesXml(inValue);
            return retVal.Body.GetNodesXmlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.CreateNodeResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.CreateNode(PelteMex.TFS.Management.TFSCommon.CreateNodeRequest request) {
            return base.Channel.CreateNode(request);
        }
        
        public string CreateNode(string nodeName, string parentNodeUri) {
            PelteMex.TFS.Management.TFSCommon.CreateNodeRequest inValue = new PelteMex.TFS.Management.TFSCommon.CreateNodeRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.CreateNodeRequestBody();
            inValue.Body.nodeName = nodeName;
            inValue.Body.parentNodeUri = parentNodeUri;
            PelteMex.TFS.Management.TFSCommon.CreateNodeResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).CreateNode(inValue);
            return retVal.Body.CreateNodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.RenameNodeResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.RenameNode(PelteMex.TFS.Management.TFSCommon.RenameNodeRequest request) {
            return base.Channel.RenameNode(request);
        }
        
        public void RenameNode(string nodeUri, string newNodeName) {
            PelteMex.TFS.Management.TFSCommon.RenameNodeRequest inValue = new PelteMex.TFS.Management.TFSCommon.RenameNodeRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.RenameNodeRequestBody();
            inValue.Body.nodeUri = nodeUri;
            inValue.Body.newNodeName = newNodeName;
            ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).RenameNode(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.MoveBranchResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.MoveBranch(PelteMex.TFS.Management.TFSCommon.MoveBranchRequest request) {
            return base.Channel.MoveBranch(request);
        }
        
        public void MoveBranch(string nodeUri, string newParentNodeUri) {
            PelteMex.TFS.Management.TFSCommon.MoveBranchRequest inValue = new PelteMex.TFS.Management.TFSCommon.MoveBranchRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.MoveBranchRequestBody();
            inValue.Body.nodeUri = nodeUri;
            inValue.Body.newParentNodeUri = newParentNodeUri;
            ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).MoveBranch(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.ReorderNodeResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.ReorderNode(PelteMex.TFS.Management.TFSCommon.ReorderNodeRequest request) {
            return base.Channel.ReorderNode(request);
        }
        
        public void ReorderNode(string nodeUri, int moveBy) {
            PelteMex.TFS.Management.TFSCommon.ReorderNodeRequest inValue = new PelteMex.TFS.Management.TFSCommon.ReorderNodeRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.ReorderNodeRequestBody();
            inValue.Body.nodeUri = nodeUri;
            inValue.Body.moveBy = moveBy;
            ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).ReorderNode(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.DeleteBranchesResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.DeleteBranches(PelteMex.TFS.Management.TFSCommon.DeleteBranchesRequest request) {
            return base.Channel.DeleteBranches(request);
        }
        
        public void DeleteBranches(PelteMex.TFS.Management.TFSCommon.ArrayOfString nodeUris, string reclassifyUri) {
            PelteMex.TFS.Management.TFSCommon.DeleteBranchesRequest inValue = new PelteMex.TFS.Management.TFSCommon.DeleteBranchesRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.DeleteBranchesRequestBody();
            inValue.Body.nodeUris = nodeUris;
            inValue.Body.reclassifyUri = reclassifyUri;
            ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).DeleteBranches(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.GetDeletedNodesXmlResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.GetDeletedNodesXml(PelteMex.TFS.Management.TFSCommon.GetDeletedNodesXmlRequest request) {
            return base.Channel.GetDeletedNodesXml(request);
        }
        
        public System.Xml.XmlElement GetDeletedNodesXml(string projectUri, System.DateTime since) {
            PelteMex.TFS.Management.TFSCommon.GetDeletedNodesXmlRequest inValue = new PelteMex.TFS.Management.TFSCommon.GetDeletedNodesXmlRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.GetDeletedNodesXmlRequestBody();
            inValue.Body.projectUri = projectUri;
            inValue.Body.since = since;
            PelteMex.TFS.Management.TFSCommon.GetDeletedNodesXmlResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).GetDeletedNodesXml(inValue);
            return retVal.Body.GetDeletedNodesXmlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.GetNodeResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.GetNode(PelteMex.TFS.Management.TFSCommon.GetNodeRequest request) {
            return base.Channel.GetNode(request);
        }
        
        public PelteMex.TFS.Management.TFSCommon.NodeInfo GetNode(string nodeUri) {
            PelteMex.TFS.Management.TFSCommon.GetNodeRequest inValue = new PelteMex.TFS.Management.TFSCommon.GetNodeRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.GetNodeRequestBody();
            inValue.Body.nodeUri = nodeUri;
            PelteMex.TFS.Management.TFSCommon.GetNodeResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).GetNode(inValue);
            return retVal.Body.GetNodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.GetNodeFromPathResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.GetNodeFromPath(PelteMex.TFS.Management.TFSCommon.GetNodeFromPathRequest request) {
            return base.Channel.GetNodeFromPath(request);
        }
        
        public PelteMex.TFS.Management.TFSCommon.NodeInfo GetNodeFromPath(string nodePath) {
            PelteMex.TFS.Management.TFSCommon.GetNodeFromPathRequest inValue = new PelteMex.TFS.Management.TFSCommon.GetNodeFromPathRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.GetNodeFromPathRequestBody();
            inValue.Body.nodePath = nodePath;
            PelteMex.TFS.Management.TFSCommon.GetNodeFromPathResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).GetNodeFromPath(inValue);
            return retVal.Body.GetNodeFromPathResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PelteMex.TFS.Management.TFSCommon.GetChangedNodesResponse PelteMex.TFS.Management.TFSCommon.ClassificationSoap.GetChangedNodes(PelteMex.TFS.Management.TFSCommon.GetChangedNodesRequest request) {
            return base.Channel.GetChangedNodes(request);
        }
        
        public string GetChangedNodes(int firstSequenceId) {
            PelteMex.TFS.Management.TFSCommon.GetChangedNodesRequest inValue = new PelteMex.TFS.Management.TFSCommon.GetChangedNodesRequest();
            inValue.Body = new PelteMex.TFS.Management.TFSCommon.GetChangedNodesRequestBody();
            inValue.Body.firstSequenceId = firstSequenceId;
            PelteMex.TFS.Management.TFSCommon.GetChangedNodesResponse retVal = ((PelteMex.TFS.Management.TFSCommon.ClassificationSoap)(this)).GetChangedNodes(inValue);
            return retVal.Body.GetChangedNodesResult;
        }
    }
}
