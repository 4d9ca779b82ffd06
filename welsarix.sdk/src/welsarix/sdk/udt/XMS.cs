/*
 * Defines the data shapes the XMS API hands back: a result record with a code and messages,
 * renderer output counts, and nested trees describing a delivery and a message. It also defines
 * shared contact, address and string-property types. The classes carry fields only, and nested
 * parts are created in field initializers or the DELIVERY constructor, so a new object has no null
 * branches and its strings start empty. Delivery and message parts sit in internal fields, and
 * PROPERTY.add is internal, so only code in the same assembly fills them.
 */
using System.Collections;

namespace welsarix.sdk.udt
{
    public class XMS
    {
        /// Common return codes
        public class RC
        { public const int   SUCCESS    = 0;
          /// <summary>
          /// Same values as XRC in galrania.xfiles, so codes passed through from that layer compare
          /// equal to these.
          /// </summary>
          public const int   INFO       = 100000000;
          public const int   WARNING    = 200000000;
          public const int   ERROR      = 400000000;
          public const int   EXCEPTION  = 800000000; }
        
        /// The return object of most XMS method calls
        public class RESULT
        { internal void init() { nCode=0; sInfo=""; sInfoEx=""; sStatus=""; nWorktime=0; }
          /// <summary>
          /// Each update overload sets the code, stores the texts it is given, clears the rest and
          /// returns the code, so a caller can record and return in one statement. nWorktime is
          /// left as it was; only init zeroes it.
          /// </summary>
          internal int update( int pCode )                                   { nCode=pCode; sInfo=""; sInfoEx=""; sStatus=""; return nCode; }
          internal int update( int pCode, string pInfo )                     { nCode=pCode; sInfo=pInfo; sInfoEx=""; sStatus=""; return nCode; }
          internal int update( int pCode, string pInfo, string pInfoEx )     { nCode=pCode; sInfo=pInfo; sInfoEx=pInfoEx; sStatus=""; return nCode; }
          internal int update( int pCode, string pInfo, string pInfoEx, string pStatus )  { nCode=pCode; sInfo=pInfo; sInfoEx=pInfoEx; sStatus=pStatus; return nCode; }
          public int    nCode      = 0;      // SUCCESS, ERROR, etc
          public string sInfo      = "";     // friendly message
          public string sInfoEx    = "";     // more details
          public string sStatus    = "";
          public int    nWorktime  = 0;  }

        /// Return value of XMS Renderer methods
	    public class RENDERER
	    { public RENDERER() {}
          public class OUTPUT
          { public int nWorkTime=0;
            public int nPageCount=0; } }

