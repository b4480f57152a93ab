// A stand-in for the study's logging web service (not that service): it serves ILoggingService at
// /ActiveLearning/LoggingService.svc over basic HTTP (SOAP 1.1, the DataContractSerializer),
// bound to loopback. GetSessionID gives each call a new session ID; Write keeps each message and
// prints a line for it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using ActiveLearning;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using SoapCore;

namespace LoggingServiceStandIn {

	public class LoggingService : ILoggingService {
		static long lastSessionID;

		public static readonly List<LogMessage> Messages = new List<LogMessage> ();

		public long GetSessionID () { return Interlocked.Increment (ref lastSessionID); }

		public void Write (LogMessage message) {
			lock (Messages) Messages.Add (message);
			Console.WriteLine ("session {0}  {1:yyyy-MM-dd HH:mm:ss.fff}  {2}  {3}", message.SessionID,
				new DateTime (message.Time), message.Action.GetType ().Name, Values (message.Action));
		}

		static string Values (object action) {
			return string.Join ("  ", action.GetType ().GetProperties ()
				.Where (p => p.GetCustomAttribute<System.Runtime.Serialization.DataMemberAttribute> () != null)
				.Select (p => p.Name + " " + Value (p.GetValue (action))));
		}

		static string Value (object value) {
			if (value is UnityVector3 v) return string.Format ("({0}, {1}, {2})", v.X, v.Y, v.Z);
			if (value is UnityQuaternion q) return string.Format ("({0}, {1}, {2}, {3})", q.X, q.Y, q.Z, q.W);
			return Convert.ToString (value);
		}
	}

	public static class Program {
		public const string Path = "/ActiveLearning/LoggingService.svc";

		// Starts the service at url (port 0 takes a free one) and returns it with its bound address.
		public static WebApplication Start (string url) {
			WebApplicationBuilder builder = WebApplication.CreateBuilder ();
			builder.Logging.ClearProviders ();
			builder.WebHost.UseUrls (url);
			builder.Services.AddSoapCore ();
			builder.Services.TryAddSingleton<LoggingService> ();
			WebApplication app = builder.Build ();
			((IApplicationBuilder)app).UseSoapEndpoint<LoggingService> (Path, new SoapEncoderOptions (), SoapSerializer.DataContractSerializer);
			app.Start ();
			return app;
		}

		public static void Main (string[] args) {
			WebApplication app = Start (args.Length > 0 ? args[0] : "http://127.0.0.1:8733");
			Console.WriteLine ("Logging service stand-in at " + app.Urls.First () + Path);
			app.WaitForShutdown ();
		}
	}
}
