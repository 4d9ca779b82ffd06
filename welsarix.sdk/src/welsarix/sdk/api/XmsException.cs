using System;

namespace welsarix.sdk.api
{
    /// <summary>
    /// The XmsException class inherits from Exception, is used to throw exceptions if the result-code is an error code and the ResultInfoEx method is not used.
    /// </summary>
    public class XmsException : Exception
    {
        private int mnCode = 0;
        /// <summary>
        /// Both constructors overwrite these defaults, so 0 and an empty string appear only if a
        /// caller passes them.
        /// </summary>
        private string msInfo = "";


        /// <summary>
        /// Gets the number code associated with XmsApi result codes.
        /// </summary>
        /// <value>The code.</value>
        public int Code
        {
            get { return mnCode; }
        }


        /// <summary>
        /// Gets the basic information string associated with XmsApi result codes.
        /// </summary>
        /// <value>The info.</value>
        public string Info
        {
            get { return msInfo; }
        }


        /// <summary>
        /// The XmsException constructor takes the result code and info string to create an exception for use in NET code calling xmsApi interface instances.
        /// </summary>
        /// <param name="nCode"></param>
        /// <param name="sInfo"></param>
        internal XmsException(int nCode, string sInfo) : base(sInfo)
        {
            // Info keeps sInfo exactly, so a null sInfo gives a null Info while Message falls back
            // to the framework's default text.
            mnCode = nCode;
            msInfo = sInfo;
        }


        /// <summary>
        /// The XmsException constructor takes the result code, info string and inner exception to create an exception for use in NET code calling xmsApi interface instances.
        /// </summary>
        /// <param name="nCode"></param>
        /// <param name="sInfo"></param>
        /// <param name="xInnerException"></param>
        internal XmsException(int nCode, string sInfo, Exception xInnerException) : base(sInfo, xInnerException)
        {
            // The same rule applies here; only the base class keeps the inner exception.
            mnCode = nCode;
            msInfo = sInfo;
        }
    }
}