        /// An XMS delivery object
	    public class DELIVERY
        { internal DELIVERY( int nDocumentCount, int nBarcodeCount )
          { if( nDocumentCount<0 ) nDocumentCount=0;
            // Negative counts are clamped to zero before the arrays are sized, so DELIVERY(-3, 2)
            // gets no document slots and two barcode slots.
            if( nBarcodeCount <0 ) nBarcodeCount =0;
            xInfo      = new XMS.DELIVERY.INFO();
            xStatus    = new XMS.DELIVERY.STATUS();
            xSender    = new XMS.DELIVERY.SENDER();
            xReceiver  = new XMS.DELIVERY.RECEIVER();
            xOwner     = new XMS.DELIVERY.OWNER();
            xMessage   = new XMS.DELIVERY.MESSAGE();
            xTransmission = new XMS.DELIVERY.TRANSMISSION();
            xCustom    = new XMS.DELIVERY.CUSTOM();
            // INFO.nDocumentCount and nBarcodeCount are not set from these counts and stay 0 until
            // they are filled.
            zDocument = new XMS.DELIVERY.DOCUMENT[nDocumentCount];
            zBarcode  = new XMS.DELIVERY.BARCODE[nBarcodeCount];
            // Every slot gets its own object, so callers can index into the arrays without null
            // checks.
            for( int i=0; i<zDocument.Length; i++) zDocument[i]=new XMS.DELIVERY.DOCUMENT();
            for( int i=0; i<zBarcode.Length;  i++) zBarcode[i] =new XMS.DELIVERY.BARCODE();
          }
	      /// <summary>
	      /// Holds free-form string pairs for the delivery; see PROPERTY for the lookup rules.
	      /// </summary>
	      public class CUSTOM
          { public XMS.PROPERTY zProperty = new XMS.PROPERTY(); }
	      public class INFO
          { public string sID           ="";
            public int    nNumber       =0;
            /// <summary>
            /// Timestamps are kept as strings, and nothing here parses them.
            /// </summary>
            public XMS.DELIVERY.INFO.DATETIME xDateTime = new XMS.DELIVERY.INFO.DATETIME();
            public string sAddressType  ="";
            public string sDirection    ="";
            public int    nPageCount    =0;
            public int    nDocumentCount=0;
            public int    nBarcodeCount =0;
            public string sBillingCode  ="";
            public class DATETIME
            { public string sCreated    ="";
              public string sCompleted  =""; } }
	      public class STATUS
          { public XMS.DELIVERY.STATUS.WORKFLOW xWorkflow = new XMS.DELIVERY.STATUS.WORKFLOW();
            public string sLabel          ="";
            /// <summary>
            /// The status flags are independent; nothing keeps bIsComplete and bIsSuccess
            /// consistent with each other.
            /// </summary>
            public bool   bIsComplete     =false;
            public bool   bIsSuccess      =false;
            public bool   bIsOnHold       =false;
            public bool   bIsTransmitting =false;
            public int    nErrorCode      =0;
            public string sErrorInfo      ="";
            /// <summary>
            /// The attempt count and limit are separate ints; nothing here keeps nAttemptCount at
            /// or below nMaxAttempts.
            /// </summary>
            public int    nAttemptCount   =0;
            public int    nMaxAttempts    =0;
            /// <summary>
            /// First, next and last attempt times, also held as strings.
            /// </summary>
            public XMS.DELIVERY.STATUS.DATETIME xDateTime=new XMS.DELIVERY.STATUS.DATETIME();
            public class DATETIME
            { public string sFirstAttempt ="";
              public string sNextAttempt  ="";
              public string sLastAttempt  =""; }
            public class WORKFLOW
            { public string sStage=""; } }
	      /// <summary>
	      /// SENDER and RECEIVER have the same shape but separate nested FAX classes, so a value of
	      /// one cannot be assigned to the other's field.
	      /// </summary>
	      public class SENDER
          { public XMS.CONTACT xContact = new XMS.CONTACT();
            public XMS.ADDRESS xAddress = new XMS.ADDRESS();
            public XMS.DELIVERY.SENDER.FAX xFax = new XMS.DELIVERY.SENDER.FAX();
            public class FAX
            { public string sCPN     =""; 
              public string sCSID    =""; } }
	      public class RECEIVER
          { public XMS.CONTACT xContact = new XMS.CONTACT();
            public XMS.ADDRESS xAddress = new XMS.ADDRESS();
            public XMS.DELIVERY.RECEIVER.FAX xFax = new XMS.DELIVERY.RECEIVER.FAX();
            public class FAX
            { public string sCPN     =""; 
              public string sCSID    =""; } }
	      public class OWNER
          { public string sUserId   =""; 
            public string sUserName =""; 
            public string sDomain   =""; } 
	      public class MESSAGE
          { public string sID           ="";
            public int    nNumber       =0;
            public string sStatus       ="";
            public string sTrackingKey  ="";
            public string sNotes        =""; 
            public string sSubject      =""; }
	      /// <summary>
	      /// Per-call fax and ISDN details, both created along with the delivery.
	      /// </summary>
	      public class TRANSMISSION
          { public XMS.DELIVERY.TRANSMISSION.FAX  xFax  = new XMS.DELIVERY.TRANSMISSION.FAX();
            public XMS.DELIVERY.TRANSMISSION.ISDN xISDN = new XMS.DELIVERY.TRANSMISSION.ISDN();
            public class FAX 
            { public int  nResultCode         =0;
              public int  nErrorCode          =0;
              public int  nBarcodeCount       =0;
              public int  nCallDuration       =0;
              public int  nCallRelease        =0;
              public int  nCallSetup          =0;
              public int  nCallTraining       =0;
              public string sCallType         ="";
              public string sDateTime         ="";
              public string sDialString       ="";
              public int  nDocumentCount      =0;
              public string sLocalCsid        ="";
              public string sLocalNumber      ="";
              public string sLocalCallerId    ="";
              public string sLocalSubAddress  ="";
              public int  nPageCount          =0;
              public string sRedirectInfo     ="";
              public string sRedirectNumber   ="";
              public string sRedirectReason   ="";
              public string sRemoteCsid       ="";
              public string sRemoteNumber     ="";
              public string sRemoteCallerId   ="";
              public string sRemoteSubAddress ="";
              public string sRoutingDigits    ="";
              public string sRoutingPrefix    ="";
              public string sRoutingSuffix    ="";
              public string sTelcoCarrier     ="";
              public string sTelcoCircuit     ="";
              public string sTelcoPort        ="";
              public string sTelcoPortId      ="";
              public string sTelcoRateCode    ="";
              public string sTelcoService     ="";
              public string sTransmitCompression ="";
              public int  nTransmitDelay      =0;
              public string sTransmitDtmf     =""; 
              public int  nTransmitDuration   =0;
              public string sTransmitEcm      ="";
              public int  nTransmitPagesBad   =0;
              public int  nTransmitPagesTotal =0;
              public string sTransmitProtocol ="";
              public string sTransmitSpeed    ="";
              public string sTransmitMode     ="";
            }
            public class ISDN
            { public int    nCauseCode      =0;
              public int    nDiagnosticByte =0; } }
	      /// <summary>
	      /// One object per document slot created by the constructor; both paths start empty.
	      /// </summary>
	      public class DOCUMENT
          { public string sServerName = "";
            public string sLocalPath  = ""; }
	      public class BARCODE
          { public int    nX      =0;
            public int    nY      =0;
            public int    nWidth  =0;
            public int    nHeight =0;
            public int    nGrade  =0;
            public int    nPage   =0;
            public string sType   ="";
            public string sData   =""; }
          
