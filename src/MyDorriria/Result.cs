using System.Collections.Generic;

namespace ManagedUI.Shared.MyDorriria
{
    /// <summary>
    /// Value object that contains the result of an operation in the MyDorriria API
    /// </summary>
    public class Result : IResult
    {
        private CNC.ICentral.DorririaIntegration.Core.IResult wrappedResult;

        /// <summary>
        /// Every member reads straight through to the wrapped API result and nothing is stored
        /// here. A null argument is accepted here and only fails when a property is first read.
        /// </summary>
        public Result(CNC.ICentral.DorririaIntegration.Core.IResult wrappedResult)
        {
            this.wrappedResult = wrappedResult;
        }

        /// <summary>
        /// Any error messages that are reported back as part of the result
        /// </summary>
        public IReadOnlyList<string> ErrorStrings
        {
            get
            {
                return wrappedResult.ErrorStrings;
            }
        }

        /// <summary>
        /// True if operation succeeded
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                return wrappedResult.IsSuccess;
            }
        }
    }
}
