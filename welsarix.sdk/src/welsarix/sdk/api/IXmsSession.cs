/*
 * Downloads delivery documents, creates and sends messages, manages folders, acts on existing
 * messages, queries message and delivery details, and updates message flags, folders and tracking
 * keys. A send goes through xaMessageCreate, which returns an IXmsRequest to fill in, and then
 * xaMessageSend, which takes that request back and returns a string. Each per-message action,
 * query and update comes in two forms, one taking a string message id and one an int message
 * number. Outcomes are read through ResultCode, ResultInfo and ResultInfoEx.
 */
using System.IO;

using welsarix.sdk.enums;
using static welsarix.sdk.udt.XMS.MESSAGE;
using static welsarix.sdk.udt.XMS.DELIVERY;

namespace welsarix.sdk.api
{
	public interface IXmsSession
	{
		int ResultCode { get; }
		string ResultInfo { get; }
		string ResultInfoEx { get; }

		/// <summary>
		/// A download names its delivery in one of three ways: a message id plus a delivery number,
		/// a message number plus a delivery number, or a delivery id alone. It writes to a file
		/// path, an out byte array or a stream, which gives nine overloads.
		/// </summary>
		void xaDocumentDownload(string sMessageId, int nDeliveryNumber, string sDownloadType, int nStartPageIndex, string sOutputFile);
		void xaDocumentDownload(string sMessageId, int nDeliveryNumber, string sDownloadType, int nStartPageIndex, out byte[] xOutputData);
		void xaDocumentDownload(string sMessageId, int nDeliveryNumber, string sDownloadType, int nStartPageIndex, Stream xOutputStream);

		void xaDocumentDownload(int nMessageNumber, int nDeliveryNumber, string sDownloadType, int nStartPageIndex, string sOutputFile);
		void xaDocumentDownload(int nMessageNumber, int nDeliveryNumber, string sDownloadType, int nStartPageIndex, out byte[] xOutputData);
		void xaDocumentDownload(int nMessageNumber, int nDeliveryNumber, string sDownloadType, int nStartPageIndex, Stream xOutputStream);

		void xaDocumentDownload(string sDeliveryId, string sDownloadType, int nStartPageIndex, string sOutputFile);
		void xaDocumentDownload(string sDeliveryId, string sDownloadType, int nStartPageIndex, out byte[] xOutputData);
		void xaDocumentDownload(string sDeliveryId, string sDownloadType, int nStartPageIndex, Stream xOutputStream);

		/// <summary>
		/// These nine repeat the set above with an nExcludePageIndex after nStartPageIndex, for
		/// eighteen download overloads in all.
		/// </summary>
		void xaDocumentDownload(string sMessageId, int nDeliveryNumber, string sDownloadType, int nStartPageIndex, int nExcludePageIndex, string sOutputFile);
		void xaDocumentDownload(string sMessageId, int nDeliveryNumber, string sDownloadType, int nStartPageIndex, int nExcludePageIndex, out byte[] xOutputData);
		void xaDocumentDownload(string sMessageId, int nDeliveryNumber, string sDownloadType, int nStartPageIndex, int nExcludePageIndex, Stream xOutputStream);

		void xaDocumentDownload(int nMessageNumber, int nDeliveryNumber, string sDownloadType, int nStartPageIndex, int nExcludePageIndex, string sOutputFile);
		void xaDocumentDownload(int nMessageNumber, int nDeliveryNumber, string sDownloadType, int nStartPageIndex, int nExcludePageIndex, out byte[] xOutputData);
		void xaDocumentDownload(int nMessageNumber, int nDeliveryNumber, string sDownloadType, int nStartPageIndex, int nExcludePageIndex, Stream xOutputStream);

		void xaDocumentDownload(string sDeliveryId, string sDownloadType, int nStartPageIndex, int nExcludePageIndex, string sOutputFile);
		void xaDocumentDownload(string sDeliveryId, string sDownloadType, int nStartPageIndex, int nExcludePageIndex, out byte[] xOutputData);
		void xaDocumentDownload(string sDeliveryId, string sDownloadType, int nStartPageIndex, int nExcludePageIndex, Stream xOutputStream);

