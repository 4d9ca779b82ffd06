namespace TaldaVan.Services.Providers.FaxConService {
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [ServiceContract(Namespace="http://tempuri.org/", ConfigurationName="FaxConService.FaxConSoap")]
    public interface FaxConSoap {
        [OperationContract(Action="http://tempuri.org/SearchFaxesSentItems", ReplyAction="*")]
        SearchFaxesSentItemsResponse SearchFaxesSentItems(SearchFaxesSentItemsRequest request);

        [OperationContract(Action="http://tempuri.org/GetAddressBookContacts", ReplyAction="*")]
        GetAddressBookContactsResponse GetAddressBookContacts(GetAddressBookContactsRequest request);

        [OperationContract(Action="http://tempuri.org/GetAddressBookContactsWithId", ReplyAction="*")]
        GetAddressBookContactsWithIdResponse GetAddressBookContactsWithId(GetAddressBookContactsWithIdRequest request);

        [OperationContract(Action="http://tempuri.org/GetUnassignedContacts", ReplyAction="*")]
        GetUnassignedContactsResponse GetUnassignedContacts(GetUnassignedContactsRequest request);

        [OperationContract(Action="http://tempuri.org/GetAddressBooks", ReplyAction="*")]
        GetAddressBooksResponse GetAddressBooks(GetAddressBooksRequest request);

        [OperationContract(Action="http://tempuri.org/GetContacts", ReplyAction="*")]
        GetContactsResponse GetContacts(GetContactsRequest request);

        [OperationContract(Action="http://tempuri.org/GetContactsWithId", ReplyAction="*")]
        GetContactsWithIdResponse GetContactsWithId(GetContactsWithIdRequest request);

        [OperationContract(Action="http://tempuri.org/GetContactsOther", ReplyAction="*")]
        GetContactsOtherResponse GetContactsOther(GetContactsOtherRequest request);

        [OperationContract(Action="http://tempuri.org/GetUID", ReplyAction="*")]
        GetUIDResponse GetUID(GetUIDRequest request);

        [OperationContract(Action="http://tempuri.org/GetSysCover", ReplyAction="*")]
        GetSysCoverResponse GetSysCover(GetSysCoverRequest request);

        [OperationContract(Action="http://tempuri.org/GetDefaultCover", ReplyAction="*")]
        GetDefaultCoverResponse GetDefaultCover(GetDefaultCoverRequest request);

        [OperationContract(Action="http://tempuri.org/SearchAllContacts", ReplyAction="*")]
        SearchAllContactsResponse SearchAllContacts(SearchAllContactsRequest request);

        [OperationContract(Action="http://tempuri.org/SearchAllContactsWithId", ReplyAction="*")]
        SearchAllContactsWithIdResponse SearchAllContactsWithId(SearchAllContactsWithIdRequest request);

        [OperationContract(Action="http://tempuri.org/SearchPrivateContacts", ReplyAction="*")]
        SearchPrivateContactsResponse SearchPrivateContacts(SearchPrivateContactsRequest request);

        [OperationContract(Action="http://tempuri.org/SearchPrivateContactsWithId", ReplyAction="*")]
        SearchPrivateContactsWithIdResponse SearchPrivateContactsWithId(SearchPrivateContactsWithIdRequest request);

        [OperationContract(Action="http://tempuri.org/SearchPublicContacts", ReplyAction="*")]
        SearchPublicContactsResponse SearchPublicContacts(SearchPublicContactsRequest request);

        [OperationContract(Action="http://tempuri.org/SearchPublicContactsWithId", ReplyAction="*")]
        SearchPublicContactsWithIdResponse SearchPublicContactsWithId(SearchPublicContactsWithIdRequest request);

        [OperationContract(Action="http://tempuri.org/AddContactToAddressBook", ReplyAction="*")]
        AddContactToAddressBookResponse AddContactToAddressBook(AddContactToAddressBookRequest request);

        [OperationContract(Action="http://tempuri.org/AddContactToAddressBookExtended", ReplyAction="*")]
        AddContactToAddressBookExtendedResponse AddContactToAddressBookExtended(AddContactToAddressBookExtendedRequest request);

        [OperationContract(Action="http://tempuri.org/AddUserAddressBook", ReplyAction="*")]
        AddUserAddressBookResponse AddUserAddressBook(AddUserAddressBookRequest request);

        [OperationContract(Action="http://tempuri.org/EditContact", ReplyAction="*")]
        EditContactResponse EditContact(EditContactRequest request);

        [OperationContract(Action="http://tempuri.org/UpdateFaxInformation", ReplyAction="*")]
        UpdateFaxInformationResponse UpdateFaxInformation(UpdateFaxInformationRequest request);

        [OperationContract(Action="http://tempuri.org/DeleteContact", ReplyAction="*")]
        DeleteContactResponse DeleteContact(DeleteContactRequest request);

        [OperationContract(Action="http://tempuri.org/GetPrintDriverCustomForClient", ReplyAction="*")]
        GetPrintDriverCustomForClientResponse GetPrintDriverCustomForClient(GetPrintDriverCustomForClientRequest request);

        [OperationContract(Action="http://tempuri.org/SetStarredMessage", ReplyAction="*")]
        SetStarredMessageResponse SetStarredMessage(SetStarredMessageRequest request);

        [OperationContract(Action="http://tempuri.org/SetStarredMessageWithId", ReplyAction="*")]
        SetStarredMessageWithIdResponse SetStarredMessageWithId(SetStarredMessageWithIdRequest request);

        [OperationContract(Action="http://tempuri.org/RemoveStarred", ReplyAction="*")]
        RemoveStarredResponse RemoveStarred(RemoveStarredRequest request);

        [OperationContract(Action="http://tempuri.org/GetStarredMessageList", ReplyAction="*")]
        GetStarredMessageListResponse GetStarredMessageList(GetStarredMessageListRequest request);

        [OperationContract(Action="http://tempuri.org/GetStarredMessageListWithId", ReplyAction="*")]
        GetStarredMessageListWithIdResponse GetStarredMessageListWithId(GetStarredMessageListWithIdRequest request);

        [OperationContract(Action="http://tempuri.org/AddFavoriteContact", ReplyAction="*")]
        AddFavoriteContactResponse AddFavoriteContact(AddFavoriteContactRequest request);

        [OperationContract(Action="http://tempuri.org/RemoveFavoriteContact", ReplyAction="*")]
        RemoveFavoriteContactResponse RemoveFavoriteContact(RemoveFavoriteContactRequest request);

        [OperationContract(Action="http://tempuri.org/GetFavoriteContactsList", ReplyAction="*")]
        GetFavoriteContactsListResponse GetFavoriteContactsList(GetFavoriteContactsListRequest request);

        [OperationContract(Action="http://tempuri.org/AddAnnotation", ReplyAction="*")]
        AddAnnotationResponse AddAnnotation(AddAnnotationRequest request);

        [OperationContract(Action="http://tempuri.org/UpdateAnnotationLog", ReplyAction="*")]
        UpdateAnnotationLogResponse UpdateAnnotationLog(UpdateAnnotationLogRequest request);

        [OperationContract(Action="http://tempuri.org/UpdateAnnotationLogMessageId", ReplyAction="*")]
        UpdateAnnotationLogMessageIdResponse UpdateAnnotationLogMessageId(UpdateAnnotationLogMessageIdRequest request);

        [OperationContract(Action="http://tempuri.org/CleanAnnotationLog", ReplyAction="*")]
        CleanAnnotationLogResponse CleanAnnotationLog(CleanAnnotationLogRequest request);

        [OperationContract(Action="http://tempuri.org/GetDeliveryErrorInfo", ReplyAction="*")]
        GetDeliveryErrorInfoResponse GetDeliveryErrorInfo(GetDeliveryErrorInfoRequest request);

        [OperationContract(Action="http://tempuri.org/GetUserFullName", ReplyAction="*")]
        GetUserFullNameResponse GetUserFullName(GetUserFullNameRequest request);
    }

    [CollectionDataContract(Name="ArrayOfString", Namespace="http://tempuri.org/", ItemName="string")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }

    [CollectionDataContract(Name="ArrayOfAnyType", Namespace="http://tempuri.org/", ItemName="anyType")]
    public class ArrayOfAnyType : System.Collections.Generic.List<object> {
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchFaxesSentItemsRequest {
        [MessageBodyMember(Name="SearchFaxesSentItems", Namespace="http://tempuri.org/", Order=0)]
        public SearchFaxesSentItemsRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchFaxesSentItemsRequestBody {
        [DataMember(Order=0)]
        public string Username;
        [DataMember(Order=1)]
        public string Password;
        [DataMember(Order=2)]
        public string SearchString;
        [DataMember(Order=3)]
        public System.DateTime StartDate;
        [DataMember(Order=4)]
        public System.DateTime EndDate;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchFaxesSentItemsResponse {
        [MessageBodyMember(Name="SearchFaxesSentItemsResponse", Namespace="http://tempuri.org/", Order=0)]
        public SearchFaxesSentItemsResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchFaxesSentItemsResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement SearchFaxesSentItemsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAddressBookContactsRequest {
        [MessageBodyMember(Name="GetAddressBookContacts", Namespace="http://tempuri.org/", Order=0)]
        public GetAddressBookContactsRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetAddressBookContactsRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public long addrBkId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAddressBookContactsResponse {
        [MessageBodyMember(Name="GetAddressBookContactsResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetAddressBookContactsResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetAddressBookContactsResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement GetAddressBookContactsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAddressBookContactsWithIdRequest {
        [MessageBodyMember(Name="GetAddressBookContactsWithId", Namespace="http://tempuri.org/", Order=0)]
        public GetAddressBookContactsWithIdRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetAddressBookContactsWithIdRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public long addrBkId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAddressBookContactsWithIdResponse {
        [MessageBodyMember(Name="GetAddressBookContactsWithIdResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetAddressBookContactsWithIdResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetAddressBookContactsWithIdResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement GetAddressBookContactsWithIdResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetUnassignedContactsRequest {
        [MessageBodyMember(Name="GetUnassignedContacts", Namespace="http://tempuri.org/", Order=0)]
        public GetUnassignedContactsRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetUnassignedContactsRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetUnassignedContactsResponse {
        [MessageBodyMember(Name="GetUnassignedContactsResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetUnassignedContactsResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetUnassignedContactsResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement GetUnassignedContactsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAddressBooksRequest {
        [MessageBodyMember(Name="GetAddressBooks", Namespace="http://tempuri.org/", Order=0)]
        public GetAddressBooksRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetAddressBooksRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAddressBooksResponse {
        [MessageBodyMember(Name="GetAddressBooksResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetAddressBooksResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetAddressBooksResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement GetAddressBooksResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetContactsRequest {
        [MessageBodyMember(Name="GetContacts", Namespace="http://tempuri.org/", Order=0)]
        public GetContactsRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetContactsRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetContactsResponse {
        [MessageBodyMember(Name="GetContactsResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetContactsResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetContactsResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement GetContactsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetContactsWithIdRequest {
        [MessageBodyMember(Name="GetContactsWithId", Namespace="http://tempuri.org/", Order=0)]
        public GetContactsWithIdRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetContactsWithIdRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetContactsWithIdResponse {
        [MessageBodyMember(Name="GetContactsWithIdResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetContactsWithIdResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetContactsWithIdResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement GetContactsWithIdResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetContactsOtherRequest {
        [MessageBodyMember(Name="GetContactsOther", Namespace="http://tempuri.org/", Order=0)]
        public GetContactsOtherRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetContactsOtherRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetContactsOtherResponse {
        [MessageBodyMember(Name="GetContactsOtherResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetContactsOtherResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetContactsOtherResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement GetContactsOtherResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetUIDRequest {
        [MessageBodyMember(Name="GetUID", Namespace="http://tempuri.org/", Order=0)]
        public GetUIDRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetUIDRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetUIDResponse {
        [MessageBodyMember(Name="GetUIDResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetUIDResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetUIDResponseBody {
        [DataMember(Order=0)]
        public long GetUIDResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetSysCoverRequest {
        [MessageBodyMember(Name="GetSysCover", Namespace="http://tempuri.org/", Order=0)]
        public GetSysCoverRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetSysCoverRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetSysCoverResponse {
        [MessageBodyMember(Name="GetSysCoverResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetSysCoverResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetSysCoverResponseBody {
        [DataMember(Order=0)]
        public ArrayOfAnyType GetSysCoverResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDefaultCoverRequest {
        [MessageBodyMember(Name="GetDefaultCover", Namespace="http://tempuri.org/", Order=0)]
        public GetDefaultCoverRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetDefaultCoverRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDefaultCoverResponse {
        [MessageBodyMember(Name="GetDefaultCoverResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetDefaultCoverResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetDefaultCoverResponseBody {
        [DataMember(Order=0)]
        public ArrayOfAnyType GetDefaultCoverResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchAllContactsRequest {
        [MessageBodyMember(Name="SearchAllContacts", Namespace="http://tempuri.org/", Order=0)]
        public SearchAllContactsRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchAllContactsRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public string contactName;
        [DataMember(Order=3)]
        public string contactCompany;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchAllContactsResponse {
        [MessageBodyMember(Name="SearchAllContactsResponse", Namespace="http://tempuri.org/", Order=0)]
        public SearchAllContactsResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchAllContactsResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement SearchAllContactsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchAllContactsWithIdRequest {
        [MessageBodyMember(Name="SearchAllContactsWithId", Namespace="http://tempuri.org/", Order=0)]
        public SearchAllContactsWithIdRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchAllContactsWithIdRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public string contactName;
        [DataMember(Order=3)]
        public string contactCompany;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchAllContactsWithIdResponse {
        [MessageBodyMember(Name="SearchAllContactsWithIdResponse", Namespace="http://tempuri.org/", Order=0)]
        public SearchAllContactsWithIdResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchAllContactsWithIdResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement SearchAllContactsWithIdResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchPrivateContactsRequest {
        [MessageBodyMember(Name="SearchPrivateContacts", Namespace="http://tempuri.org/", Order=0)]
        public SearchPrivateContactsRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchPrivateContactsRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public string contactName;
        [DataMember(Order=3)]
        public string contactCompany;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchPrivateContactsResponse {
        [MessageBodyMember(Name="SearchPrivateContactsResponse", Namespace="http://tempuri.org/", Order=0)]
        public SearchPrivateContactsResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchPrivateContactsResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement SearchPrivateContactsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchPrivateContactsWithIdRequest {
        [MessageBodyMember(Name="SearchPrivateContactsWithId", Namespace="http://tempuri.org/", Order=0)]
        public SearchPrivateContactsWithIdRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchPrivateContactsWithIdRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public string contactName;
        [DataMember(Order=3)]
        public string contactCompany;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchPrivateContactsWithIdResponse {
        [MessageBodyMember(Name="SearchPrivateContactsWithIdResponse", Namespace="http://tempuri.org/", Order=0)]
        public SearchPrivateContactsWithIdResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchPrivateContactsWithIdResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement SearchPrivateContactsWithIdResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchPublicContactsRequest {
        [MessageBodyMember(Name="SearchPublicContacts", Namespace="http://tempuri.org/", Order=0)]
        public SearchPublicContactsRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchPublicContactsRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public string contactName;
        [DataMember(Order=3)]
        public string contactCompany;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchPublicContactsResponse {
        [MessageBodyMember(Name="SearchPublicContactsResponse", Namespace="http://tempuri.org/", Order=0)]
        public SearchPublicContactsResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchPublicContactsResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement SearchPublicContactsResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchPublicContactsWithIdRequest {
        [MessageBodyMember(Name="SearchPublicContactsWithId", Namespace="http://tempuri.org/", Order=0)]
        public SearchPublicContactsWithIdRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchPublicContactsWithIdRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public string contactName;
        [DataMember(Order=3)]
        public string contactCompany;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SearchPublicContactsWithIdResponse {
        [MessageBodyMember(Name="SearchPublicContactsWithIdResponse", Namespace="http://tempuri.org/", Order=0)]
        public SearchPublicContactsWithIdResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SearchPublicContactsWithIdResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement SearchPublicContactsWithIdResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddContactToAddressBookRequest {
        [MessageBodyMember(Name="AddContactToAddressBook", Namespace="http://tempuri.org/", Order=0)]
        public AddContactToAddressBookRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class AddContactToAddressBookRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public long ownerId;
        [DataMember(Order=3)]
        public long addressBookId;
        [DataMember(Order=4)]
        public string displayName;
        [DataMember(Order=5)]
        public string companyName;
        [DataMember(Order=6)]
        public string canonicalAddress;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddContactToAddressBookResponse {
        [MessageBodyMember(Name="AddContactToAddressBookResponse", Namespace="http://tempuri.org/", Order=0)]
        public AddContactToAddressBookResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class AddContactToAddressBookResponseBody {
        [DataMember(Order=0)]
        public bool AddContactToAddressBookResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddContactToAddressBookExtendedRequest {
        [MessageBodyMember(Name="AddContactToAddressBookExtended", Namespace="http://tempuri.org/", Order=0)]
        public AddContactToAddressBookExtendedRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class AddContactToAddressBookExtendedRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public long ownerId;
        [DataMember(Order=3)]
        public long addressBookId;
        [DataMember(Order=4)]
        public string displayName;
        [DataMember(Order=5)]
        public string companyName;
        [DataMember(Order=6)]
        public string contactWorkFax;
        [DataMember(Order=7)]
        public string contactWorkEmail;
        [DataMember(Order=8)]
        public string contactWorkPhone;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddContactToAddressBookExtendedResponse {
        [MessageBodyMember(Name="AddContactToAddressBookExtendedResponse", Namespace="http://tempuri.org/", Order=0)]
        public AddContactToAddressBookExtendedResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class AddContactToAddressBookExtendedResponseBody {
        [DataMember(Order=0)]
        public bool AddContactToAddressBookExtendedResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddUserAddressBookRequest {
        [MessageBodyMember(Name="AddUserAddressBook", Namespace="http://tempuri.org/", Order=0)]
        public AddUserAddressBookRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class AddUserAddressBookRequestBody {
        [DataMember(Order=0)]
        public long ownerId;
        [DataMember(Order=1)]
        public string addressBookName;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddUserAddressBookResponse {
        [MessageBodyMember(Name="AddUserAddressBookResponse", Namespace="http://tempuri.org/", Order=0)]
        public AddUserAddressBookResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class AddUserAddressBookResponseBody {
        [DataMember(Order=0)]
        public long AddUserAddressBookResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class EditContactRequest {
        [MessageBodyMember(Name="EditContact", Namespace="http://tempuri.org/", Order=0)]
        public EditContactRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class EditContactRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public long contactId;
        [DataMember(Order=3)]
        public string displayName;
        [DataMember(Order=4)]
        public string companyName;
        [DataMember(Order=5)]
        public string canonicalAddress;
    }

    [MessageContract(IsWrapped=false)]
    public partial class EditContactResponse {
        [MessageBodyMember(Name="EditContactResponse", Namespace="http://tempuri.org/", Order=0)]
        public EditContactResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class EditContactResponseBody {
        [DataMember(Order=0)]
        public bool EditContactResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateFaxInformationRequest {
        [MessageBodyMember(Name="UpdateFaxInformation", Namespace="http://tempuri.org/", Order=0)]
        public UpdateFaxInformationRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdateFaxInformationRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public long messageId;
        [DataMember(Order=3)]
        public string faxSubject;
        [DataMember(Order=4)]
        public string faxTrackingNumber;
        [DataMember(Order=5)]
        public string faxNotes;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateFaxInformationResponse {
        [MessageBodyMember(Name="UpdateFaxInformationResponse", Namespace="http://tempuri.org/", Order=0)]
        public UpdateFaxInformationResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdateFaxInformationResponseBody {
        [DataMember(Order=0)]
        public bool UpdateFaxInformationResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteContactRequest {
        [MessageBodyMember(Name="DeleteContact", Namespace="http://tempuri.org/", Order=0)]
        public DeleteContactRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DeleteContactRequestBody {
        [DataMember(Order=0)]
        public string uid;
        [DataMember(Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public long contactId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteContactResponse {
        [MessageBodyMember(Name="DeleteContactResponse", Namespace="http://tempuri.org/", Order=0)]
        public DeleteContactResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DeleteContactResponseBody {
        [DataMember(Order=0)]
        public bool DeleteContactResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetPrintDriverCustomForClientRequest {
        [MessageBodyMember(Name="GetPrintDriverCustomForClient", Namespace="http://tempuri.org/", Order=0)]
        public GetPrintDriverCustomForClientRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetPrintDriverCustomForClientRequestBody {
        [DataMember(Order=0)]
        public long userID;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetPrintDriverCustomForClientResponse {
        [MessageBodyMember(Name="GetPrintDriverCustomForClientResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetPrintDriverCustomForClientResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetPrintDriverCustomForClientResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement GetPrintDriverCustomForClientResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetStarredMessageRequest {
        [MessageBodyMember(Name="SetStarredMessage", Namespace="http://tempuri.org/", Order=0)]
        public SetStarredMessageRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SetStarredMessageRequestBody {
        [DataMember(Order=0)]
        public string gardetecUserName;
        [DataMember(Order=1)]
        public string gardetecPassword;
        [DataMember(Order=2)]
        public string smessageId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetStarredMessageResponse {
        [MessageBodyMember(Name="SetStarredMessageResponse", Namespace="http://tempuri.org/", Order=0)]
        public SetStarredMessageResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SetStarredMessageResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetStarredMessageWithIdRequest {
        [MessageBodyMember(Name="SetStarredMessageWithId", Namespace="http://tempuri.org/", Order=0)]
        public SetStarredMessageWithIdRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SetStarredMessageWithIdRequestBody {
        [DataMember(Order=0)]
        public long UserId;
        [DataMember(Order=1)]
        public string gardetecPassword;
        [DataMember(Order=2)]
        public string smessageId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetStarredMessageWithIdResponse {
        [MessageBodyMember(Name="SetStarredMessageWithIdResponse", Namespace="http://tempuri.org/", Order=0)]
        public SetStarredMessageWithIdResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class SetStarredMessageWithIdResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class RemoveStarredRequest {
        [MessageBodyMember(Name="RemoveStarred", Namespace="http://tempuri.org/", Order=0)]
        public RemoveStarredRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class RemoveStarredRequestBody {
        [DataMember(Order=0)]
        public string gardetecUserName;
        [DataMember(Order=1)]
        public string gardetecPassword;
        [DataMember(Order=2)]
        public string smessageId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class RemoveStarredResponse {
        [MessageBodyMember(Name="RemoveStarredResponse", Namespace="http://tempuri.org/", Order=0)]
        public RemoveStarredResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class RemoveStarredResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetStarredMessageListRequest {
        [MessageBodyMember(Name="GetStarredMessageList", Namespace="http://tempuri.org/", Order=0)]
        public GetStarredMessageListRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetStarredMessageListRequestBody {
        [DataMember(Order=0)]
        public string gardetecUserName;
        [DataMember(Order=1)]
        public string gardetecPassword;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetStarredMessageListResponse {
        [MessageBodyMember(Name="GetStarredMessageListResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetStarredMessageListResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetStarredMessageListResponseBody {
        [DataMember(Order=0)]
        public ArrayOfString GetStarredMessageListResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetStarredMessageListWithIdRequest {
        [MessageBodyMember(Name="GetStarredMessageListWithId", Namespace="http://tempuri.org/", Order=0)]
        public GetStarredMessageListWithIdRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetStarredMessageListWithIdRequestBody {
        [DataMember(Order=0)]
        public long UserId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetStarredMessageListWithIdResponse {
        [MessageBodyMember(Name="GetStarredMessageListWithIdResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetStarredMessageListWithIdResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetStarredMessageListWithIdResponseBody {
        [DataMember(Order=0)]
        public ArrayOfString GetStarredMessageListWithIdResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddFavoriteContactRequest {
        [MessageBodyMember(Name="AddFavoriteContact", Namespace="http://tempuri.org/", Order=0)]
        public AddFavoriteContactRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class AddFavoriteContactRequestBody {
        [DataMember(Order=0)]
        public string gardetecUserName;
        [DataMember(Order=1)]
        public string gardetecPassword;
        [DataMember(Order=2)]
        public string scontactIdentifier;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddFavoriteContactResponse {
        [MessageBodyMember(Name="AddFavoriteContactResponse", Namespace="http://tempuri.org/", Order=0)]
        public AddFavoriteContactResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class AddFavoriteContactResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class RemoveFavoriteContactRequest {
        [MessageBodyMember(Name="RemoveFavoriteContact", Namespace="http://tempuri.org/", Order=0)]
        public RemoveFavoriteContactRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class RemoveFavoriteContactRequestBody {
        [DataMember(Order=0)]
        public string gardetecUserName;
        [DataMember(Order=1)]
        public string gardetecPassword;
        [DataMember(Order=2)]
        public string scontactIdentifier;
    }

    [MessageContract(IsWrapped=false)]
    public partial class RemoveFavoriteContactResponse {
        [MessageBodyMember(Name="RemoveFavoriteContactResponse", Namespace="http://tempuri.org/", Order=0)]
        public RemoveFavoriteContactResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class RemoveFavoriteContactResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetFavoriteContactsListRequest {
        [MessageBodyMember(Name="GetFavoriteContactsList", Namespace="http://tempuri.org/", Order=0)]
        public GetFavoriteContactsListRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetFavoriteContactsListRequestBody {
        [DataMember(Order=0)]
        public string gardetecUserName;
        [DataMember(Order=1)]
        public string gardetecPassword;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetFavoriteContactsListResponse {
        [MessageBodyMember(Name="GetFavoriteContactsListResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetFavoriteContactsListResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetFavoriteContactsListResponseBody {
        [DataMember(Order=0)]
        public ArrayOfString GetFavoriteContactsListResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddAnnotationRequest {
        [MessageBodyMember(Name="AddAnnotation", Namespace="http://tempuri.org/", Order=0)]
        public AddAnnotationRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class AddAnnotationRequestBody {
        [DataMember(Order=0)]
        public string gardetecUserName;
        [DataMember(Order=1)]
        public string gardetecPassword;
        [DataMember(Order=2)]
        public string signatureKey;
        [DataMember(Order=3)]
        public System.DateTime annotationDateTime;
        [DataMember(Order=4)]
        public int pageNumber;
        [DataMember(Order=5)]
        public string annotationType;
    }

    [MessageContract(IsWrapped=false)]
    public partial class AddAnnotationResponse {
        [MessageBodyMember(Name="AddAnnotationResponse", Namespace="http://tempuri.org/", Order=0)]
        public AddAnnotationResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class AddAnnotationResponseBody {
        [DataMember(Order=0)]
        public string AddAnnotationResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateAnnotationLogRequest {
        [MessageBodyMember(Name="UpdateAnnotationLog", Namespace="http://tempuri.org/", Order=0)]
        public UpdateAnnotationLogRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdateAnnotationLogRequestBody {
        [DataMember(Order=0)]
        public string gardetecUserName;
        [DataMember(Order=1)]
        public string gardetecPassword;
        [DataMember(Order=2)]
        public string messageId;
        [DataMember(Order=3)]
        public ArrayOfString annotationKeys;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateAnnotationLogResponse {
        [MessageBodyMember(Name="UpdateAnnotationLogResponse", Namespace="http://tempuri.org/", Order=0)]
        public UpdateAnnotationLogResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdateAnnotationLogResponseBody {
        [DataMember(Order=0)]
        public int UpdateAnnotationLogResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateAnnotationLogMessageIdRequest {
        [MessageBodyMember(Name="UpdateAnnotationLogMessageId", Namespace="http://tempuri.org/", Order=0)]
        public UpdateAnnotationLogMessageIdRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdateAnnotationLogMessageIdRequestBody {
        [DataMember(Order=0)]
        public string gardetecUserName;
        [DataMember(Order=1)]
        public string gardetecPassword;
        [DataMember(Order=2)]
        public string oldMessageId;
        [DataMember(Order=3)]
        public string newMessageId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateAnnotationLogMessageIdResponse {
        [MessageBodyMember(Name="UpdateAnnotationLogMessageIdResponse", Namespace="http://tempuri.org/", Order=0)]
        public UpdateAnnotationLogMessageIdResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class UpdateAnnotationLogMessageIdResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class CleanAnnotationLogRequest {
        [MessageBodyMember(Name="CleanAnnotationLog", Namespace="http://tempuri.org/", Order=0)]
        public CleanAnnotationLogRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class CleanAnnotationLogRequestBody {
        [DataMember(Order=0)]
        public string gardetecUserName;
        [DataMember(Order=1)]
        public string gardetecPassword;
        [DataMember(Order=2)]
        public ArrayOfString annotationKeys;
    }

    [MessageContract(IsWrapped=false)]
    public partial class CleanAnnotationLogResponse {
        [MessageBodyMember(Name="CleanAnnotationLogResponse", Namespace="http://tempuri.org/", Order=0)]
        public CleanAnnotationLogResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class CleanAnnotationLogResponseBody {
        [DataMember(Order=0)]
        public int CleanAnnotationLogResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDeliveryErrorInfoRequest {
        [MessageBodyMember(Name="GetDeliveryErrorInfo", Namespace="http://tempuri.org/", Order=0)]
        public GetDeliveryErrorInfoRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetDeliveryErrorInfoRequestBody {
        [DataMember(Order=0)]
        public long deliveryId;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDeliveryErrorInfoResponse {
        [MessageBodyMember(Name="GetDeliveryErrorInfoResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetDeliveryErrorInfoResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetDeliveryErrorInfoResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement GetDeliveryErrorInfoResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetUserFullNameRequest {
        [MessageBodyMember(Name="GetUserFullName", Namespace="http://tempuri.org/", Order=0)]
        public GetUserFullNameRequestBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetUserFullNameRequestBody {
        [DataMember(Order=0)]
        public long userID;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetUserFullNameResponse {
        [MessageBodyMember(Name="GetUserFullNameResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetUserFullNameResponseBody Body;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class GetUserFullNameResponseBody {
        [DataMember(Order=0)]
        public System.Xml.XmlElement GetUserFullNameResult;
    }

}