          /// <summary>
          /// Internal, so code outside this assembly cannot reach the delivery's parts through
          /// these fields.
          /// </summary>
          internal XMS.DELIVERY.INFO      xInfo;
	      internal XMS.DELIVERY.STATUS    xStatus;
	      internal XMS.DELIVERY.SENDER    xSender;
	      internal XMS.DELIVERY.RECEIVER  xReceiver;
	      internal XMS.DELIVERY.OWNER     xOwner;
	      internal XMS.DELIVERY.MESSAGE   xMessage;
	      internal XMS.DELIVERY.TRANSMISSION xTransmission;
	      internal XMS.DELIVERY.CUSTOM    xCustom;
	      /// <summary>
	      /// Lengths match the clamped constructor counts.
	      /// </summary>
	      internal XMS.DELIVERY.DOCUMENT[] zDocument;
	      internal XMS.DELIVERY.BARCODE[]  zBarcode;  }

      /// An XMS message object
      public class MESSAGE
      {
	      /// <summary>
	      /// Unlike DELIVERY, a MESSAGE has a public constructor and builds its parts in field
	      /// initializers, so new MESSAGE() is ready to fill. It carries no document or barcode
	      /// arrays.
	      /// </summary>
	      public MESSAGE() {}

		  public class CUSTOM
		  { public XMS.PROPERTY zProperty = new XMS.PROPERTY(); }

		  public class INFO
		  { public string sID               = "";
			public int    nNumber           = 0;
			public int    nPriority         = 0;
			/// <summary>
			/// Created, scheduled and completed times, held as strings.
			/// </summary>
			public XMS.MESSAGE.INFO.DATETIME xDateTime=new XMS.MESSAGE.INFO.DATETIME();
			public string sDirection        = "";
			public int    nPageCount        = 0;
			public int    nDocumentCount    = 0;
			/// <summary>
			/// A count only; a message holds no list of its deliveries.
			/// </summary>
			public int    nDeliveryCount    = 0;
			public int    nAttemptCount     = 0;
			public string sTrackingKey      = "";
			public string sSubject          = "";
			public string sNotes            = "";
			public string sBillingCode      = "";
			public class DATETIME
			{ public string sCreated        = "";
			  public string sScheduled      = "";
			  public string sCompleted      = ""; }
			}

		  public class STATUS
          { public XMS.MESSAGE.STATUS.WORKFLOW xWorkflow = new XMS.MESSAGE.STATUS.WORKFLOW();
			public string sLabel            = "";
		    /// <summary>
		    /// A bare int with no range enforced.
		    /// </summary>
		    public int    nPercent          = 0;
            public bool   bIsComplete       = false;
            public bool   bIsSuccess        = false;
            public bool   bIsOnHold         = false;
            public bool   bIsTransmitting   = false;
            public int    nErrorCode        = 0;
            public string sErrorInfo        = "";
            public string sErrorInfoEx      = "";
            public class WORKFLOW
            { public string sStage          = ""; } }

