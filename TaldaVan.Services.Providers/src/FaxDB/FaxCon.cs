/*
 * Keeps fax users' logins, address books, contacts, cover sheets, starred messages, favourites,
 * annotations and fax information in SQLite. Most public methods take a user name and password,
 * turn them into a user id through GetUID, and pass that id as a SQL parameter, so their queries
 * reach only the caller's rows or the shared rows with owner id 0. Every query runs through
 * Execute, Scalar, Strings or Records. Each of these opens a fresh connection with Open, builds
 * the command from name/value pairs with Command, and disposes both before returning. The
 * connection string is the only state kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml;
using Mono.Data.Sqlite;

namespace TaldaVan.FaxDB
{
    /// <summary>
    /// The fax database connector. Each call opens the SQLite database named by the appSettings key
    /// "FaxDB" (its schema, FaxDB.sql, is applied first) and answers in the XML shapes the providers
    /// read: an XML declaration, then one element holding flat fields, each record closed by a
    /// Rec (contacts) or Type (address books) field.
    /// </summary>
    public class FaxCon
    {
        /// <summary>
        /// Set once in the constructor and read by Open on every call.
        /// </summary>
        private readonly string connectionString;

        public FaxCon()
        {
            connectionString = "Data Source=" + ConfigurationManager.AppSettings["FaxDB"];
        }

        #region Users

        /// <summary>The user's id, or 0 when the name and password match no user.</summary>
        public long GetUID(string userName, string password)
        {
            object id = Scalar("SELECT UserId FROM Users WHERE Username = @user AND Password = @password", "@user", userName, "@password", password);
            // Scalar turns both an empty result and a NULL column into null, so no matching user
            // yields 0, which callers here treat as a failed login.
            return id == null ? 0 : Convert.ToInt64(id);
        }

        public XmlDocument GetUserFullName(long userId)
        {
            return Records("userinfo", "SELECT FirstName, LastName, DisplayName, CompanyName FROM Users WHERE UserId = @id", "@id", userId);
        }

        public XmlDocument GetPrintDriverCustomForClient(long userId)
        {
            XmlDocument document = Records("printdriver", "SELECT ClientName, CookieDomainURL, CookieName, ImageFilename FROM PrintDriverCustom WHERE UserId = @id", "@id", userId);
            XmlElement isCustom = document.CreateElement("PrintDriverIsCustom");
            // Read before the flag element is added, so it is "True" only when a PrintDriverCustom
            // row produced fields, and "False" for an empty root.
            isCustom.InnerText = document.DocumentElement.HasChildNodes.ToString();
            // Prepending puts the flag ahead of all record fields, so it is the root's first
            // child.
            document.DocumentElement.PrependChild(isCustom);
            return document;
        }

        #endregion

        #region Address books and contacts

        public long AddUserAddressBook(long ownerId, string addressBookName)
        {
            Execute("INSERT INTO AddressBooks (OwnerId, Name) VALUES (@owner, @name)", "@owner", ownerId, "@name", addressBookName);
            // Read back on a second connection as the largest id this owner has, which is the new
            // row when ids grow with each insert. With no row, Scalar gives null and
            // Convert.ToInt64 turns it into 0.
            return Convert.ToInt64(Scalar("SELECT MAX(AddrBookId) FROM AddressBooks WHERE OwnerId = @owner", "@owner", ownerId));
        }

        /// <summary>The user's own books (Type "Private"), then the shared ones (Type "Public").</summary>
        public XmlDocument GetAddressBooks(string userName, string password)
        {
            // A failed login passes NULL, and OwnerId IN (0, NULL) still holds for OwnerId 0, so
            // such a caller gets the shared books only. Sorting OwnerId descending puts a positive
            // owner id ahead of 0.
            return Records("addressbooks", "SELECT Name, AddrBookId, CASE OwnerId WHEN 0 THEN 'Public' ELSE 'Private' END AS Type FROM AddressBooks WHERE OwnerId IN (0, @user) ORDER BY OwnerId DESC, AddrBookId",
                "@user", UserIdOrNone(userName, password));
        }

        public XmlDocument GetAddressBookContactsWithId(string userName, string password, long addressBookId)
        {
            // Lists the book's own and shared contacts. With a failed login, only the shared ones
            // match, as in GetAddressBooks.
            return Contacts("c.AddrBookId = @book AND c.OwnerId IN (0, @user)", userName, password, "@book", addressBookId);
        }

        public XmlDocument GetContactsWithId(string userName, string password)
        {
            return Contacts("c.OwnerId = @user", userName, password);
        }

        public XmlDocument GetContactsExtendedDataWithId(string userName, string password)
        {
            return Contacts("c.OwnerId = @user", userName, password, true);
        }

        public XmlDocument GetContactByContactID(long contactId)
        {
            // Looked up by contact id alone, with the extended columns; the root is empty when no
            // contact has that id.
            return Records("contacts", ContactSelect(true) + "c.ContactId = @id", "@id", contactId);
        }

        public XmlDocument GetUnassignedContacts(string userName, string password)
        {
            return Contacts("c.OwnerId = @user AND c.AddrBookId IS NULL", userName, password);
        }

        public XmlDocument SearchPrivateContactsWithId(string userName, string password, string contactName, string contactCompany)
        {
            // A null name or company becomes an empty string, so its LIKE pattern is '%%' and
            // matches any non-NULL value; both the name and the company filter must match.
            return Contacts("c.OwnerId = @user AND " + SearchFilter, userName, password, "@name", contactName ?? string.Empty, "@company", contactCompany ?? string.Empty);
        }

        public XmlDocument SearchPublicContactsWithId(string userName, string password, string contactName, string contactCompany)
        {
            // OwnerId 0 alone would match without a login, so @user IS NOT NULL makes a failed
            // login, passed as NULL, return an empty root.
            return Contacts("c.OwnerId = 0 AND @user IS NOT NULL AND " + SearchFilter, userName, password, "@name", contactName ?? string.Empty, "@company", contactCompany ?? string.Empty);
        }

        public XmlDocument SearchAllContactsWithId(string userName, string password, string contactName, string contactCompany)
        {
            return Contacts("c.OwnerId IN (0, @user) AND " + SearchFilter, userName, password, "@name", contactName ?? string.Empty, "@company", contactCompany ?? string.Empty);
        }

        /// <summary>An address with an "@" is an email address, anything else a fax number.</summary>
        public bool AddContactToAddressBook(string userName, string password, long ownerId, long addressBookId, string contactName, string companyName, string canonicalAddress)
        {
            // A null address has no "@", so it counts as a fax address and the overload below
            // stores it as an empty string.
            bool isEmail = (canonicalAddress ?? string.Empty).Contains("@");
            return AddContactToAddressBook(userName, password, ownerId, addressBookId, contactName, companyName, isEmail ? string.Empty : canonicalAddress, isEmail ? canonicalAddress : string.Empty, string.Empty);
        }

        /// <summary>
        /// An address book id below 1 leaves the contact unassigned; an owner id below 1 makes the
        /// logged-in user its owner.
        /// </summary>
        public bool AddContactToAddressBook(string userName, string password, long ownerId, long addressBookId, string contactName, string companyName, string contactWorkFax, string contactWorkEmail, string contactWorkPhone)
        {
            long userId = GetUID(userName, password);
            if (userId == 0) return false;
            // Worked case: user 7 with ownerId 0 and addressBookId 0 stores OwnerId 7 and
            // AddrBookId NULL, so GetUnassignedContacts then lists the contact. Null text fields
            // are stored as empty strings, and the result is true only when exactly one row was
            // inserted.
            return Execute("INSERT INTO Contacts (OwnerId, AddrBookId, Name, Company, Fax, Email, WorkPhone) VALUES (@owner, @book, @name, @company, @fax, @email, @phone)",
                "@owner", ownerId > 0 ? ownerId : userId, "@book", addressBookId > 0 ? (object)addressBookId : DBNull.Value, "@name", contactName ?? string.Empty, "@company", companyName ?? string.Empty,
                "@fax", contactWorkFax ?? string.Empty, "@email", contactWorkEmail ?? string.Empty, "@phone", contactWorkPhone ?? string.Empty) == 1;
        }

        public bool EditContact(string userName, string password, long contactId, string contactName, string companyName, string canonicalAddress)
        {
            bool isEmail = (canonicalAddress ?? string.Empty).Contains("@");
            // Only the column picked by the "@" test is rewritten, so the other address keeps its
            // value; the column name comes from two fixed literals, never from input. GetUID never
            // returns 0 for a valid login, so shared contacts (owner 0) never match, and a failed
            // login, passed as NULL, updates nothing and gives false.
            return Execute("UPDATE Contacts SET Name = @name, Company = @company, " + (isEmail ? "Email" : "Fax") + " = @address, LastUpdated = CURRENT_TIMESTAMP WHERE ContactId = @id AND OwnerId = @user",
                "@name", contactName ?? string.Empty, "@company", companyName ?? string.Empty, "@address", canonicalAddress ?? string.Empty, "@id", contactId, "@user", UserIdOrNone(userName, password)) == 1;
        }

        public bool EditContact(string userName, string password, long contactId, string contactName, string companyName, string contactWorkFax, string contactWorkEmail, string contactWorkPhone)
        {
            return Execute("UPDATE Contacts SET Name = @name, Company = @company, Fax = @fax, Email = @email, WorkPhone = @phone, LastUpdated = CURRENT_TIMESTAMP WHERE ContactId = @id AND OwnerId = @user",
                "@name", contactName ?? string.Empty, "@company", companyName ?? string.Empty, "@fax", contactWorkFax ?? string.Empty, "@email", contactWorkEmail ?? string.Empty,
                "@phone", contactWorkPhone ?? string.Empty, "@id", contactId, "@user", UserIdOrNone(userName, password)) == 1;
        }

        public bool DeleteContact(string userName, string password, long contactId)
        {
            // As in EditContact, only a row owned by the logged-in user can match, so true means
            // one of that user's own contacts was removed.
            return Execute("DELETE FROM Contacts WHERE ContactId = @id AND OwnerId = @user", "@id", contactId, "@user", UserIdOrNone(userName, password)) == 1;
        }

        #endregion

        #region Cover sheets

        /// <summary>The system cover sheets, then the user's own.</summary>
        public ArrayList GetSysCover(string userName, string password)
        {
            // Sorting by UserId puts the system sheets (UserId 0) first, each group ordered by
            // name. A failed login passes NULL and gets only the system sheets.
            return new ArrayList(Strings("SELECT Name FROM CoverSheets WHERE UserId IN (0, @user) ORDER BY UserId, Name", "@user", UserIdOrNone(userName, password)));
        }

        /// <summary>The user's default cover sheet, or the system default when the user has none.</summary>
        public ArrayList GetDefaultCover(string userName, string password)
        {
            // Descending UserId ranks a positive user id ahead of the system's 0, and LIMIT 1
            // keeps a single row, so the list holds one name or none.
            return new ArrayList(Strings("SELECT Name FROM CoverSheets WHERE IsDefault = 1 AND UserId IN (0, @user) ORDER BY UserId DESC LIMIT 1", "@user", UserIdOrNone(userName, password)));
        }

        #endregion

        #region Starred messages and favourite contacts

        public void SetStarredMessage(string userName, string password, string messageId)
        {
            SetStarredMessageWithId(GetUID(userName, password), password, messageId);
        }

        public void SetStarredMessageWithId(long userId, string password, string messageId)
        {
            // The SELECT from Users inserts a row only when the id names an existing user, so the
            // 0 that GetUID gives for a failed login adds nothing unless a user with id 0 exists.
            // OR IGNORE skips a row that would break a table constraint instead of failing.
            Execute("INSERT OR IGNORE INTO StarredMessages (UserId, MessageId) SELECT UserId, @message FROM Users WHERE UserId = @user", "@user", userId, "@message", messageId);
        }

        public List<string> GetStarredMessageList(string userName, string password)
        {
            return GetStarredMessageListWithId(GetUID(userName, password));
        }

        public List<string> GetStarredMessageListWithId(long userId)
        {
            // Rows come back in rowid order, each MessageId converted to a string.
            return Strings("SELECT MessageId FROM StarredMessages WHERE UserId = @user ORDER BY rowid", "@user", userId);
        }

        public void RemoveStarred(string userName, string password, string messageId)
        {
            Execute("DELETE FROM StarredMessages WHERE UserId = @user AND MessageId = @message", "@user", UserIdOrNone(userName, password), "@message", messageId);
        }

        public void AddFavoriteContact(string userName, string password, string contactIdentifier)
        {
            // A failed login passes NULL, and UserId = NULL matches no Users row, so nothing is
            // inserted.
            Execute("INSERT OR IGNORE INTO FavoriteContacts (UserId, ContactIdentifier) SELECT UserId, @contact FROM Users WHERE UserId = @user", "@user", UserIdOrNone(userName, password), "@contact", contactIdentifier);
        }

        public List<string> GetFavoriteContactsList(string userName, string password)
        {
            return Strings("SELECT ContactIdentifier FROM FavoriteContacts WHERE UserId = @user ORDER BY rowid", "@user", UserIdOrNone(userName, password));
        }

        public void RemoveFavoriteContact(string userName, string password, string contactIdentifier)
        {
            Execute("DELETE FROM FavoriteContacts WHERE UserId = @user AND ContactIdentifier = @contact", "@user", UserIdOrNone(userName, password), "@contact", contactIdentifier);
        }

        #endregion

        #region Annotation log and fax information

        /// <summary>
        /// Logs an annotation not yet tied to a message and returns its new key, or an empty string
        /// when the user is unknown.
        /// </summary>
        public string AddAnnotation(string userName, string password, string signatureKey, DateTime annotationDateTime, int pageNumber, string annotationType)
        {
            long userId = GetUID(userName, password);
            if (userId == 0) return string.Empty;
            // Format "N" gives 32 hex digits without hyphens. The key is returned so the caller
            // can later pass it to UpdateAnnotationLog or CleanAnnotationLog.
            string key = Guid.NewGuid().ToString("N");
            // The time is stored as round-trip "o" text, and MessageId stays unset until
            // UpdateAnnotationLog ties the row to a message. A null annotationType reaches the
            // database as NULL through Command.
            Execute("INSERT INTO AnnotationLog (AnnotationKey, UserId, SignatureKey, AnnotationDateTime, PageNumber, AnnotationType) VALUES (@key, @user, @signature, @when, @page, @type)",
                "@key", key, "@user", userId, "@signature", signatureKey ?? string.Empty, "@when", annotationDateTime.ToString("o"), "@page", pageNumber, "@type", annotationType);
            return key;
        }

        /// <summary>Ties the user's annotations with these keys to the message; returns how many.</summary>
        public int UpdateAnnotationLog(string userName, string password, string messageId, string[] annotationKeys)
        {
            int count = 0;
            object userId = UserIdOrNone(userName, password);
            // Each key runs as its own statement on its own connection, with no transaction around
            // the loop, so rows updated before an exception stay updated. A key that matches
            // nothing, or a failed login passed as NULL, adds 0.
            foreach (string key in annotationKeys)
            {
                count += Execute("UPDATE AnnotationLog SET MessageId = @message WHERE AnnotationKey = @key AND UserId = @user", "@message", messageId, "@key", key, "@user", userId);
            }
            return count;
        }

        /// <summary>Removes the user's annotations with these keys; returns how many.</summary>
        public int CleanAnnotationLog(string userName, string password, string[] annotationKeys)
        {
            int count = 0;
            object userId = UserIdOrNone(userName, password);
            foreach (string key in annotationKeys)
            {
                // Same per-key pattern as UpdateAnnotationLog; a key owned by another user or
                // already removed adds 0 to the count.
                count += Execute("DELETE FROM AnnotationLog WHERE AnnotationKey = @key AND UserId = @user", "@key", key, "@user", userId);
            }
            return count;
        }

        public void UpdateAnnotationLogMessageId(string userName, string password, string oldMessageId, string newMessageId)
        {
            // Moves all of this user's annotations from one message id to another. Nothing is
            // returned, so a failed login simply changes no rows.
            Execute("UPDATE AnnotationLog SET MessageId = @new WHERE MessageId = @old AND UserId = @user", "@new", newMessageId, "@old", oldMessageId, "@user", UserIdOrNone(userName, password));
        }

        public bool UpdateFaxInformation(string userName, string password, long messageId, string faxSubject, string faxTrackingNumber, string faxNotes)
        {
            long userId = GetUID(userName, password);
            if (userId == 0) return false;
            // OR REPLACE replaces a row that conflicts on a unique key instead of failing. Unlike
            // the contact fields, a null subject, tracking number or notes value is stored as
            // NULL.
            return Execute("INSERT OR REPLACE INTO FaxInformation (MessageId, UserId, Subject, TrackingNumber, Notes) VALUES (@message, @user, @subject, @tracking, @notes)",
                "@message", messageId, "@user", userId, "@subject", faxSubject, "@tracking", faxTrackingNumber, "@notes", faxNotes) == 1;
        }

        public XmlDocument GetDeliveryErrorInfo(long deliveryId)
        {
            return Records("DeliveryError", "SELECT DeliveryId, MessageId, ReceiverFax, ResultCode, ErrorCode, ErrorInfo FROM DeliveryErrors WHERE DeliveryId = @id", "@id", deliveryId);
        }

        #endregion

        #region Database

        private const string SearchFilter = "c.Name LIKE '%' || @name || '%' AND c.Company LIKE '%' || @company || '%'";

        private static string ContactSelect(bool extended)
        {
            // The SELECT ends in "WHERE " so each caller appends its filter. The constant Rec
            // column comes last, after WorkPhone and LastUpdated in the extended form, so in the
            // flat XML from Records it closes each contact.
            return "SELECT c.ContactId, c.Name, c.Fax, c.Company, c.Email, " + (extended ? "c.WorkPhone, c.LastUpdated, " : string.Empty) + "'1' AS Rec FROM Contacts c WHERE ";
        }

        private XmlDocument Contacts(string filter, string userName, string password, params object[] parameters)
        {
            return Contacts(filter, userName, password, false, parameters);
        }

        private XmlDocument Contacts(string filter, string userName, string password, bool extended, params object[] parameters)
        {
            // Puts a leading "@user" pair ahead of the caller's name/value pairs, so every contact
            // filter can use @user. For a search the array becomes @user, id, @name, text,
            // @company, text.
            object[] all = new object[parameters.Length + 2];
            all[0] = "@user";
            all[1] = UserIdOrNone(userName, password);
            parameters.CopyTo(all, 2);
            return Records("contacts", ContactSelect(extended) + filter + " ORDER BY c.Name, c.ContactId", all);
        }

        /// <summary>The user's id, or DBNull (which matches no row) for a failed login.</summary>
        private object UserIdOrNone(string userName, string password)
        {
            long userId = GetUID(userName, password);
            // 0 is GetUID's mark of a failed login. Passing DBNull instead makes comparisons with
            // @user NULL, so = tests match no row, yet IN (0, @user) still matches owner 0.
            return userId == 0 ? (object)DBNull.Value : userId;
        }

        private SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection(connectionString);
            connection.Open();
            // The embedded schema script runs on every connection, so it must succeed against a
            // database it has already set up. GetManifestResourceStream gives null for a missing
            // resource, and StreamReader then throws.
            using (Stream schema = typeof(FaxCon).Assembly.GetManifestResourceStream("TaldaVan.FaxDB.FaxDB.sql"))
            using (SqliteCommand command = new SqliteCommand(new StreamReader(schema).ReadToEnd(), connection))
            {
                command.ExecuteNonQuery();
            }
            // The caller owns the open connection and must dispose it, as Execute, Scalar, Strings
            // and Records do with using.
            return connection;
        }

        private SqliteCommand Command(SqliteConnection connection, string sql, object[] parameters)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            // parameters holds name/value pairs: even positions are names and odd ones their
            // values. For example, ("@id", 5, "@user", null) binds @id to 5 and @user to NULL. An
            // odd count throws IndexOutOfRangeException when the last name has no value.
            for (int i = 0; i < parameters.Length; i += 2)
            {
                command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
            }
            return command;
        }

        private int Execute(string sql, params object[] parameters)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        private object Scalar(string sql, params object[] parameters)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, parameters))
            {
                object value = command.ExecuteScalar();
                // ExecuteScalar reads the first column of the first row. Mapping DBNull to null
                // lets callers treat "no row" and "NULL value" alike, as GetUID and
                // AddUserAddressBook do.
                return value is DBNull ? null : value;
            }
        }

        private List<string> Strings(string sql, params object[] parameters)
        {
            // Each row contributes its first column; Convert.ToString turns a NULL into an empty
            // string.
            List<string> values = new List<string>();
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read()) values.Add(Convert.ToString(reader.GetValue(0)));
            }
            return values;
        }

        /// <summary>
        /// An XML declaration, then a root element holding every row's columns as flat fields in
        /// column order.
        /// </summary>
        private XmlDocument Records(string rootName, string sql, params object[] parameters)
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = document.CreateElement(rootName);
            document.AppendChild(root);
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                // Rows are not wrapped: each row's fields go straight under the root. So two
                // contact rows give twelve children, ContactId through Rec twice, and no rows
                // leave the root empty.
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Column names, including aliases such as Rec and Type, become element
                        // names, so each must be a valid XML name or CreateElement throws.
                        XmlElement field = document.CreateElement(reader.GetName(i));
                        // A NULL column becomes an empty element.
                        field.InnerText = Convert.ToString(reader.GetValue(i));
                        root.AppendChild(field);
                    }
                }
            }
            return document;
        }

        #endregion
    }
}
