// Stand-ins for the three SOAP web services the providers call, hosted on one base address
// (http://127.0.0.1:8091/ by default): FaxCon.asmx answers by calling the real TaldaVan.FaxDB.FaxCon,
// SignatureService.asmx signs the bytes it gets (a SHA-256 hash of them is the signature) and names
// the user from FaxDB, GardetecCustomerWS.asmx keeps each user's recipient cookies in memory.
// Operations no provider calls answer with a fault.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Xml;
using TaldaVan.FaxDB;
using TaldaVan.Services.Providers.FaxConService;
using TaldaVan.Services.Providers.GardetecCustomerService;
using TaldaVan.Services.Providers.SignatureService;

namespace TaldaVan.StandIns
{
    public static class SoapStandIns
    {
        /// <summary>Opens the three services under the base address; close the hosts to stop them.</summary>
        public static List<ServiceHost> Start(string baseAddress)
        {
            List<ServiceHost> hosts = new List<ServiceHost>();
            hosts.Add(Open(new FaxConStandIn(), typeof(FaxConSoap), baseAddress + "FaxCon.asmx"));
            hosts.Add(Open(new SignatureStandIn(), typeof(SignatureServiceSoap), baseAddress + "SignatureService.asmx"));
            hosts.Add(Open(new CustomerStandIn(), typeof(GardetecCustomerWSSoap), baseAddress + "GardetecCustomerWS.asmx"));
            return hosts;
        }

