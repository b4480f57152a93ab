namespace ActiveLearning {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogMessage", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class LogMessage : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ActiveLearning.GameAction ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long SessionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TimeField;
        
        public LogMessage(long sessionID, GameAction action) {
            Time = DateTime.Now.Ticks;
            SessionID = sessionID;
            Action = action;
        }
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ActiveLearning.GameAction Action {
            get {
                return this.ActionField;
            }
            set {
                this.ActionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SessionID {
            get {
                return this.SessionIDField;
            }
            set {
                this.SessionIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Time {
            get {
                return this.TimeField;
            }
            set {
                this.TimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GameAction", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.CenterOfMass))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.EndTier))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.EndSession))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.EndLevel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.EndMove))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.ObjectCollision))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.LevelChange))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.TierChange))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.RestartLevel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.ObjectMove))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.SessionChange))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.StartSession))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.StartLevel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.StartTier))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.TowerSelected))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.StartMove))]
    [System.SerializableAttribute()]
    public partial class GameAction : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TowerSelected", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class TowerSelected : ActiveLearning.GameAction {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TowerNameField;
        
        public TowerSelected() {
            TowerName = string.Empty;
        }
        
        public TowerSelected(string towerName) {
            TowerName = towerName;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TowerName {
            get {
                return this.TowerNameField;
            }
            set {
                this.TowerNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SessionChange", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.StartSession))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.EndSession))]
    [System.SerializableAttribute()]
    public partial class SessionChange : ActiveLearning.GameAction {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long StudentIDField;
        
        public SessionChange() {
            StudentID = 0;
        }
        
        public SessionChange(long studentID) {
            StudentID = studentID;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long StudentID {
            get {
                return this.StudentIDField;
            }
            set {
                this.StudentIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StartSession", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class StartSession : ActiveLearning.SessionChange {
        
        public StartSession() {
        }
        
        public StartSession(long studentID) : 
                base(studentID) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EndSession", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class EndSession : ActiveLearning.SessionChange {
        
        public EndSession() {
        }
        
        public EndSession(long studentID) : 
                base(studentID) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ObjectCollision", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class ObjectCollision : ActiveLearning.GameAction {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjectIDField;

		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private ActiveLearning.UnityQuaternion RotationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ActiveLearning.UnityVector3 PositionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ActiveLearning.UnityVector3 RelativeVelocityField;
        
        public ObjectCollision() {
            Position = new UnityVector3();
            RelativeVelocity = new UnityVector3();
            Rotation = new UnityQuaternion();
        }
        
        public ObjectCollision(string objectID, UnityEngine.Vector3 position, UnityEngine.Vector3 velocity, UnityEngine.Quaternion rotation) {
            ObjectID = objectID;
            Position = new UnityVector3(position);
            RelativeVelocity = new UnityVector3(velocity);
            Rotation = new UnityQuaternion(rotation);
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectID {
            get {
                return this.ObjectIDField;
            }
            set {
                this.ObjectIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ActiveLearning.UnityVector3 Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ActiveLearning.UnityVector3 RelativeVelocity {
            get {
                return this.RelativeVelocityField;
            }
            set {
                this.RelativeVelocityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ActiveLearning.UnityQuaternion Rotation {
            get {
                return this.RotationField;
            }
            set {
                this.RotationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ObjectMove", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.EndMove))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.StartMove))]
    [System.SerializableAttribute()]
    public partial class ObjectMove : ActiveLearning.GameAction {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjectIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ActiveLearning.UnityVector3 PositionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ActiveLearning.UnityQuaternion RotationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ActiveLearning.UnityVector3 VelocityField;
        
        public ObjectMove() {
            Position = new UnityVector3();
            Velocity = new UnityVector3();
            Rotation = new UnityQuaternion();
        }
        
        public ObjectMove(string objectID, UnityEngine.Vector3 position, UnityEngine.Vector3 velocity, UnityEngine.Quaternion rotation) {
            ObjectID = objectID;
            Position = new UnityVector3(position);
            Velocity = new UnityVector3(velocity);
            Rotation = new UnityQuaternion(rotation);
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectID {
            get {
                return this.ObjectIDField;
            }
            set {
                this.ObjectIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ActiveLearning.UnityVector3 Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ActiveLearning.UnityQuaternion Rotation {
            get {
                return this.RotationField;
            }
            set {
                this.RotationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ActiveLearning.UnityVector3 Velocity {
            get {
                return this.VelocityField;
            }
            set {
                this.VelocityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StartMove", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class StartMove : ActiveLearning.ObjectMove {
        
        public StartMove() {
        }
        
        public StartMove(string objectID, UnityEngine.Vector3 position, UnityEngine.Vector3 velocity, UnityEngine.Quaternion rotation) : 
                base(objectID, position, velocity, rotation) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EndMove", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class EndMove : ActiveLearning.ObjectMove {
        
        public EndMove() {
        }
        
        public EndMove(string objectID, UnityEngine.Vector3 position, UnityEngine.Vector3 velocity, UnityEngine.Quaternion rotation) : 
                base(objectID, position, velocity, rotation) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TierChange", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.EndTier))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.StartTier))]
    [System.SerializableAttribute()]
    public partial class TierChange : ActiveLearning.GameAction {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TierField;
        
        public TierChange(int tier) {
            Tier = tier;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Tier {
            get {
                return this.TierField;
            }
            set {
                this.TierField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StartTier", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class StartTier : ActiveLearning.TierChange {
        
        public StartTier(int tier) : 
                base(tier) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EndTier", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class EndTier : ActiveLearning.TierChange {
        
        public EndTier(int tier) : 
                base(tier) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LevelChange", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.EndLevel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveLearning.StartLevel))]
    [System.SerializableAttribute()]
    public partial class LevelChange : ActiveLearning.GameAction {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LevelNameField;
        
        public LevelChange(string levelName) {
            LevelName = levelName;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LevelName {
            get {
                return this.LevelNameField;
            }
            set {
                this.LevelNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StartLevel", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class StartLevel : ActiveLearning.LevelChange {
        
        public StartLevel(string levelName) : 
                base(levelName) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EndLevel", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class EndLevel : ActiveLearning.LevelChange {
        
        public EndLevel(string levelName) : 
                base(levelName) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestartLevel", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class RestartLevel : ActiveLearning.GameAction {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CenterOfMass", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class CenterOfMass : ActiveLearning.GameAction {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ActiveLearning.UnityVector3 MassCenterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float SumOfMassField;
        
        public CenterOfMass() {
            MassCenter = new UnityVector3();
            SumOfMass = 0f;
        }
        
        public CenterOfMass(UnityEngine.Vector3 massCenter, float sumOfMass) {
            MassCenter = new UnityVector3(massCenter);
            SumOfMass = sumOfMass;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ActiveLearning.UnityVector3 MassCenter {
            get {
                return this.MassCenterField;
            }
            set {
                this.MassCenterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float SumOfMass {
            get {
                return this.SumOfMassField;
            }
            set {
                this.SumOfMassField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnityVector3", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class UnityVector3 : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float XField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float YField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float ZField;
        
        public UnityVector3() {
        }
        
        public UnityVector3(UnityEngine.Vector3 value) {
            X = value.x;
            Y = value.y;
            Z = value.z;
        }
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float X {
            get {
                return this.XField;
            }
            set {
                this.XField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Y {
            get {
                return this.YField;
            }
            set {
                this.YField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Z {
            get {
                return this.ZField;
            }
            set {
                this.ZField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnityQuaternion", Namespace="http://schemas.datacontract.org/2004/07/ActiveLearning")]
    [System.SerializableAttribute()]
    public partial class UnityQuaternion : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float XField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float YField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float ZField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float WField;
        
        public UnityQuaternion() {
        }
        
        public UnityQuaternion(UnityEngine.Quaternion value) {
            X = value.x;
            Y = value.y;
            Z = value.z;
            W = value.w;
        }
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float X {
            get {
                return this.XField;
            }
            set {
                this.XField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Y {
            get {
                return this.YField;
            }
            set {
                this.YField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Z {
            get {
                return this.ZField;
            }
            set {
                this.ZField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float W {
            get {
                return this.WField;
            }
            set {
                this.WField = value;
            }
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://logging-service.example", ConfigurationName="ILoggingService")]
public interface ILoggingService {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://logging-service.example/ILoggingService/Write", ReplyAction="http://logging-service.example/ILoggingService/WriteResponse")]
    void Write(ActiveLearning.LogMessage message);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://logging-service.example/ILoggingService/GetSessionID", ReplyAction="http://logging-service.example/ILoggingService/GetSessionIDResponse" +
        "")]
    long GetSessionID();
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class LoggingServiceClient : System.ServiceModel.ClientBase<ILoggingService>, ILoggingService {
    
    public LoggingServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public void Write(ActiveLearning.LogMessage message) {
        base.Channel.Write(message);
    }
    
    public long GetSessionID() {
        return base.Channel.GetSessionID();
    }
}
