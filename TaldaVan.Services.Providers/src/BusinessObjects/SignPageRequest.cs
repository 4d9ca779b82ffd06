using System.IO;

namespace TaldaVan.BusinessObjects
{
    /// <summary>
    /// Where and how a signature is drawn on one page of a TIFF, and where the signed page goes.
    /// </summary>
    public class SignPageRequest
    {
        public string pInputFilePath;
        public int pInputPageIndex;
        public string pOutputFilePath;
        /// <summary>When set, the signed page is written here instead of pOutputFilePath.</summary>
        public Stream pOutputFileStream;
        public int pCanvasWidth;
        public int pCanvasHeight;
        public int pLocationX;
        public int pLocationY;
        public int pLocationWidth;
        public int pLocationHeight;
        public string pSignatureText;
        public string pFontName;
        public bool pFontBoldSetting;
        public bool pFontItalicSetting;
        public bool pFontUnderlineSetting;
        public bool pTransparencyFlag;
        public bool pEnableTrace;
        public string pSecurityLogoFilePath;
        public int pSecurityLogoPageIndex;
    }
}