		/// <summary>
		/// Each xaMessageCreate overload adds one argument to the one before: subject, notes,
		/// tracking key, schedule date-time, then an int priority.
		/// </summary>
		IXmsRequest xaMessageCreate();
		IXmsRequest xaMessageCreate(string sSubject);
		IXmsRequest xaMessageCreate(string sSubject, string sNotes);
		IXmsRequest xaMessageCreate(string sSubject, string sNotes, string sTrackingKey);
		/// <summary>
		/// The schedule date-time is a plain string, and the interface fixes no format for it; the
		/// same holds for sNewDateTime and for the date ranges in the list queries.
		/// </summary>
		IXmsRequest xaMessageCreate(string sSubject, string sNotes, string sTrackingKey, string sScheduleDateTime);
		IXmsRequest xaMessageCreate(string sSubject, string sNotes, string sTrackingKey, string sScheduleDateTime, int nPriority);

		string xaMessageSend(IXmsRequest xRequest);

		/// <summary>
		/// Folder operations take only a name, and xaFolderVerify is the only one that returns a
		/// value, a bool.
		/// </summary>
		void xaFolderCreate(string sFolderName);
		void xaFolderDelete(string sFolderName);
		void xaFolderDeleteAll();
		bool xaFolderVerify(string sFolderName);

		void xaMessageCancel(string sMessageId);
		void xaMessageCancel(int nMessageNumber);

		void xaMessageHold(string sMessageId);
		void xaMessageHold(int nMessageNumber);

		void xaMessageRelease(string sMessageId);
		void xaMessageRelease(int nMessageNumber);

		void xaMessageReschedule(string sMessageId, string sNewDateTime);
		void xaMessageReschedule(int nMessageNumber, string sNewDateTime);

		void xaMessageDelete(string sMessageId, bool bPermanent);
		void xaMessageDelete(int nMessageNumber, bool bPermanent);

		IXmsMessage xqMessageInfo(string sMessageId);
		IXmsMessage xqMessageInfo(int nMessageNumber);

		/// <summary>
		/// Delivery info accepts the same three identifying forms as xaDocumentDownload.
		/// </summary>
		IXmsDelivery xqDeliveryInfo(string sDeliveryId);
		IXmsDelivery xqDeliveryInfo(string sMessageId, int nDeliveryNumber);
		IXmsDelivery xqDeliveryInfo(int nMessageNumber, int nDeliveryNumber);

		/// <summary>
		/// The four list overloads combine an optional start and end date-time pair with an
		/// optional processed flag. All of them end with the sort order and nMaxResults and return
		/// a string array.
		/// </summary>
		string[] xqMessageList(
			string sFolderName,
			bool bIsSystemFolder,
			bool bSortDecending,
			int nMaxResults);

		string[] xqMessageList(
			string sFolderName,
			bool bIsSystemFolder,
			bool bProcessedFlag,
			bool bSortDecending,
			int nMaxResults);

		string[] xqMessageList(
			string sFolderName,
			bool bIsSystemFolder,
			string sStartDateTime,
			string sEndDateTime,
			bool bSortDecending,
			int nMaxResults);

		string[] xqMessageList(
			string sFolderName,
			bool bIsSystemFolder,
			string sStartDateTime,
			string sEndDateTime,
			bool bProcessedFlag,
			bool bSortDecending,
			int nMaxResults);

		string[] xqFolderList();

		/// <summary>
		/// bProcessedFlag also appears in the list filters and in the three-argument
		/// xuMessageFolder overloads.
		/// </summary>
		void xuMessageProcessed(string sMessageId, bool bProcessedFlag);
		void xuMessageProcessed(int nMessageNumber, bool bProcessedFlag);

		void xuMessageFolder(string sMessageId, string sFolderName);
		void xuMessageFolder(string sMessageId, string sFolderName, bool bProcessedFlag);

		void xuMessageFolder(int nMessageNumber, string sFolderName);
		void xuMessageFolder(int nMessageNumber, string sFolderName, bool bProcessedFlag);

		void xuMessageTrackingKey(string sMessageId, string sTrackingKey);
		void xuMessageTrackingKey(int nMessageNumber, string sTrackingKey);
	} //end interface
}