          public class OWNER
          { public string sUserId         = "";
            public string sUserName       = "";
            public string sDomain         = ""; }

		  public class OPTIONS
		  { public XMS.MESSAGE.OPTIONS.FAX xFax = new XMS.MESSAGE.OPTIONS.FAX();
		    public class FAX
            { public string sColor          = "";
			  public string sCSID           = "";
			  public string sCPN            = "";
			  public string sHeader         = "";
			  public string sFooter         = "";
			  public string sProtocol       = "";
			  public string sResolution     = "";
			  public string sSpeed          = "";
            }
		  }

	      /// <summary>
	      /// Four independent booleans, all false on a new message.
	      /// </summary>
	      public class FLAGS
          {	public bool   bProcessed      = false;      
            public bool   bMarkedForDelete= false;
            public bool   bAccessed       = false;
            public bool   bAcknowledged   = false; }

	      /// <summary>
	      /// Unlike DELIVERY.SENDER, the message sender holds only a contact.
	      /// </summary>
	      public class SENDER
          { public XMS.CONTACT xContact = new XMS.CONTACT(); }

		  /// <summary>
		  /// Created here rather than in the constructor, so every new MESSAGE starts with all
		  /// seven parts.
		  /// </summary>
		  internal XMS.MESSAGE.INFO      xInfo    = new XMS.MESSAGE.INFO();
	      internal XMS.MESSAGE.STATUS    xStatus  = new XMS.MESSAGE.STATUS();
		  internal XMS.MESSAGE.SENDER    xSender  = new XMS.MESSAGE.SENDER();
		  internal XMS.MESSAGE.OWNER     xOwner   = new XMS.MESSAGE.OWNER();
	      internal XMS.MESSAGE.OPTIONS   xOptions = new XMS.MESSAGE.OPTIONS();
	      internal XMS.MESSAGE.FLAGS     xFlags   = new XMS.MESSAGE.FLAGS(); 
	      internal XMS.MESSAGE.CUSTOM    xCustom  = new XMS.MESSAGE.CUSTOM();  }

      /// An XMS Contact
      public class CONTACT
      { public string sName     = "";
        public string sCompany  = "";
        public string sPhone    = "";
        public string gardeTec      = "";
        public string sEmail    = ""; }

      /// An XMS Address
      public class ADDRESS
      { public string sType       = "";
        /// <summary>
        /// Several forms of one address are kept side by side, and nothing here derives one form
        /// from another.
        /// </summary>
        public string sCanonical  = "";
        public string sDisplay    = "";
        public string sRaw        = "";
        public string sCleansed   = "";
        public string sDocumentFormat="";
        /// <summary>
        /// Broken-out parts, created with the ADDRESS, so xComponent is set on a new object.
        /// </summary>
        public XMS.ADDRESS.COMPONENT xComponent = new XMS.ADDRESS.COMPONENT();
        public class COMPONENT
        { public bool   bRaw          = false;
          public string sAreaCode     = "";
          public string sCountryCode  = "";
          public string sServerName   = "";
          public string sLocalPath    = "";
          public string sAuthUsername = "";
          public string sAuthPassword = "";
          public string sAuthDomain   = "";
          public string sAuthType     = ""; } }

      /// A collection of property-value pairs
      public class PROPERTY : DictionaryBase
      { internal void add( string sKey, string sValue ) { if( sKey == null ) return; InnerHashtable[sKey]=sValue; }
        /// <summary>
        /// add skips a null key and replaces an existing entry, so the last value for a key wins.
        /// Reads never return null: a null key, a missing key or a stored null all give "", so
        /// callers cannot tell a missing key from an empty value.
        /// </summary>
        public string this[ string sKey ] { get {
          if( sKey==null ) return "";
          // Keys match case-sensitively under the Hashtable's default comparison, so "Name" and
          // "name" are separate entries.
          string xValue = (string) InnerHashtable[sKey];
          if( xValue==null ) return "";
          return xValue; } } }


    } // class XMS
} // namespace
