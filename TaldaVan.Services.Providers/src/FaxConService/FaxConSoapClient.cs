namespace TaldaVan.Services.Providers.FaxConService {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class FaxConSoapClient : System.ServiceModel.ClientBase<FaxConSoap>, FaxConSoap {
        
        public FaxConSoapClient() {
        }
        
        public FaxConSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FaxConSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FaxConSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FaxConSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchFaxesSentItemsResponse FaxConSoap.SearchFaxesSentItems(SearchFaxesSentItemsRequest request) {
            return base.Channel.SearchFaxesSentItems(request);
        }
        
        public System.Xml.XmlElement SearchFaxesSentItems(string Username, string Password, string SearchString, System.DateTime StartDate, System.DateTime EndDate) {
            SearchFaxesSentItemsRequest inValue = new SearchFaxesSentItemsRequest();
            inValue.Body = new SearchFaxesSentItemsRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.SearchString = SearchString;
            inValue.Body.StartDate = StartDate;
            inValue.Body.EndDate = EndDate;
            SearchFaxesSentItemsResponse retVal = ((FaxConSoap)(this)).SearchFaxesSentItems(inValue);
            return retVal.Body.SearchFaxesSentItemsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAddressBookContactsResponse FaxConSoap.GetAddressBookContacts(GetAddressBookContactsRequest request) {
            return base.Channel.GetAddressBookContacts(request);
        }
        
        public System.Xml.XmlElement GetAddressBookContacts(string uid, string pwd, long addrBkId) {
            GetAddressBookContactsRequest inValue = new GetAddressBookContactsRequest();
            inValue.Body = new GetAddressBookContactsRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.addrBkId = addrBkId;
            GetAddressBookContactsResponse retVal = ((FaxConSoap)(this)).GetAddressBookContacts(inValue);
            return retVal.Body.GetAddressBookContactsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAddressBookContactsWithIdResponse FaxConSoap.GetAddressBookContactsWithId(GetAddressBookContactsWithIdRequest request) {
            return base.Channel.GetAddressBookContactsWithId(request);
        }
        
        public System.Xml.XmlElement GetAddressBookContactsWithId(string uid, string pwd, long addrBkId) {
            GetAddressBookContactsWithIdRequest inValue = new GetAddressBookContactsWithIdRequest();
            inValue.Body = new GetAddressBookContactsWithIdRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.addrBkId = addrBkId;
            GetAddressBookContactsWithIdResponse retVal = ((FaxConSoap)(this)).GetAddressBookContactsWithId(inValue);
            return retVal.Body.GetAddressBookContactsWithIdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUnassignedContactsResponse FaxConSoap.GetUnassignedContacts(GetUnassignedContactsRequest request) {
            return base.Channel.GetUnassignedContacts(request);
        }
        
        public System.Xml.XmlElement GetUnassignedContacts(string uid, string pwd) {
            GetUnassignedContactsRequest inValue = new GetUnassignedContactsRequest();
            inValue.Body = new GetUnassignedContactsRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            GetUnassignedContactsResponse retVal = ((FaxConSoap)(this)).GetUnassignedContacts(inValue);
            return retVal.Body.GetUnassignedContactsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAddressBooksResponse FaxConSoap.GetAddressBooks(GetAddressBooksRequest request) {
            return base.Channel.GetAddressBooks(request);
        }
        
        public System.Xml.XmlElement GetAddressBooks(string uid, string pwd) {
            GetAddressBooksRequest inValue = new GetAddressBooksRequest();
            inValue.Body = new GetAddressBooksRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            GetAddressBooksResponse retVal = ((FaxConSoap)(this)).GetAddressBooks(inValue);
            return retVal.Body.GetAddressBooksResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactsResponse FaxConSoap.GetContacts(GetContactsRequest request) {
            return base.Channel.GetContacts(request);
        }
        
        public System.Xml.XmlElement GetContacts(string uid, string pwd) {
            GetContactsRequest inValue = new GetContactsRequest();
            inValue.Body = new GetContactsRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            GetContactsResponse retVal = ((FaxConSoap)(this)).GetContacts(inValue);
            return retVal.Body.GetContactsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactsWithIdResponse FaxConSoap.GetContactsWithId(GetContactsWithIdRequest request) {
            return base.Channel.GetContactsWithId(request);
        }
        
        public System.Xml.XmlElement GetContactsWithId(string uid, string pwd) {
            GetContactsWithIdRequest inValue = new GetContactsWithIdRequest();
            inValue.Body = new GetContactsWithIdRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            GetContactsWithIdResponse retVal = ((FaxConSoap)(this)).GetContactsWithId(inValue);
            return retVal.Body.GetContactsWithIdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetContactsOtherResponse FaxConSoap.GetContactsOther(GetContactsOtherRequest request) {
            return base.Channel.GetContactsOther(request);
        }
        
        public System.Xml.XmlElement GetContactsOther(string uid, string pwd) {
            GetContactsOtherRequest inValue = new GetContactsOtherRequest();
            inValue.Body = new GetContactsOtherRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            GetContactsOtherResponse retVal = ((FaxConSoap)(this)).GetContactsOther(inValue);
            return retVal.Body.GetContactsOtherResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUIDResponse FaxConSoap.GetUID(GetUIDRequest request) {
            return base.Channel.GetUID(request);
        }
        
        public long GetUID(string uid, string pwd) {
            GetUIDRequest inValue = new GetUIDRequest();
            inValue.Body = new GetUIDRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            GetUIDResponse retVal = ((FaxConSoap)(this)).GetUID(inValue);
            return retVal.Body.GetUIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSysCoverResponse FaxConSoap.GetSysCover(GetSysCoverRequest request) {
            return base.Channel.GetSysCover(request);
        }
        
        public ArrayOfAnyType GetSysCover(string uid, string pwd) {
            GetSysCoverRequest inValue = new GetSysCoverRequest();
            inValue.Body = new GetSysCoverRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            GetSysCoverResponse retVal = ((FaxConSoap)(this)).GetSysCover(inValue);
            return retVal.Body.GetSysCoverResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDefaultCoverResponse FaxConSoap.GetDefaultCover(GetDefaultCoverRequest request) {
            return base.Channel.GetDefaultCover(request);
        }
        
        public ArrayOfAnyType GetDefaultCover(string uid, string pwd) {
            GetDefaultCoverRequest inValue = new GetDefaultCoverRequest();
            inValue.Body = new GetDefaultCoverRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            GetDefaultCoverResponse retVal = ((FaxConSoap)(this)).GetDefaultCover(inValue);
            return retVal.Body.GetDefaultCoverResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchAllContactsResponse FaxConSoap.SearchAllContacts(SearchAllContactsRequest request) {
            return base.Channel.SearchAllContacts(request);
        }
        
        public System.Xml.XmlElement SearchAllContacts(string uid, string pwd, string contactName, string contactCompany) {
            SearchAllContactsRequest inValue = new SearchAllContactsRequest();
            inValue.Body = new SearchAllContactsRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.contactName = contactName;
            inValue.Body.contactCompany = contactCompany;
            SearchAllContactsResponse retVal = ((FaxConSoap)(this)).SearchAllContacts(inValue);
            return retVal.Body.SearchAllContactsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchAllContactsWithIdResponse FaxConSoap.SearchAllContactsWithId(SearchAllContactsWithIdRequest request) {
            return base.Channel.SearchAllContactsWithId(request);
        }
        
        public System.Xml.XmlElement SearchAllContactsWithId(string uid, string pwd, string contactName, string contactCompany) {
            SearchAllContactsWithIdRequest inValue = new SearchAllContactsWithIdRequest();
            inValue.Body = new SearchAllContactsWithIdRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.contactName = contactName;
            inValue.Body.contactCompany = contactCompany;
            SearchAllContactsWithIdResponse retVal = ((FaxConSoap)(this)).SearchAllContactsWithId(inValue);
            return retVal.Body.SearchAllContactsWithIdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchPrivateContactsResponse FaxConSoap.SearchPrivateContacts(SearchPrivateContactsRequest request) {
            return base.Channel.SearchPrivateContacts(request);
        }
        
        public System.Xml.XmlElement SearchPrivateContacts(string uid, string pwd, string contactName, string contactCompany) {
            SearchPrivateContactsRequest inValue = new SearchPrivateContactsRequest();
            inValue.Body = new SearchPrivateContactsRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.contactName = contactName;
            inValue.Body.contactCompany = contactCompany;
            SearchPrivateContactsResponse retVal = ((FaxConSoap)(this)).SearchPrivateContacts(inValue);
            return retVal.Body.SearchPrivateContactsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchPrivateContactsWithIdResponse FaxConSoap.SearchPrivateContactsWithId(SearchPrivateContactsWithIdRequest request) {
            return base.Channel.SearchPrivateContactsWithId(request);
        }
        
        public System.Xml.XmlElement SearchPrivateContactsWithId(string uid, string pwd, string contactName, string contactCompany) {
            SearchPrivateContactsWithIdRequest inValue = new SearchPrivateContactsWithIdRequest();
            inValue.Body = new SearchPrivateContactsWithIdRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.contactName = contactName;
            inValue.Body.contactCompany = contactCompany;
            SearchPrivateContactsWithIdResponse retVal = ((FaxConSoap)(this)).SearchPrivateContactsWithId(inValue);
            return retVal.Body.SearchPrivateContactsWithIdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchPublicContactsResponse FaxConSoap.SearchPublicContacts(SearchPublicContactsRequest request) {
            return base.Channel.SearchPublicContacts(request);
        }
        
        public System.Xml.XmlElement SearchPublicContacts(string uid, string pwd, string contactName, string contactCompany) {
            SearchPublicContactsRequest inValue = new SearchPublicContactsRequest();
            inValue.Body = new SearchPublicContactsRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.contactName = contactName;
            inValue.Body.contactCompany = contactCompany;
            SearchPublicContactsResponse retVal = ((FaxConSoap)(this)).SearchPublicContacts(inValue);
            return retVal.Body.SearchPublicContactsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchPublicContactsWithIdResponse FaxConSoap.SearchPublicContactsWithId(SearchPublicContactsWithIdRequest request) {
            return base.Channel.SearchPublicContactsWithId(request);
        }
        
        public System.Xml.XmlElement SearchPublicContactsWithId(string uid, string pwd, string contactName, string contactCompany) {
            SearchPublicContactsWithIdRequest inValue = new SearchPublicContactsWithIdRequest();
            inValue.Body = new SearchPublicContactsWithIdRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.contactName = contactName;
            inValue.Body.contactCompany = contactCompany;
            SearchPublicContactsWithIdResponse retVal = ((FaxConSoap)(this)).SearchPublicContactsWithId(inValue);
            return retVal.Body.SearchPublicContactsWithIdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddContactToAddressBookResponse FaxConSoap.AddContactToAddressBook(AddContactToAddressBookRequest request) {
            return base.Channel.AddContactToAddressBook(request);
        }
        
        public bool AddContactToAddressBook(string uid, string pwd, long ownerId, long addressBookId, string displayName, string companyName, string canonicalAddress) {
            AddContactToAddressBookRequest inValue = new AddContactToAddressBookRequest();
            inValue.Body = new AddContactToAddressBookRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.ownerId = ownerId;
            inValue.Body.addressBookId = addressBookId;
            inValue.Body.displayName = displayName;
            inValue.Body.companyName = companyName;
            inValue.Body.canonicalAddress = canonicalAddress;
            AddContactToAddressBookResponse retVal = ((FaxConSoap)(this)).AddContactToAddressBook(inValue);
            return retVal.Body.AddContactToAddressBookResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddContactToAddressBookExtendedResponse FaxConSoap.AddContactToAddressBookExtended(AddContactToAddressBookExtendedRequest request) {
            return base.Channel.AddContactToAddressBookExtended(request);
        }
        
        public bool AddContactToAddressBookExtended(string uid, string pwd, long ownerId, long addressBookId, string displayName, string companyName, string contactWorkFax, string contactWorkEmail, string contactWorkPhone) {
            AddContactToAddressBookExtendedRequest inValue = new AddContactToAddressBookExtendedRequest();
            inValue.Body = new AddContactToAddressBookExtendedRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.ownerId = ownerId;
            inValue.Body.addressBookId = addressBookId;
            inValue.Body.displayName = displayName;
            inValue.Body.companyName = companyName;
            inValue.Body.contactWorkFax = contactWorkFax;
            inValue.Body.contactWorkEmail = contactWorkEmail;
            inValue.Body.contactWorkPhone = contactWorkPhone;
            AddContactToAddressBookExtendedResponse retVal = ((FaxConSoap)(this)).AddContactToAddressBookExtended(inValue);
            return retVal.Body.AddContactToAddressBookExtendedResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUserAddressBookResponse FaxConSoap.AddUserAddressBook(AddUserAddressBookRequest request) {
            return base.Channel.AddUserAddressBook(request);
        }
        
        public long AddUserAddressBook(long ownerId, string addressBookName) {
            AddUserAddressBookRequest inValue = new AddUserAddressBookRequest();
            inValue.Body = new AddUserAddressBookRequestBody();
            inValue.Body.ownerId = ownerId;
            inValue.Body.addressBookName = addressBookName;
            AddUserAddressBookResponse retVal = ((FaxConSoap)(this)).AddUserAddressBook(inValue);
            return retVal.Body.AddUserAddressBookResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditContactResponse FaxConSoap.EditContact(EditContactRequest request) {
            return base.Channel.EditContact(request);
        }
        
        public bool EditContact(string uid, string pwd, long contactId, string displayName, string companyName, string canonicalAddress) {
            EditContactRequest inValue = new EditContactRequest();
            inValue.Body = new EditContactRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.contactId = contactId;
            inValue.Body.displayName = displayName;
            inValue.Body.companyName = companyName;
            inValue.Body.canonicalAddress = canonicalAddress;
            EditContactResponse retVal = ((FaxConSoap)(this)).EditContact(inValue);
            return retVal.Body.EditContactResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateFaxInformationResponse FaxConSoap.UpdateFaxInformation(UpdateFaxInformationRequest request) {
            return base.Channel.UpdateFaxInformation(request);
        }
        
        public bool UpdateFaxInformation(string uid, string pwd, long messageId, string faxSubject, string faxTrackingNumber, string faxNotes) {
            UpdateFaxInformationRequest inValue = new UpdateFaxInformationRequest();
            inValue.Body = new UpdateFaxInformationRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.messageId = messageId;
            inValue.Body.faxSubject = faxSubject;
            inValue.Body.faxTrackingNumber = faxTrackingNumber;
            inValue.Body.faxNotes = faxNotes;
            UpdateFaxInformationResponse retVal = ((FaxConSoap)(this)).UpdateFaxInformation(inValue);
            return retVal.Body.UpdateFaxInformationResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteContactResponse FaxConSoap.DeleteContact(DeleteContactRequest request) {
            return base.Channel.DeleteContact(request);
        }
        
        public bool DeleteContact(string uid, string pwd, long contactId) {
            DeleteContactRequest inValue = new DeleteContactRequest();
            inValue.Body = new DeleteContactRequestBody();
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.contactId = contactId;
            DeleteContactResponse retVal = ((FaxConSoap)(this)).DeleteContact(inValue);
            return retVal.Body.DeleteContactResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPrintDriverCustomForClientResponse FaxConSoap.GetPrintDriverCustomForClient(GetPrintDriverCustomForClientRequest request) {
            return base.Channel.GetPrintDriverCustomForClient(request);
        }
        
        public System.Xml.XmlElement GetPrintDriverCustomForClient(long userID) {
            GetPrintDriverCustomForClientRequest inValue = new GetPrintDriverCustomForClientRequest();
            inValue.Body = new GetPrintDriverCustomForClientRequestBody();
            inValue.Body.userID = userID;
            GetPrintDriverCustomForClientResponse retVal = ((FaxConSoap)(this)).GetPrintDriverCustomForClient(inValue);
            return retVal.Body.GetPrintDriverCustomForClientResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetStarredMessageResponse FaxConSoap.SetStarredMessage(SetStarredMessageRequest request) {
            return base.Channel.SetStarredMessage(request);
        }
        
        public void SetStarredMessage(string gardetecUserName, string gardetecPassword, string smessageId) {
            SetStarredMessageRequest inValue = new SetStarredMessageRequest();
            inValue.Body = new SetStarredMessageRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            inValue.Body.smessageId = smessageId;
            ((FaxConSoap)(this)).SetStarredMessage(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetStarredMessageWithIdResponse FaxConSoap.SetStarredMessageWithId(SetStarredMessageWithIdRequest request) {
            return base.Channel.SetStarredMessageWithId(request);
        }
        
        public void SetStarredMessageWithId(long UserId, string gardetecPassword, string smessageId) {
            SetStarredMessageWithIdRequest inValue = new SetStarredMessageWithIdRequest();
            inValue.Body = new SetStarredMessageWithIdRequestBody();
            inValue.Body.UserId = UserId;
            inValue.Body.gardetecPassword = gardetecPassword;
            inValue.Body.smessageId = smessageId;
            ((FaxConSoap)(this)).SetStarredMessageWithId(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveStarredResponse FaxConSoap.RemoveStarred(RemoveStarredRequest request) {
            return base.Channel.RemoveStarred(request);
        }
        
        public void RemoveStarred(string gardetecUserName, string gardetecPassword, string smessageId) {
            RemoveStarredRequest inValue = new RemoveStarredRequest();
            inValue.Body = new RemoveStarredRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            inValue.Body.smessageId = smessageId;
            ((FaxConSoap)(this)).RemoveStarred(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetStarredMessageListResponse FaxConSoap.GetStarredMessageList(GetStarredMessageListRequest request) {
            return base.Channel.GetStarredMessageList(request);
        }
        
        public ArrayOfString GetStarredMessageList(string gardetecUserName, string gardetecPassword) {
            GetStarredMessageListRequest inValue = new GetStarredMessageListRequest();
            inValue.Body = new GetStarredMessageListRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            GetStarredMessageListResponse retVal = ((FaxConSoap)(this)).GetStarredMessageList(inValue);
            return retVal.Body.GetStarredMessageListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetStarredMessageListWithIdResponse FaxConSoap.GetStarredMessageListWithId(GetStarredMessageListWithIdRequest request) {
            return base.Channel.GetStarredMessageListWithId(request);
        }
        
        public ArrayOfString GetStarredMessageListWithId(long UserId) {
            GetStarredMessageListWithIdRequest inValue = new GetStarredMessageListWithIdRequest();
            inValue.Body = new GetStarredMessageListWithIdRequestBody();
            inValue.Body.UserId = UserId;
            GetStarredMessageListWithIdResponse retVal = ((FaxConSoap)(this)).GetStarredMessageListWithId(inValue);
            return retVal.Body.GetStarredMessageListWithIdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddFavoriteContactResponse FaxConSoap.AddFavoriteContact(AddFavoriteContactRequest request) {
            return base.Channel.AddFavoriteContact(request);
        }
        
        public void AddFavoriteContact(string gardetecUserName, string gardetecPassword, string scontactIdentifier) {
            AddFavoriteContactRequest inValue = new AddFavoriteContactRequest();
            inValue.Body = new AddFavoriteContactRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            inValue.Body.scontactIdentifier = scontactIdentifier;
            ((FaxConSoap)(this)).AddFavoriteContact(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveFavoriteContactResponse FaxConSoap.RemoveFavoriteContact(RemoveFavoriteContactRequest request) {
            return base.Channel.RemoveFavoriteContact(request);
        }
        
        public void RemoveFavoriteContact(string gardetecUserName, string gardetecPassword, string scontactIdentifier) {
            RemoveFavoriteContactRequest inValue = new RemoveFavoriteContactRequest();
            inValue.Body = new RemoveFavoriteContactRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            inValue.Body.scontactIdentifier = scontactIdentifier;
            ((FaxConSoap)(this)).RemoveFavoriteContact(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFavoriteContactsListResponse FaxConSoap.GetFavoriteContactsList(GetFavoriteContactsListRequest request) {
            return base.Channel.GetFavoriteContactsList(request);
        }
        
        public ArrayOfString GetFavoriteContactsList(string gardetecUserName, string gardetecPassword) {
            GetFavoriteContactsListRequest inValue = new GetFavoriteContactsListRequest();
            inValue.Body = new GetFavoriteContactsListRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            GetFavoriteContactsListResponse retVal = ((FaxConSoap)(this)).GetFavoriteContactsList(inValue);
            return retVal.Body.GetFavoriteContactsListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddAnnotationResponse FaxConSoap.AddAnnotation(AddAnnotationRequest request) {
            return base.Channel.AddAnnotation(request);
        }
        
        public string AddAnnotation(string gardetecUserName, string gardetecPassword, string signatureKey, System.DateTime annotationDateTime, int pageNumber, string annotationType) {
            AddAnnotationRequest inValue = new AddAnnotationRequest();
            inValue.Body = new AddAnnotationRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            inValue.Body.signatureKey = signatureKey;
            inValue.Body.annotationDateTime = annotationDateTime;
            inValue.Body.pageNumber = pageNumber;
            inValue.Body.annotationType = annotationType;
            AddAnnotationResponse retVal = ((FaxConSoap)(this)).AddAnnotation(inValue);
            return retVal.Body.AddAnnotationResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateAnnotationLogResponse FaxConSoap.UpdateAnnotationLog(UpdateAnnotationLogRequest request) {
            return base.Channel.UpdateAnnotationLog(request);
        }
        
        public int UpdateAnnotationLog(string gardetecUserName, string gardetecPassword, string messageId, ArrayOfString annotationKeys) {
            UpdateAnnotationLogRequest inValue = new UpdateAnnotationLogRequest();
            inValue.Body = new UpdateAnnotationLogRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            inValue.Body.messageId = messageId;
            inValue.Body.annotationKeys = annotationKeys;
            UpdateAnnotationLogResponse retVal = ((FaxConSoap)(this)).UpdateAnnotationLog(inValue);
            return retVal.Body.UpdateAnnotationLogResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateAnnotationLogMessageIdResponse FaxConSoap.UpdateAnnotationLogMessageId(UpdateAnnotationLogMessageIdRequest request) {
            return base.Channel.UpdateAnnotationLogMessageId(request);
        }
        
        public void UpdateAnnotationLogMessageId(string gardetecUserName, string gardetecPassword, string oldMessageId, string newMessageId) {
            UpdateAnnotationLogMessageIdRequest inValue = new UpdateAnnotationLogMessageIdRequest();
            inValue.Body = new UpdateAnnotationLogMessageIdRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            inValue.Body.oldMessageId = oldMessageId;
            inValue.Body.newMessageId = newMessageId;
            ((FaxConSoap)(this)).UpdateAnnotationLogMessageId(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CleanAnnotationLogResponse FaxConSoap.CleanAnnotationLog(CleanAnnotationLogRequest request) {
            return base.Channel.CleanAnnotationLog(request);
        }
        
        public int CleanAnnotationLog(string gardetecUserName, string gardetecPassword, ArrayOfString annotationKeys) {
            CleanAnnotationLogRequest inValue = new CleanAnnotationLogRequest();
            inValue.Body = new CleanAnnotationLogRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            inValue.Body.annotationKeys = annotationKeys;
            CleanAnnotationLogResponse retVal = ((FaxConSoap)(this)).CleanAnnotationLog(inValue);
            return retVal.Body.CleanAnnotationLogResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDeliveryErrorInfoResponse FaxConSoap.GetDeliveryErrorInfo(GetDeliveryErrorInfoRequest request) {
            return base.Channel.GetDeliveryErrorInfo(request);
        }
        
        public System.Xml.XmlElement GetDeliveryErrorInfo(long deliveryId) {
            GetDeliveryErrorInfoRequest inValue = new GetDeliveryErrorInfoRequest();
            inValue.Body = new GetDeliveryErrorInfoRequestBody();
            inValue.Body.deliveryId = deliveryId;
            GetDeliveryErrorInfoResponse retVal = ((FaxConSoap)(this)).GetDeliveryErrorInfo(inValue);
            return retVal.Body.GetDeliveryErrorInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserFullNameResponse FaxConSoap.GetUserFullName(GetUserFullNameRequest request) {
            return base.Channel.GetUserFullName(request);
        }
        
        public System.Xml.XmlElement GetUserFullName(long userID) {
            GetUserFullNameRequest inValue = new GetUserFullNameRequest();
            inValue.Body = new GetUserFullNameRequestBody();
            inValue.Body.userID = userID;
            GetUserFullNameResponse retVal = ((FaxConSoap)(this)).GetUserFullName(inValue);
            return retVal.Body.GetUserFullNameResult;
        }
    }
}
