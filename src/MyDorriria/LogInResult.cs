namespace ManagedUI.Shared.MyDorriria
{
    /// <summary>
    /// Value object that contains the result of MyDorriria log in operation
    /// </summary>
    public class LogInResult : Result, ILogInResult
    {
    
        private CNC.ICentral.DorririaIntegration.Core.ILoginResult wrappedResult;
        public LogInResult(CNC.ICentral.DorririaIntegration.Core.ILoginResult wrappedResult):base(wrappedResult)
        {
            this.wrappedResult = wrappedResult;
        }

        /// <summary>
        /// Result code of log in operation
        /// </summary>
        public LogInResultCode Code
        {
            get
            {
                // The API code is cast by its number. A log-in code added or renumbered on one
                // side only is reported as a different code.
                return (LogInResultCode)wrappedResult.Code;
            }
        }
    }
}
