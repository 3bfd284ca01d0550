/*
 * Base class for the XML-serializable test results. Every new instance starts successful with an
 * empty error list, and both members are XmlIgnore, so test data files never set them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ManagedUI.Shared.MyDorriria.TestApi
{
    using CNC.ICentral.DorririaIntegration.Core;
    /// <summary>
    /// Test version of result
    /// </summary>
    [XmlRoot]
    public class TestResult : IResult
    {
        public TestResult()
        {
            this.ErrorStrings = new List<string>();
            this.IsSuccess = true;
        }

        [XmlIgnore]
        public IReadOnlyList<string> ErrorStrings { get; private set; }

        [XmlIgnore]
        public bool IsSuccess { get; set; }
    }


}
