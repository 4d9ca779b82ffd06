using System;

using welsarix.sdk.udt;

namespace welsarix.sdk.api
{
    /// <summary>
    /// The XmsApi static xmsApi class is used to create an XmsSession instance. An XmsSession is used to communicate with an xmsServer instance. It can be used to send documents, assign delivery managers, and query information. xmsApi runs in the same context of the calling application.
    /// </summary>
    public class XmsApi
    {
        /// <summary>
        /// The values are reached through static properties rather than public constants, so other
        /// assemblies read the current value without being recompiled.
        /// </summary>
        private const string msBUILD = "2004051501";
        private const string msVERSION = "4360";
        /// <summary>
        /// The path ends in the same number as msVERSION, but the two are separate literals. A
        /// version change must update both, or sessions built from server and port will keep
        /// calling the old path.
        /// </summary>
        private const string msWEBSERVICE = "apps/webService/xmsApi/4360";

        /// <summary>
        /// Gets the build number.
        /// </summary>
        /// <value>The build number.</value>
        public static string BUILD
        {
            get { return msBUILD; }
        }

        /// <summary>
        /// Gets the version string.
        /// </summary>
        /// <value>The version string.</value>
        public static string VERSION
        {
            get { return msVERSION; }
        }

        /// <summary>
        /// Gets the webservice string.
        /// </summary>
        /// <value>The webservice string.</value>
        public static string WEBSERVICE
        {
            get { return msWEBSERVICE; }
        }


        /// <summary>
        /// The createSession method is used to create an instance of an IXmsSession interface. An IXmsSession instance created will communicate with an xmsServer instance over the Internet. This provides maximum flexibility and minimizes the installation of additional xml components or software. Exceptions will not be thrown and the result of method calls will be by ResultInfoEx.
        /// </summary>
        /// <param name="sServer"></param>
        /// <param name="nPort"></param>
        /// <param name="sUsername"></param>
        /// <param name="sPassword"></param>
        /// <returns></returns>
        public static IXmsSession createSession(string sServer, int nPort, string sUsername, string sPassword)
        {
            string sWebService;

            // The scheme is fixed to http here. Callers needing another scheme or path must build
            // the address themselves and use an overload taking sWebService.
            sWebService = galrania.xfiles.XNet.httpFormatUrl("http", sServer, nPort, msWEBSERVICE);
            // This always passes false, so the session reports failures through ResultInfoEx
            // instead of throwing.
            return new XmsSession(sWebService, sUsername, sPassword, false);
        }


        /// <summary>
        /// The createSession method is used to create an instance of an IXmsSession interface. An IXmsSession instance created will communicate with an xmsServer instance over the Internet. This provides maximum flexibility and minimizes the installation of additional xml components or software. Exceptions will not be thrown and the result of method calls will be by ResultInfoEx.
        /// </summary>
        /// <param name="sWebService"></param>
        /// <param name="sUsername"></param>
        /// <param name="sPassword"></param>
        /// <returns></returns>
        public static IXmsSession createSession(string sWebService, string sUsername, string sPassword)
        {
            // sWebService is passed on unchanged, with nothing added to it, so it must already be
            // the complete address of the web service.
            return new XmsSession(sWebService, sUsername, sPassword, false);
        }



        /// <summary>
        /// The createSession method is used to create an instance of an IXmsSession interface. An IXmsSession instance created will communicate with an xmsServer instance over the Internet. This provides maximum flexibility and minimizes the installation of additional xml components or software. If bUseExceptions is false, exceptions will not be thrown and the result of method calls will be by ResultInfoEx.
        /// </summary>
        /// <param name="sServer"></param>
        /// <param name="nPort"></param>
        /// <param name="sUsername"></param>
        /// <param name="sPassword"></param>
        /// <param name="bUseExceptions"></param>
        /// <returns></returns>
        public static IXmsSession createSession(string sServer, int nPort, string sUsername, string sPassword, bool bUseExceptions)
        {
            string sWebService;

            // The address is built the same way as in the overload without bUseExceptions; only
            // the error reporting mode differs.
            sWebService = galrania.xfiles.XNet.httpFormatUrl("http", sServer, nPort, msWEBSERVICE);
            return new XmsSession(sWebService, sUsername, sPassword, bUseExceptions);
        }


        /// <summary>
        /// The createSession method is used to create an instance of an IXmsSession interface. An IXmsSession instance created will communicate with an xmsServer instance over the Internet. This provides maximum flexibility and minimizes the installation of additional xml components or software. If bUseExceptions is false, exceptions will not be thrown and the result of method calls will be by ResultInfoEx.
        /// </summary>
        /// <param name="sWebService"></param>
        /// <param name="sUsername"></param>
        /// <param name="sPassword"></param>
        /// <param name="bUseExceptions"></param>
        /// <returns></returns>
        public static IXmsSession createSession(string sWebService, string sUsername, string sPassword, bool bUseExceptions)
        {
            return new XmsSession(sWebService, sUsername, sPassword, bUseExceptions);
        }


        /// <summary>
        /// Creates an IXmsRenderer instance used to handle document conversion operations. The returned IXmsRenderer interface can be used to convert PDF documents to TIF images used by the IXmsRequest.addDocumentFromFile method. Exceptions will not be thrown and the result of method calls will be by ResultInfoEx.
        /// </summary>
        /// <returns></returns>
        public static IXmsRenderer createRenderer()
        {
            // This always passes false, so the renderer reports results through ResultInfoEx
            // rather than throwing.
            return new XmsRenderer(false);
        }


        /// <summary>
        /// Creates an IXmsRenderer instance used to handle document conversion operations. The returned IXmsRenderer interface can be used to convert PDF documents to TIF images used by the IXmsRequest.addDocumentFromFile method. If bUseExceptions is false, exceptions will not be thrown and the result of method calls will be by ResultInfoEx.
        /// </summary>
        /// <param name="bUseExceptions"></param>
        /// <returns></returns>
        public static IXmsRenderer createRenderer(bool bUseExceptions)
        {
            return new XmsRenderer(bUseExceptions);
        }



        /// <summary>
        /// The convertDateTime method converts valid xmsApi DateTime solution string values in to standard .NET DateTime struct.
        /// </summary>
        /// <param name="sDateTime"></param>
        /// <returns></returns>
        public static DateTime convertDateTime(string sDateTime)
        {
            // Accepted formats and the response to an invalid string are left to
            // XDateTime.convert; this method adds no checks of its own.
            return galrania.xfiles.XDateTime.convert(sDateTime);
        }


        /// <summary>
        /// The convertDateTime method converts a standard .NET DateTime in to a valid xmsApi solution DateTime string.
        /// </summary>
        /// <param name="xDateTime"></param>
        /// <returns></returns>
        public static string convertDateTime(DateTime xDateTime)
        {
            // A DateTime argument selects this overload, and the form of the returned string is
            // decided by XDateTime.convert.
            return galrania.xfiles.XDateTime.convert(xDateTime);
        }
    }
}
