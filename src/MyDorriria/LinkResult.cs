using CNC.ICentral.DorririaIntegration.Core;

namespace ManagedUI.Shared.MyDorriria
{
    /// <summary>
    /// Value object that contains the result of MyDorriria link operation
    /// </summary>
    public class LinkResult : Result, ILinkResult
    {
        private CNC.ICentral.DorririaIntegration.Core.ILinkResult wrappedResult;

        public LinkResult(CNC.ICentral.DorririaIntegration.Core.ILinkResult wrappedResult):base(wrappedResult)
        {
            this.wrappedResult = wrappedResult;
        }

        /// <summary>
        /// Result code of link operation
        /// </summary>
        public LinkResultCode Code
        {
            get
            {
                // The cast keeps the numeric value of the API code. Each link code must therefore
                // have the same value in both enums, or callers see the wrong code.
                return (LinkResultCode)wrappedResult.Code;
            }
        }

    }
}
