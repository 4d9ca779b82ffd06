/*
 * Offers the IXmsRenderer convert overloads for every pairing of input and output form: file path,
 * byte array or stream. It also exposes a result and page and work-time totals, read from two
 * private records. The convert bodies never touch those records. After any call, the result is
 * still the one the constructor set, and the totals are whatever a new RENDERER.OUTPUT holds.
 */
using System.IO;

using static welsarix.sdk.udt.XMS;

namespace welsarix.sdk.api
{
    internal class XmsRenderer : IXmsRenderer
    {
        /// <summary>
        /// ResultCode, ResultInfo and ResultInfoEx all read the same RESULT record.
        /// </summary>
        public int ResultCode { get { return mxResult.nCode; } }
        public string ResultInfo { get { return mxResult.sInfo; } }
        public string ResultInfoEx { get { return mxResult.sInfoEx; } }
        public int TotalPages { get { return mxOutput.nPageCount; } }
        public int TotalWorkTime { get { return mxOutput.nWorkTime; } }

        private bool mbExceptions = false;
        private RESULT mxResult = new RESULT();
        private RENDERER.OUTPUT mxOutput = new RENDERER.OUTPUT();

        public XmsRenderer(bool bUseExceptions)
        {
            mbExceptions = bUseExceptions;
            // Every instance reports this failure code and text from the moment it is created.
            // Callers see ResultCode RC.EXCEPTION whether or not they call convert.
            mxResult.update(RC.EXCEPTION, "failed to initialize renderer engine", "insufficient privileges");
        }

        public void convert(string sEngine, string sInputFile, string sOutputFile)
        {
        }

        public void convert(string sEngine, string sInputFile, out byte[] xOutputData)
        {
            // An out parameter must be assigned on every path, so callers get a zero-length array
            // rather than null.
            xOutputData = new byte[] { };
        }

        public void convert(string sEngine, string sInputFile, Stream xOutputStream)
        {
        }

        public void convert(string sEngine, byte[] xInputData, string sOutputFile)
        {
        }

        public void convert(string sEngine, byte[] xInputData, out byte[] xOutputData)
        {
            // As with the file-input overload, the output is a new empty array.
            xOutputData = new byte[] { };
        }

        public void convert(string sEngine, byte[] xInputData, Stream xOutputStream)
        {
        }

        public void convert(string sEngine, Stream xInputStream, string sOutputFile)
        {
        }

        public void convert(string sEngine, Stream xInputStream, out byte[] xOutputData)
        {
            xOutputData = new byte[] { };
        }

        public void convert(string sEngine, Stream xInputStream, Stream xOutputStream)
        {
        }
    }
}
