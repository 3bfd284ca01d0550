using CNC.ICentral.DorririaIntegration.Core;
using System;
using System.Collections.Generic;
using System.IO;

namespace ManagedUI.Shared.MyDorriria
{
    /// <summary>
    /// Factory class for creation of MyDorriria services based upon configuration in Dorriria application config
    /// </summary>
    public static class MyDorririaServiceFactory
    {
        #region Constants
        private const string MyDorririaTestingFileName = @"MyDorririaTesting.xml";
        #endregion

        #region Static Properties
        /// <summary>
        /// Gets the file path where the file containing MyDorriria test data is (or will be) located
        /// </summary>
        private static string MyDorririaTestingFilePath
        {
            get
            {
                return Path.Combine(Path.GetTempPath(), MyDorririaTestingFileName);
            }
        }
        #endregion

        #region Static Fields
        /// <summary>
        /// Stores values used by the MyDorriria API
        /// </summary>
        private readonly static Dictionary<String, object> ApiRuntimeValues = new Dictionary<string, object>();
        #endregion

        #region Static Methods

        /// <summary>
        /// Created on the first call and then reused. The choice between testing and production is
        /// therefore fixed for the life of the process.
        /// </summary>
        static IMyDorririaService myDorriria;
        /// <summary>
        /// Returns the current instance of the IMyDorririaService implementation based upon
        /// current configuration
        /// </summary>
        /// <returns>IMyDorririaService implementation dictated by configuration</returns>
        public static IMyDorririaService GetInstance()
        {
            if (myDorriria != null)
            {
                return myDorriria;
            }

            // Testing mode depends only on whether the file exists in the current user's temp
            // folder, for example %TEMP%\MyDorririaTesting.xml.
            IUserService apiUserService = IsTesting() ? TestUserServiceFactory() : BusinessSystemsUserServiceFactory();

            myDorriria= new MyDorririaService(apiUserService);

            return myDorriria;
        }

        /// <summary>
        /// Return true if we are currently in testing mode because a MyDorririaTesting.xml file exists
        /// </summary>
        /// <returns>true if we are testing</returns>
        private static bool IsTesting()
        {
            return File.Exists(MyDorririaTestingFilePath);
        }

        /// <summary>
        /// Factory function for creation of the production Client.UserService
        /// </summary>
        /// <returns>IUserService instance </returns>
        private static IUserService BusinessSystemsUserServiceFactory()
        {
            var userService = new CNC.ICentral.DorririaIntegration.Client.UserService(
                new CNC.ICentral.DorririaIntegration.Client.UserServiceOptions()
                 {
                   GetCurrentDateTime = () => DateTime.Now,
                    GetConfigurationValue = (valueName) =>
                    {
                        switch (valueName)
                        {

                            case "IdentityProviderUrl" :
                                // An appSettings entry overrides the built-in address. A missing
                                // key gives null, which falls through to the default.
                                return System.Configuration.ConfigurationManager.AppSettings["idpUrl"] ?? "https://users.licensing.example";

                            case "ICentralApiUrl":
                                return System.Configuration.ConfigurationManager.AppSettings["apiUrl"] ?? "https://api.licensing.example";

                            default:
                                // Any other setting the client asks for gets an empty string,
                                // never null.
                                return String.Empty;

                        }
                    },
                   StoreRunTimeValue = (name, value) =>
                   {
                        
                       // Overwrites an existing name instead of failing, since Add throws on a
                       // duplicate key. GetRuntimeValue reads through the indexer, so reading a
                       // name that was never stored throws KeyNotFoundException. The dictionary is
                       // static, so every client created here shares it and ClearRuntimeValues
                       // empties it for all of them.
                       if (MyDorririaServiceFactory.ApiRuntimeValues.ContainsKey(name))
                       {
                           MyDorririaServiceFactory.ApiRuntimeValues[name] = value;
                       }
                       else
                       {
                           MyDorririaServiceFactory.ApiRuntimeValues.Add(name, value);
                       }
                   },
                   GetRuntimeValue = (name) => MyDorririaServiceFactory.ApiRuntimeValues[name],
                   ClearRuntimeValues = () => MyDorririaServiceFactory.ApiRuntimeValues.Clear()

                }, new DebugLogger());

            return userService;
        }
        /// <summary>
        /// A Microsoft.Extensions.Logging.ILogger implementation that writes messages to a log file when one is open
        /// </summary>
        private class DebugLogger : Microsoft.Extensions.Logging.ILogger<CNC.ICentral.DorririaIntegration.Client.UserService>, IDisposable
        {
            private System.IO.StreamWriter logFile;

            public DebugLogger()
            {
            }

            IDisposable Microsoft.Extensions.Logging.ILogger.BeginScope<TState>(TState state)
            {
                // A disposable state is handed back as the scope, so ending the scope disposes
                // that state. Any other state gets a null scope.
                if (state is IDisposable isDisposable)
                    return isDisposable;

                return null;
            }

            bool Microsoft.Extensions.Logging.ILogger.IsEnabled(Microsoft.Extensions.Logging.LogLevel logLevel)
            {
                // Every level counts as enabled, so this logger filters nothing.
                return true;
            }

            void Microsoft.Extensions.Logging.ILogger.Log<TState>(Microsoft.Extensions.Logging.LogLevel logLevel, Microsoft.Extensions.Logging.EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            {
               // Each line starts with the local time. Nothing is written while no log file is
               // open.
               this.logFile?.WriteLine($"{DateTime.Now} - {formatter(state, exception)}");
            }

            public void Dispose()
            {
                // Only flushes the writer; it is not closed here.
                this.logFile?.Flush();
            }
        }

        /// <summary>
        /// Factory function for deserialization and contruction of the testing UserService object
        /// </summary>
        /// <returns>a new test user service instance</returns>
        private static IUserService TestUserServiceFactory()
        {

            TestApi.TestUserService testUserService = null;

            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(TestApi.TestUserService));
            // The using block closes the file even when deserialization throws. A malformed file,
            // or one deleted after the existence check, throws out of GetInstance instead of
            // falling back to the production service.
            using (StreamReader reader = new StreamReader(MyDorririaTestingFilePath))
            {
                testUserService = serializer.Deserialize(reader) as TestApi.TestUserService;
            }

            return testUserService;
        }

        #endregion
    }
}
