using CNC.ICentral.DorririaIntegration.Core;


namespace ManagedUI.Shared.MyDorriria
{
    /// <summary>
    /// Value object that contains the result of MyDorriria Unlink operation
    /// </summary>
    public class UnlinkResult : Result, IUnlinkResult
    {
        private CNC.ICentral.DorririaIntegration.Core.IUnlinkResult wrappedResult;

        public UnlinkResult(CNC.ICentral.DorririaIntegration.Core.IUnlinkResult wrappedResult ):base(wrappedResult)
        {
            this.wrappedResult = wrappedResult;
        }

        /// <summary>
        /// Result code of Unlink operation
        /// </summary>
        public UnlinkResultCode Code
        {
            get
            {
                // The code is cast by its numeric value, so each unlink code must have the same
                // value in both enums.
                return (UnlinkResultCode)wrappedResult.Code;
            }
        }
    }
}
