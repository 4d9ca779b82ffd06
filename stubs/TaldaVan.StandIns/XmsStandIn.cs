// Stand-in for the XMS fax server's web service (http://host:port/apps/webService/xmsApi/4360/*.aspx),
// an HttpListener on loopback (http://127.0.0.1:8092/ by default). It reads the SDK's multipart
// posts, checks xUsername / xPassword against the appSettings key "XmsUsers"
// ("name:password:fax;..."), keeps messages, folders and documents in memory, and answers the
// tag=value lines XmsSession parses (a missing download answers 404). It has no fax line: a message that is due is delivered at
// once, each fax delivery succeeding when its number has digits only (a fax to a user's own number
// also lands in that user's INBOX), each email delivery when its address has an "@". Barcodes are
// read from a document as the text after "BARCODE=" up to the next control character.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using galrania.xfiles;

namespace TaldaVan.StandIns
{
    public class XmsStandIn : IDisposable
    {
        private const int Failure = 400000000;
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        private class Field
        {
            public string Name;
            public string FileName;
            public byte[] Data;
            public string Text { get { return Latin1.GetString(Data); } }
        }

        private class Document
        {
            public string Name;
            public string Type;
            public byte[] Data;
            public bool FromRepository;
        }

        private class Delivery
        {
            public int Number;
            public string AddressType;
            public string Address;
            public string DocumentFormat;
            public string Name, Company, Phone, Fax, Email;
            public bool IsComplete, IsSuccess, Raw;
            public int ErrorCode;
            public string ErrorInfo = "";
        }

        private class Message
        {
            public int Number;
            public string Owner;
            public string Direction = "OUTBOUND";
            public string Subject, Notes, TrackingKey, Schedule = "";
            public int Priority;
            public string SenderName = "", SenderCompany = "", SenderPhone = "", SenderFax = "", SenderEmail = "";
            public string Csid = "", Cpn = "", Protocol = "", Resolution = "";
            public NameValueCollection Properties = new NameValueCollection();
            public List<Document> Documents = new List<Document>();
            public List<Delivery> Deliveries = new List<Delivery>();
            public string SystemFolder = "OUTBOX", UserFolder = "", Label = "PENDING";
            public bool OnHold, Processed, IsComplete, IsSuccess;
            public DateTime Created = DateTime.Now, Completed;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly List<Message> messages = new List<Message>();
        private readonly Dictionary<string, List<string>> folders = new Dictionary<string, List<string>>();
        private int lastNumber = 1000;

