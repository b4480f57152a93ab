/*
 * Wraps the generated logging client in one shared instance. Connect must be called first to build
 * the client over an unsecured basic HTTP binding; until then every logging call does nothing.
 * StartSession fetches a session ID from the service, and Write and EndSession stamp each action
 * with it.
 */
namespace ActiveLearning {
	public class Logger {
		private static readonly Logger instance;
		private LoggingServiceClient LoggingService;
		
		public static Logger Instance {
			get {
				return instance;
			}
		}
        
		static Logger() {
			instance = new Logger();
		}
		
		private Logger() {}
        
		~Logger() {
			if (LoggingService != null) {
				LoggingService.Close();
			}
		}

		public long SessionID { get; private set; }
        public long UserID { get; private set; }
        public void Connect(string url)
        {
            System.ServiceModel.BasicHttpBinding binding = new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.None);
            System.ServiceModel.EndpointAddress endpoint = new System.ServiceModel.EndpointAddress(url);
            LoggingService = new LoggingServiceClient(binding, endpoint);
        }
		
		public void StartSession(long userid) {
			if (LoggingService != null) {
				// The ID is fetched before writing so the start message already carries it.
				SessionID = LoggingService.GetSessionID();
				UserID = userid;
				GameAction action = new StartSession(userid);
				LoggingService.Write(new LogMessage(SessionID, action));
			}
		}
		
		public void EndSession() {
			if (LoggingService != null) {
				GameAction action = new EndSession(UserID);
				LoggingService.Write(new LogMessage(SessionID, action));
			}
		}
		
		public void Write(GameAction action) {
			if (LoggingService != null) {
				// SessionID stays 0 if StartSession was never called.
				LoggingService.Write(new LogMessage(SessionID, action));
			}
		}

    }
}