        private static ServiceHost Open(object service, Type contract, string address)
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            ServiceHost host = new ServiceHost(service);
            host.AddServiceEndpoint(contract, binding, address);
            host.Open();
            return host;
        }
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class FaxConStandIn : FaxConSoap
    {
        private static readonly FaxCon Db = new FaxCon();

        private static ArrayOfString Strings(IEnumerable<string> values)
        {
            ArrayOfString array = new ArrayOfString();
            array.AddRange(values);
            return array;
        }

        private static ArrayOfAnyType Objects(ArrayList values)
        {
            ArrayOfAnyType array = new ArrayOfAnyType();
            array.AddRange(values.ToArray());
            return array;
        }

        public SearchFaxesSentItemsResponse SearchFaxesSentItems(SearchFaxesSentItemsRequest request) { throw new NotSupportedException(); }
        public GetAddressBookContactsResponse GetAddressBookContacts(GetAddressBookContactsRequest request) { throw new NotSupportedException(); }
        public GetAddressBookContactsWithIdResponse GetAddressBookContactsWithId(GetAddressBookContactsWithIdRequest request)
        {
            return new GetAddressBookContactsWithIdResponse { Body = new GetAddressBookContactsWithIdResponseBody { GetAddressBookContactsWithIdResult = Db.GetAddressBookContactsWithId(request.Body.uid, request.Body.pwd, request.Body.addrBkId).DocumentElement } };
        }
        public GetUnassignedContactsResponse GetUnassignedContacts(GetUnassignedContactsRequest request)
        {
            return new GetUnassignedContactsResponse { Body = new GetUnassignedContactsResponseBody { GetUnassignedContactsResult = Db.GetUnassignedContacts(request.Body.uid, request.Body.pwd).DocumentElement } };
        }
        public GetAddressBooksResponse GetAddressBooks(GetAddressBooksRequest request)
        {
            return new GetAddressBooksResponse { Body = new GetAddressBooksResponseBody { GetAddressBooksResult = Db.GetAddressBooks(request.Body.uid, request.Body.pwd).DocumentElement } };
        }
        public GetContactsResponse GetContacts(GetContactsRequest request) { throw new NotSupportedException(); }
        public GetContactsWithIdResponse GetContactsWithId(GetContactsWithIdRequest request)
        {
            return new GetContactsWithIdResponse { Body = new GetContactsWithIdResponseBody { GetContactsWithIdResult = Db.GetContactsWithId(request.Body.uid, request.Body.pwd).DocumentElement } };
        }
        public GetContactsOtherResponse GetContactsOther(GetContactsOtherRequest request) { throw new NotSupportedException(); }
        public GetUIDResponse GetUID(GetUIDRequest request)
        {
            return new GetUIDResponse { Body = new GetUIDResponseBody { GetUIDResult = Db.GetUID(request.Body.uid, request.Body.pwd) } };
        }
        public GetSysCoverResponse GetSysCover(GetSysCoverRequest request)
        {
            return new GetSysCoverResponse { Body = new GetSysCoverResponseBody { GetSysCoverResult = Objects(Db.GetSysCover(request.Body.uid, request.Body.pwd)) } };
        }
        public GetDefaultCoverResponse GetDefaultCover(GetDefaultCoverRequest request)
        {
            return new GetDefaultCoverResponse { Body = new GetDefaultCoverResponseBody { GetDefaultCoverResult = Objects(Db.GetDefaultCover(request.Body.uid, request.Body.pwd)) } };
        }
        public SearchAllContactsResponse SearchAllContacts(SearchAllContactsRequest request) { throw new NotSupportedException(); }
        public SearchAllContactsWithIdResponse SearchAllContactsWithId(SearchAllContactsWithIdRequest request)
        {
            return new SearchAllContactsWithIdResponse { Body = new SearchAllContactsWithIdResponseBody { SearchAllContactsWithIdResult = Db.SearchAllContactsWithId(request.Body.uid, request.Body.pwd, request.Body.contactName, request.Body.contactCompany).DocumentElement } };
        }
        public SearchPrivateContactsResponse SearchPrivateContacts(SearchPrivateContactsRequest request) { throw new NotSupportedException(); }
        public SearchPrivateContactsWithIdResponse SearchPrivateContactsWithId(SearchPrivateContactsWithIdRequest request)
        {
            return new SearchPrivateContactsWithIdResponse { Body = new SearchPrivateContactsWithIdResponseBody { SearchPrivateContactsWithIdResult = Db.SearchPrivateContactsWithId(request.Body.uid, request.Body.pwd, request.Body.contactName, request.Body.contactCompany).DocumentElement } };
        }
        public SearchPublicContactsResponse SearchPublicContacts(SearchPublicContactsRequest request) { throw new NotSupportedException(); }
        public SearchPublicContactsWithIdResponse SearchPublicContactsWithId(SearchPublicContactsWithIdRequest request)
        {
            return new SearchPublicContactsWithIdResponse { Body = new SearchPublicContactsWithIdResponseBody { SearchPublicContactsWithIdResult = Db.SearchPublicContactsWithId(request.Body.uid, request.Body.pwd, request.Body.contactName, request.Body.contactCompany).DocumentElement } };
        }
        public AddContactToAddressBookResponse AddContactToAddressBook(AddContactToAddressBookRequest request)
        {
            return new AddContactToAddressBookResponse { Body = new AddContactToAddressBookResponseBody { AddContactToAddressBookResult = Db.AddContactToAddressBook(request.Body.uid, request.Body.pwd, request.Body.ownerId, request.Body.addressBookId, request.Body.displayName, request.Body.companyName, request.Body.canonicalAddress) } };
        }
        public AddContactToAddressBookExtendedResponse AddContactToAddressBookExtended(AddContactToAddressBookExtendedRequest request)
        {
            return new AddContactToAddressBookExtendedResponse { Body = new AddContactToAddressBookExtendedResponseBody { AddContactToAddressBookExtendedResult = Db.AddContactToAddressBook(request.Body.uid, request.Body.pwd, request.Body.ownerId, request.Body.addressBookId, request.Body.displayName, request.Body.companyName, request.Body.contactWorkFax, request.Body.contactWorkEmail, request.Body.contactWorkPhone) } };
        }
        public AddUserAddressBookResponse AddUserAddressBook(AddUserAddressBookRequest request)
        {
            return new AddUserAddressBookResponse { Body = new AddUserAddressBookResponseBody { AddUserAddressBookResult = Db.AddUserAddressBook(request.Body.ownerId, request.Body.addressBookName) } };
        }
        public EditContactResponse EditContact(EditContactRequest request)
        {
            return new EditContactResponse { Body = new EditContactResponseBody { EditContactResult = Db.EditContact(request.Body.uid, request.Body.pwd, request.Body.contactId, request.Body.displayName, request.Body.companyName, request.Body.canonicalAddress) } };
        }
        public UpdateFaxInformationResponse UpdateFaxInformation(UpdateFaxInformationRequest request)
        {
            return new UpdateFaxInformationResponse { Body = new UpdateFaxInformationResponseBody { UpdateFaxInformationResult = Db.UpdateFaxInformation(request.Body.uid, request.Body.pwd, request.Body.messageId, request.Body.faxSubject, request.Body.faxTrackingNumber, request.Body.faxNotes) } };
        }
        public DeleteContactResponse DeleteContact(DeleteContactRequest request)
        {
            return new DeleteContactResponse { Body = new DeleteContactResponseBody { DeleteContactResult = Db.DeleteContact(request.Body.uid, request.Body.pwd, request.Body.contactId) } };
        }
        public GetPrintDriverCustomForClientResponse GetPrintDriverCustomForClient(GetPrintDriverCustomForClientRequest request)
        {
            return new GetPrintDriverCustomForClientResponse { Body = new GetPrintDriverCustomForClientResponseBody { GetPrintDriverCustomForClientResult = Db.GetPrintDriverCustomForClient(request.Body.userID).DocumentElement } };
        }
        public SetStarredMessageResponse SetStarredMessage(SetStarredMessageRequest request)
        {
            Db.SetStarredMessage(request.Body.gardetecUserName, request.Body.gardetecPassword, request.Body.smessageId);
            return new SetStarredMessageResponse { Body = new SetStarredMessageResponseBody() };
        }
        public SetStarredMessageWithIdResponse SetStarredMessageWithId(SetStarredMessageWithIdRequest request)
        {
            Db.SetStarredMessageWithId(request.Body.UserId, request.Body.gardetecPassword, request.Body.smessageId);
            return new SetStarredMessageWithIdResponse { Body = new SetStarredMessageWithIdResponseBody() };
        }
        public RemoveStarredResponse RemoveStarred(RemoveStarredRequest request)
        {
            Db.RemoveStarred(request.Body.gardetecUserName, request.Body.gardetecPassword, request.Body.smessageId);
            return new RemoveStarredResponse { Body = new RemoveStarredResponseBody() };
        }
        public GetStarredMessageListResponse GetStarredMessageList(GetStarredMessageListRequest request)
        {
            return new GetStarredMessageListResponse { Body = new GetStarredMessageListResponseBody { GetStarredMessageListResult = Strings(Db.GetStarredMessageList(request.Body.gardetecUserName, request.Body.gardetecPassword)) } };
        }
        public GetStarredMessageListWithIdResponse GetStarredMessageListWithId(GetStarredMessageListWithIdRequest request)
        {
            return new GetStarredMessageListWithIdResponse { Body = new GetStarredMessageListWithIdResponseBody { GetStarredMessageListWithIdResult = Strings(Db.GetStarredMessageListWithId(request.Body.UserId)) } };
        }
        public AddFavoriteContactResponse AddFavoriteContact(AddFavoriteContactRequest request)
        {
            Db.AddFavoriteContact(request.Body.gardetecUserName, request.Body.gardetecPassword, request.Body.scontactIdentifier);
            return new AddFavoriteContactResponse { Body = new AddFavoriteContactResponseBody() };
        }
        public RemoveFavoriteContactResponse RemoveFavoriteContact(RemoveFavoriteContactRequest request)
        {
            Db.RemoveFavoriteContact(request.Body.gardetecUserName, request.Body.gardetecPassword, request.Body.scontactIdentifier);
            return new RemoveFavoriteContactResponse { Body = new RemoveFavoriteContactResponseBody() };
        }
        public GetFavoriteContactsListResponse GetFavoriteContactsList(GetFavoriteContactsListRequest request)
        {
            return new GetFavoriteContactsListResponse { Body = new GetFavoriteContactsListResponseBody { GetFavoriteContactsListResult = Strings(Db.GetFavoriteContactsList(request.Body.gardetecUserName, request.Body.gardetecPassword)) } };
        }
        public AddAnnotationResponse AddAnnotation(AddAnnotationRequest request)
        {
            return new AddAnnotationResponse { Body = new AddAnnotationResponseBody { AddAnnotationResult = Db.AddAnnotation(request.Body.gardetecUserName, request.Body.gardetecPassword, request.Body.signatureKey, request.Body.annotationDateTime, request.Body.pageNumber, request.Body.annotationType) } };
        }
        public UpdateAnnotationLogResponse UpdateAnnotationLog(UpdateAnnotationLogRequest request)
        {
            return new UpdateAnnotationLogResponse { Body = new UpdateAnnotationLogResponseBody { UpdateAnnotationLogResult = Db.UpdateAnnotationLog(request.Body.gardetecUserName, request.Body.gardetecPassword, request.Body.messageId, request.Body.annotationKeys.ToArray()) } };
        }
        public UpdateAnnotationLogMessageIdResponse UpdateAnnotationLogMessageId(UpdateAnnotationLogMessageIdRequest request)
        {
            Db.UpdateAnnotationLogMessageId(request.Body.gardetecUserName, request.Body.gardetecPassword, request.Body.oldMessageId, request.Body.newMessageId);
            return new UpdateAnnotationLogMessageIdResponse { Body = new UpdateAnnotationLogMessageIdResponseBody() };
        }
        public CleanAnnotationLogResponse CleanAnnotationLog(CleanAnnotationLogRequest request)
        {
            return new CleanAnnotationLogResponse { Body = new CleanAnnotationLogResponseBody { CleanAnnotationLogResult = Db.CleanAnnotationLog(request.Body.gardetecUserName, request.Body.gardetecPassword, request.Body.annotationKeys.ToArray()) } };
        }
        public GetDeliveryErrorInfoResponse GetDeliveryErrorInfo(GetDeliveryErrorInfoRequest request)
        {
            return new GetDeliveryErrorInfoResponse { Body = new GetDeliveryErrorInfoResponseBody { GetDeliveryErrorInfoResult = Db.GetDeliveryErrorInfo(request.Body.deliveryId).DocumentElement } };
        }
        public GetUserFullNameResponse GetUserFullName(GetUserFullNameRequest request)
        {
            return new GetUserFullNameResponse { Body = new GetUserFullNameResponseBody { GetUserFullNameResult = Db.GetUserFullName(request.Body.userID).DocumentElement } };
        }
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SignatureStandIn : SignatureServiceSoap
    {
        public HelloWorldResponse HelloWorld(HelloWorldRequest request) { throw new NotSupportedException(); }

        /// <summary>
        /// Answers a SignatureInfo element whose attributes name the user (FirstName, LastName), the
        /// signing time (Date) and the signature: the SHA-256 hash of the document bytes, in hex.
        /// </summary>
        public SignDocumentAndGetInfoResponse SignDocumentAndGetInfo(SignDocumentAndGetInfoRequest request)
        {
            XmlElement user = new FaxCon().GetUserFullName(request.Body.userID).DocumentElement;
            XmlElement info = user.OwnerDocument.CreateElement("SignatureInfo");
            info.SetAttribute("FirstName", Field(user, "FirstName"));
            info.SetAttribute("LastName", Field(user, "LastName"));
            info.SetAttribute("Date", DateTime.Now.ToString("s"));
            using (SHA256 sha = SHA256.Create())
            {
                info.SetAttribute("Signature", BitConverter.ToString(sha.ComputeHash(request.Body.originalDocumentData ?? new byte[0])).Replace("-", string.Empty));
            }
            return new SignDocumentAndGetInfoResponse { Body = new SignDocumentAndGetInfoResponseBody { SignDocumentAndGetInfoResult = info } };
        }

        private static string Field(XmlElement parent, string name)
        {
            XmlNode node = parent[name];
            return node == null ? string.Empty : node.InnerText;
        }
    }

    /// <summary>
    /// Recipient cookies are kept per user name; a user's default recipients are the ones any user
    /// of the same company (FaxDB's CompanyName) has added.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class CustomerStandIn : GardetecCustomerWSSoap
    {
        private readonly List<string[]> cookies = new List<string[]>();

        public CustomerAddRecipientResponse CustomerAddRecipient(CustomerAddRecipientRequest request)
        {
            CustomerAddRecipientRequestBody body = request.Body;
            cookies.Add(new string[] { body.customerUserName, body.customerCompanyName, body.recipientName, body.recipientFaxNum });
            return new CustomerAddRecipientResponse();
        }

        public CustomerGetRecipientsResponse CustomerGetRecipients(CustomerGetRecipientsRequest request)
        {
            string user = LoggedIn(request.Body.gardetecUserName, request.Body.gardetecPassword);
            return new CustomerGetRecipientsResponse { Body = new CustomerGetRecipientsResponseBody { CustomerGetRecipientsResult = Recipients(0, user) } };
        }

        public CustomerExpireRecipientCookiesResponse CustomerExpireRecipientCookies(CustomerExpireRecipientCookiesRequest request)
        {
            string user = LoggedIn(request.Body.gardetecUserName, request.Body.gardetecPassword);
            cookies.RemoveAll(cookie => cookie[0] == user);
            return new CustomerExpireRecipientCookiesResponse();
        }

        public CustomerGetDefaultRecipientsResponse CustomerGetDefaultRecipients(CustomerGetDefaultRecipientsRequest request)
        {
            FaxCon db = new FaxCon();
            long userId = db.GetUID(request.Body.gardetecUserName, request.Body.gardetecPassword);
            XmlNode company = userId == 0 ? null : db.GetUserFullName(userId).DocumentElement["CompanyName"];
            return new CustomerGetDefaultRecipientsResponse { Body = new CustomerGetDefaultRecipientsResponseBody { CustomerGetDefaultRecipientsResult = Recipients(1, company == null ? null : company.InnerText) } };
        }

        /// <summary>The user name when the password is right, otherwise null (which matches no cookie).</summary>
        private static string LoggedIn(string userName, string password)
        {
            return new FaxCon().GetUID(userName, password) == 0 ? null : userName;
        }

        private XmlElement Recipients(int field, string value)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("recipients");
            foreach (string[] cookie in cookies)
            {
                if (value == null || cookie[field] != value) continue;
                root.AppendChild(document.CreateElement("RecipientName")).InnerText = cookie[2];
                root.AppendChild(document.CreateElement("RecipientFaxNum")).InnerText = cookie[3];
            }
            return root;
        }
    }
}