        /// <summary>Starts answering under the prefix, e.g. "http://127.0.0.1:8092/".</summary>
        public static XmsStandIn Start(string prefix)
        {
            XmsStandIn standIn = new XmsStandIn();
            standIn.listener.Prefixes.Add(prefix);
            standIn.listener.Start();
            new Thread(standIn.Serve) { IsBackground = true }.Start();
            return standIn;
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                byte[] reply;
                lock (messages)
                {
                    try
                    {
                        reply = Answer(Path.GetFileNameWithoutExtension(context.Request.Url.AbsolutePath), Read(context.Request), context.Response);
                    }
                    catch (Exception e)
                    {
                        reply = Result(800000000, "server error", e.Message, null);
                    }
                }
                context.Response.KeepAlive = false;
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        /// <summary>Splits a multipart/form-data body into its parts, in order.</summary>
        private static List<Field> Read(HttpListenerRequest request)
        {
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            string text = Latin1.GetString(body.ToArray());
            string boundary = "--" + request.ContentType.Substring(request.ContentType.IndexOf("boundary=") + 9);
            List<Field> fields = new List<Field>();
            foreach (string part in text.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int headerEnd = part.IndexOf("\r\n\r\n");
                if (headerEnd < 0) continue;
                string headers = part.Substring(0, headerEnd);
                string content = part.Substring(headerEnd + 4);
                if (content.EndsWith("\r\n")) content = content.Substring(0, content.Length - 2);
                fields.Add(new Field { Name = Attribute(headers, "name"), FileName = Attribute(headers, "filename"), Data = Latin1.GetBytes(content) });
            }
            return fields;
        }

        private static string Attribute(string headers, string name)
        {
            int start = headers.IndexOf("; " + name + "=\"");
            if (start < 0) return null;
            start += name.Length + 4;
            return headers.Substring(start, headers.IndexOf('"', start) - start);
        }

        private byte[] Answer(string call, List<Field> fields, HttpListenerResponse response)
        {
            Func<string, string> value = name => fields.Where(f => f.Name == name).Select(f => f.Text).LastOrDefault();
            string user = value("xUsername");
            if (!Users().Any(u => u[0] == user && u[1] == value("xPassword")))
            {
                return Result(Failure, "logon failed", "unknown user or wrong password", null);
            }
            NameValueCollection data = new NameValueCollection();
            Message message = Find(user, value);
            switch (call)
            {
                case "xaLogonVerify":
                    return Result(0, "logon verified", "", data);
                case "xaMessageSend":
                    message = Create(user, fields);
                    if (message.Deliveries.Count == 0) return Result(Failure + 3, "no recipients", "", data);
                    messages.Add(message);
                    Deliver(message);
                    return Result(0, message.Number.ToString(), "", data);
                case "xaFolderCreate":
                case "xaFolderDelete":
                case "xaFolderDeleteAll":
                case "xaFolderVerify":
                case "xqFolderList":
                    return Folder(call, user, value("xFolderName"));
                case "xqMessageList":
                    return List(user, value);
            }
            if (call == "xaDocumentDownload" && (message == null || DeliveryOf(message, value) == null))
            {
                response.StatusCode = 404;
                return new byte[0];
            }
            if (message == null) return Result(Failure + 1, "message not found", "", data);
            bool ended = message.IsComplete || message.SystemFolder == "CANCELLED" || message.SystemFolder == "TRASH";
            switch (call)
            {
                case "xaMessageHold":
                    if (ended) return Result(Failure + 4, "message cannot be held", "", data);
                    message.OnHold = true;
                    Move(message, "HOLD", "ON HOLD");
                    break;
                case "xaMessageRelease":
                    if (message.SystemFolder != "HOLD") return Result(Failure + 4, "message not held", "", data);
                    message.OnHold = false;
                    Deliver(message);
                    break;
                case "xaMessageCancel":
                    Move(message, "CANCELLED", "CANCELLED");
                    break;
                case "xaMessageReschedule":
                    if (ended) return Result(Failure + 4, "message cannot be rescheduled", "", data);
                    message.Schedule = value("xNewDateTime");
                    if (!message.OnHold && !message.IsComplete) Deliver(message);
                    break;
                case "xaMessageDelete":
                    if (value("xPermanent") == "1") messages.Remove(message);
                    else Move(message, "TRASH", message.Label);
                    break;
                case "xuMessageProcessed":
                    message.Processed = value("xProcessedFlag") == "1";
                    break;
                case "xuMessageTrackingKey":
                    message.TrackingKey = value("xTrackingKey");
                    break;
                case "xuMessageFolder":
                    if (!Folders(user).Contains(value("xFolderName"))) return Result(Failure + 2, "folder not found", "", data);
                    message.UserFolder = value("xFolderName");
                    if (value("xProcessedFlag") != null) message.Processed = value("xProcessedFlag") == "1";
                    break;
                case "xqMessageInfo":
                    MessageInfo(message, data);
                    break;
                case "xqDeliveryInfo":
                    Delivery delivery = DeliveryOf(message, value);
                    if (delivery == null) return Result(Failure + 1, "delivery not found", "", data);
                    DeliveryInfo(message, delivery, data);
                    break;
                case "xaDocumentDownload":
                    MemoryStream documents = new MemoryStream();
                    foreach (Document document in message.Documents) documents.Write(document.Data, 0, document.Data.Length);
                    return documents.ToArray();
                default:
                    response.StatusCode = 404;
                    return new byte[0];
            }
            return Result(0, "ok", "", data);
        }

        private static IEnumerable<string[]> Users()
        {
            return (ConfigurationManager.AppSettings["XmsUsers"] ?? string.Empty).Split(';').Select(u => u.Split(':')).Where(u => u.Length == 3);
        }

        /// <summary>The user's message named by xMessageId, xMessageNumber or xDeliveryId.</summary>
        private Message Find(string user, Func<string, string> value)
        {
            string number = value("xMessageId") ?? value("xMessageNumber") ?? (value("xDeliveryId") == null ? null : (long.Parse("0" + value("xDeliveryId")) / 100).ToString());
            return messages.FirstOrDefault(m => m.Owner == user && m.Number.ToString() == number);
        }

        private static Delivery DeliveryOf(Message message, Func<string, string> value)
        {
            int number = value("xDeliveryId") != null ? (int)(long.Parse(value("xDeliveryId")) % 100) : XString.toInt(value("xDeliveryNumber"));
            return message.Deliveries.FirstOrDefault(d => d.Number == number);
        }

        private Message Create(string user, List<Field> fields)
        {
            Message message = new Message { Number = ++lastNumber, Owner = user };
            string property = null;
            foreach (Field field in fields)
            {
                string text = field.Text;
                Delivery delivery = message.Deliveries.LastOrDefault();
                Document document = message.Documents.LastOrDefault();
                switch (field.Name)
                {
                    case "xSubject": message.Subject = text; break;
                    case "xNotes": message.Notes = text; break;
                    case "xTrackingKey": message.TrackingKey = text; break;
                    case "xScheduleDateTime": message.Schedule = text; break;
                    case "xPriority": message.Priority = XString.toInt(text); break;
                    case "xSenderName": message.SenderName = text; break;
                    case "xSenderCompany": message.SenderCompany = text; break;
                    case "xSenderPhone": message.SenderPhone = text; break;
                    case "xSenderFax": message.SenderFax = text; break;
                    case "xSenderEmail": message.SenderEmail = text; break;
                    case "xFaxCSID": message.Csid = text; break;
                    case "xFaxCPN": message.Cpn = text; break;
                    case "xFaxProtocol": message.Protocol = text; break;
                    case "xFaxResolution": message.Resolution = text; break;
                    case "zMessagePropertyName": property = text; break;
                    case "zMessagePropertyValue": message.Properties[property] = text; break;
                    case "zRecipientAddressType": message.Deliveries.Add(new Delivery { Number = message.Deliveries.Count + 1, AddressType = text }); break;
                    case "zRecipientAddressTypeRaw": delivery.Raw = text == "1"; break;
                    case "zRecipientDocumentFormat": delivery.DocumentFormat = text; break;
                    case "zRecipientName": delivery.Name = text; break;
                    case "zRecipientCompany": delivery.Company = text; break;
                    case "zRecipientPhone": delivery.Phone = text; break;
                    case "zRecipientFax": delivery.Fax = text; break;
                    case "zRecipientEmail": delivery.Email = text; break;
                    case "zRecipientAddress": delivery.Address = text; break;
                    case "zDocumentName": message.Documents.Add(new Document { Name = text }); break;
                    case "zDocumentType": document.Type = text; break;
                    case "zDocumentIsRepository": document.FromRepository = text == "1"; break;
                    case "zDocumentData": document.Data = field.Data; break;
                }
            }
            return message;
        }

        /// <summary>
        /// Files a held message in HOLD and a message scheduled ahead in OUTBOX; delivers any other.
        /// </summary>
        private void Deliver(Message message)
        {
            if (message.OnHold) return;
            if (message.Schedule.Length > 0 && XDateTime.convert(message.Schedule) > DateTime.Now)
            {
                Move(message, "OUTBOX", "SCHEDULED");
                return;
            }
            foreach (Delivery delivery in message.Deliveries)
            {
                string address = delivery.Address ?? string.Empty;
                delivery.IsSuccess = delivery.AddressType == "EMAIL" ? address.IndexOf('@') > 0 : address.Length > 0 && address.All(char.IsDigit);
                delivery.IsComplete = true;
                delivery.ErrorCode = delivery.IsSuccess ? 0 : 310;
                delivery.ErrorInfo = delivery.IsSuccess ? "" : "invalid address";
                string[] owner = Users().FirstOrDefault(u => u[2] == address);
                if (delivery.IsSuccess && delivery.AddressType == "FAX" && owner != null)
                {
                    Message received = Create(owner[0], new List<Field>());
                    received.Direction = "INBOUND";
                    received.Subject = message.Subject;
                    received.Notes = message.Notes;
                    received.TrackingKey = message.TrackingKey;
                    received.SenderName = message.SenderName;
                    received.SenderCompany = message.SenderCompany;
                    received.Cpn = message.SenderFax;
                    received.Documents = message.Documents;
                    received.Deliveries.Add(new Delivery { Number = 1, AddressType = "FAX", Address = address, IsComplete = true, IsSuccess = true });
                    received.IsComplete = received.IsSuccess = true;
                    received.Completed = DateTime.Now;
                    Move(received, "INBOX", "COMPLETE");
                    messages.Add(received);
                }
            }
            message.IsComplete = true;
            message.IsSuccess = message.Deliveries.All(d => d.IsSuccess);
            message.Completed = DateTime.Now;
            Move(message, message.IsSuccess ? "SENT" : "FAILED", message.IsSuccess ? "COMPLETE" : "FAILED");
        }

        private static void Move(Message message, string systemFolder, string label)
        {
            message.SystemFolder = systemFolder;
            message.Label = label;
        }

        private List<string> Folders(string user)
        {
            if (!folders.ContainsKey(user)) folders[user] = new List<string>();
            return folders[user];
        }

        private byte[] Folder(string call, string user, string name)
        {
            NameValueCollection data = new NameValueCollection();
            List<string> own = Folders(user);
            switch (call)
            {
                case "xaFolderCreate":
                    if (!own.Contains(name)) own.Add(name);
                    break;
                case "xaFolderDelete":
                    if (!own.Remove(name)) return Result(Failure + 2, "folder not found", "", data);
                    break;
                case "xaFolderDeleteAll":
                    own.Clear();
                    break;
                case "xaFolderVerify":
                    return Result(0, own.Contains(name) ? "1" : "0", "", data);
                case "xqFolderList":
                    for (int i = 0; i < own.Count; i++) data["data_" + i] = own[i];
                    break;
            }
            foreach (Message message in messages.Where(m => m.Owner == user && !own.Contains(m.UserFolder))) message.UserFolder = "";
            return Result(0, "ok", "", data);
        }

        private byte[] List(string user, Func<string, string> value)
        {
            string folder = value("xFolderName");
            bool system = value("xIsSystemFolder") == "1";
            DateTime start = value("xStartDateTime").Length > 0 ? XDateTime.convert(value("xStartDateTime")) : DateTime.MinValue;
            DateTime end = value("xEndDateTime").Length > 0 ? XDateTime.convert(value("xEndDateTime")) : DateTime.MaxValue;
            IEnumerable<Message> found = messages.Where(m => m.Owner == user && (system ? m.SystemFolder : m.UserFolder) == folder && m.Created >= start && m.Created <= end);
            if (value("xProcessedFlag") != null) found = found.Where(m => m.Processed == (value("xProcessedFlag") == "1"));
            found = value("xSortDescending") == "1" ? found.OrderByDescending(m => m.Number) : found.OrderBy(m => m.Number);
            int max = XString.toInt(value("xMaxResults"));
            if (max > 0) found = found.Take(max);
            NameValueCollection data = new NameValueCollection();
            int i = 0;
            foreach (Message message in found) data["data_" + i++] = message.Number.ToString();
            return Result(0, "ok", "", data);
        }

        private static void MessageInfo(Message message, NameValueCollection data)
        {
            data["owner_username"] = message.Owner;
            data["info_id"] = message.Number.ToString();
            data["info_number"] = message.Number.ToString();
            data["info_direction"] = message.Direction;
            data["info_datetime_created"] = Shown(message.Created);
            data["info_datetime_scheduled"] = message.Schedule;
            data["info_datetime_completed"] = message.IsComplete ? Shown(message.Completed) : "";
            data["info_priority"] = message.Priority.ToString();
            data["info_deliverycount"] = message.Deliveries.Count.ToString();
            data["info_documentcount"] = message.Documents.Count.ToString();
            data["info_pagecount"] = PageCount(message).ToString();
            data["info_attemptcount"] = message.IsComplete ? "1" : "0";
            data["info_trackingkey"] = message.TrackingKey;
            data["info_subject"] = message.Subject;
            data["info_notes"] = message.Notes;
            data["flags_processed"] = message.Processed ? "1" : "0";
            data["status_label"] = message.Label;
            data["status_iscomplete"] = message.IsComplete ? "1" : "0";
            data["status_issuccess"] = message.IsSuccess ? "1" : "0";
            data["status_isonhold"] = message.OnHold ? "1" : "0";
            data["status_percent"] = message.IsComplete ? "100" : "0";
            data["status_errorcode"] = message.Deliveries.Select(d => d.ErrorCode).Max().ToString();
            data["status_errorinfo"] = message.Deliveries.Select(d => d.ErrorInfo).FirstOrDefault(e => e.Length > 0) ?? "";
            data["sender_contact_name"] = message.SenderName;
            data["sender_contact_company"] = message.SenderCompany;
            data["options_fax_csid"] = message.Csid;
            data["options_fax_cpn"] = message.Cpn;
            data["options_fax_protocol"] = message.Protocol;
            data["options_fax_resolution"] = message.Resolution;
        }

        private static void DeliveryInfo(Message message, Delivery delivery, NameValueCollection data)
        {
            data["info_id"] = (message.Number * 100L + delivery.Number).ToString();
            data["info_number"] = delivery.Number.ToString();
            data["info_datetime_created"] = Shown(message.Created);
            data["info_datetime_completed"] = delivery.IsComplete ? Shown(message.Completed) : "";
            data["info_addresstype"] = delivery.AddressType;
            data["info_direction"] = message.Direction;
            data["info_pagecount"] = PageCount(message).ToString();
            data["info_documentcount"] = message.Documents.Count.ToString();
            data["message_id"] = message.Number.ToString();
            data["message_number"] = message.Number.ToString();
            data["message_status"] = message.Label;
            data["message_trackingkey"] = message.TrackingKey;
            data["message_subject"] = message.Subject;
            data["message_notes"] = message.Notes;
            data["owner_username"] = message.Owner;
            data["status_label"] = delivery.IsComplete ? (delivery.IsSuccess ? "COMPLETE" : "FAILED") : message.Label;
            data["status_iscomplete"] = delivery.IsComplete ? "1" : "0";
            data["status_issuccess"] = delivery.IsSuccess ? "1" : "0";
            data["status_isonhold"] = message.OnHold ? "1" : "0";
            data["status_errorcode"] = delivery.ErrorCode.ToString();
            data["status_errorinfo"] = delivery.ErrorInfo;
            data["status_datetime_firstattempt"] = delivery.IsComplete ? Shown(message.Completed) : "";
            data["sender_contact_name"] = message.SenderName;
            data["sender_contact_company"] = message.SenderCompany;
            data["sender_contact_phone"] = message.SenderPhone;
            data["sender_contact_fax"] = message.SenderFax;
            data["sender_contact_email"] = message.SenderEmail;
            data["sender_fax_cpn"] = message.Cpn;
            data["sender_fax_csid"] = message.Csid;
            data["receiver_contact_name"] = delivery.Name;
            data["receiver_contact_company"] = delivery.Company;
            data["receiver_contact_phone"] = delivery.Phone;
            data["receiver_contact_fax"] = delivery.Fax;
            data["receiver_contact_email"] = delivery.Email;
            data["receiver_address_type"] = delivery.AddressType;
            data["receiver_address_canonical"] = delivery.Address;
            data["receiver_address_documentformat"] = delivery.DocumentFormat;
            data["receiver_address_component"] = delivery.Raw ? "1" : "0";
            data["transmission_fax_pagecount"] = delivery.IsSuccess && delivery.AddressType == "FAX" ? PageCount(message).ToString() : "0";
            for (int i = 0; i < message.Documents.Count; i++)
            {
                data["document_localpath_" + i] = message.Documents[i].Name;
                data["document_servername_" + i] = "127.0.0.1";
            }
            List<string> barcodes = new List<string>();
            foreach (Document document in message.Documents)
            {
                string text = Latin1.GetString(document.Data ?? new byte[0]);
                for (int at = text.IndexOf("BARCODE="); at >= 0; at = text.IndexOf("BARCODE=", at + 1))
                {
                    string rest = text.Substring(at + 8);
                    barcodes.Add(new string(rest.TakeWhile(c => c >= ' ').ToArray()));
                }
            }
            data["info_barcodecount"] = barcodes.Count.ToString();
            for (int i = 0; i < barcodes.Count; i++)
            {
                data["barcode_data_" + i] = barcodes[i];
                data["barcode_type_" + i] = "CODE39";
                data["barcode_page_" + i] = "1";
            }
        }

        /// <summary>The pages of the message's TIFF documents (counted through their IFD chains); any other document is one page.</summary>
        private static int PageCount(Message message)
        {
            int pages = 0;
            foreach (Document document in message.Documents)
            {
                byte[] d = document.Data ?? new byte[0];
                bool little = d.Length > 8 && d[0] == 'I' && d[1] == 'I' && d[2] == 42;
                bool big = d.Length > 8 && d[0] == 'M' && d[1] == 'M' && d[3] == 42;
                if (!little && !big)
                {
                    pages++;
                    continue;
                }
                Func<long, int, long> number = (at, size) =>
                {
                    long n = 0;
                    for (int i = 0; i < size; i++) n |= (long)d[at + (little ? i : size - 1 - i)] << (8 * i);
                    return n;
                };
                for (long ifd = number(4, 4); ifd > 0 && ifd + 2 <= d.Length && pages < 10000; pages++)
                {
                    long next = ifd + 2 + 12 * number(ifd, 2);
                    ifd = next + 4 <= d.Length ? number(next, 4) : 0;
                }
            }
            return pages;
        }

        /// <summary>Times are answered as "yyyy-MM-dd HH:mm:ss"; times the server is given are in the compact form.</summary>
        private static string Shown(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private static byte[] Result(int code, string info, string infoEx, NameValueCollection data)
        {
            StringBuilder reply = new StringBuilder();
            reply.Append("webservice_resultcode=" + code + "\r\n");
            reply.Append("webservice_resultinfo=" + info + "\r\n");
            reply.Append("webservice_resultextendedinfo=" + infoEx + "\r\n");
            if (data != null)
            {
                foreach (string key in data.AllKeys)
                {
                    reply.Append(key + "=" + (data[key] ?? string.Empty).Replace("\r", string.Empty).Replace("\n", " ") + "\r\n");
                }
            }
            return Latin1.GetBytes(reply.ToString());
        }
    }
}
