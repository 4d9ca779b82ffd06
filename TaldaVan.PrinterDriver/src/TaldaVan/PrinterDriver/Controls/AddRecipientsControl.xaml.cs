/*
 * Implements a WPF control for building a fax recipient list. Contacts can come from the user's
 * address books, from a contact search, or from a new contact entered by hand, and a new contact
 * can also be saved to an address book. A host supplies the starting list with LoadRecipients and
 * then calls ShowAddRecipients. It listens for the bubbling AddRecipientOkay or AddRecipientCancel
 * event and reads the result with GetRecipients. The control switches between main, search,
 * add-new and loading grids by toggling their visibility. Each provider call reads the credentials
 * from App.Current.Properties and is skipped when no "UserId" is stored there.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using TaldaVan.BusinessObjects;
using TaldaVan.Services.Providers;
using TaldaVan.Services.Interface;
using System.Collections.ObjectModel;
using System.Linq;

namespace TaldaVan.PrinterDriver.Controls
{
    /// <summary>
    /// Interaction logic for AddRecipientsControl.xaml
    /// </summary>
    public partial class AddRecipientsControl : UserControl
    {
        /// <summary>
        /// Static routed events shared by every instance; the constructor registers each one the
        /// first time an instance is created.
        /// </summary>
        public static RoutedEvent AddRecipientCancelEvent;
        public static RoutedEvent AddRecipientOkayEvent;

        /// <summary>
        /// Contacts of the book selected in lsbAddressBooks; each load replaces this instance
        /// rather than refilling it, so lstContacts is rebound after every load.
        /// </summary>
        private ObservableCollection<FaxContact> _ContactCollection = new ObservableCollection<FaxContact>();
        /// <summary>
        /// Results of the last contact search, replaced on each search and bound to
        /// lstSearchResults.
        /// </summary>
        private ObservableCollection<FaxContact> _SearchContactCollection = new ObservableCollection<FaxContact>();
        /// <summary>
        /// Working recipient list: LoadRecipients replaces it, while the add and remove handlers
        /// change it in place.
        /// </summary>
        private ObservableCollection<FaxContact> _RecipientCollection = new ObservableCollection<FaxContact>();

        public AddRecipientsControl()
        {
            InitializeComponent();

            // Registered once: a second registration of the same name for one owner type throws.
            if (AddRecipientCancelEvent == null)
                AddRecipientCancelEvent = EventManager.RegisterRoutedEvent("AddRecipientCancel",
                                                RoutingStrategy.Bubble, typeof(RoutedEventHandler),
                                                typeof(AddRecipientsControl));

            if (AddRecipientOkayEvent == null)
                AddRecipientOkayEvent = EventManager.RegisterRoutedEvent("AddRecipientOkay",
                                                RoutingStrategy.Bubble, typeof(RoutedEventHandler),
                                                typeof(AddRecipientsControl));

            // Items must be empty before ItemsSource is assigned later, because WPF throws
            // InvalidOperationException when setting ItemsSource on a control whose Items
            // collection is in use.
            lsbAddressBooks.Items.Clear();

            _ContactCollection = new ObservableCollection<FaxContact>();

        }

        /// <summary>
        /// CLR event wrapper so XAML or code can attach handlers; the event bubbles, so an ancestor
        /// element can also handle it.
        /// </summary>
        public event RoutedEventHandler AddRecipientCancel
        {
            add { AddHandler(AddRecipientCancelEvent, value); }
            remove { RemoveHandler(AddRecipientCancelEvent, value); }
        }

        /// <summary>
        /// No Source is set here, so RaiseEvent makes this control the event's source.
        /// </summary>
        protected virtual void OnAddRecipientCancel()
        {
            RoutedEventArgs args = new RoutedEventArgs();
            args.RoutedEvent = AddRecipientCancelEvent;
            RaiseEvent(args);
        }

        public event RoutedEventHandler AddRecipientOkay
        {
            add { AddHandler(AddRecipientOkayEvent, value); }
            remove { RemoveHandler(AddRecipientOkayEvent, value); }
        }

        protected virtual void OnAddRecipientOkay()
        {
            RoutedEventArgs args = new RoutedEventArgs();
            args.RoutedEvent = AddRecipientOkayEvent;
            RaiseEvent(args);
        }

        /// <summary>
        /// Copies the caller's list into a new collection, so later adds and removes in the control
        /// do not change the caller's list; a null argument makes the collection constructor throw.
        /// </summary>
        public void LoadRecipients(List<FaxContact> Recipients)
        {
            _RecipientCollection = new ObservableCollection<FaxContact>(Recipients);
            lstRecipients.ItemsSource = RecipientCollection;
        }

        /// <summary>
        /// Address books load first because the contacts shown come from whichever book
        /// LoadAddressBooks selects.
        /// </summary>
        public void ShowAddRecipients()
        {
            LoadAddressBooks();
            LoadSelectedAddressBookContacts();

            grdLoadingGrid.Visibility = Visibility.Hidden;
            grdAddNewGrid.Visibility = Visibility.Hidden;
            grdMainGrid.Visibility = Visibility.Visible;
        }
        
        /// <summary>
        /// Returns a copy, so edits the caller makes to the returned list do not reach the control.
        /// </summary>
        public List<FaxContact> GetRecipients()
        {
            return new List<FaxContact>(RecipientCollection);
        }

        #region Web Service Calls

        /// <summary>
        /// Returns an empty list when no user is stored. Otherwise it puts a made-up book with id
        /// -1 first; GetContacts maps that id to the user's unassigned contacts.
        /// </summary>
        private IList<FaxAddressBook> GetAddressBooks()
        {
            IList<FaxAddressBook> addBooks = new List<FaxAddressBook>();
            if (App.Current.Properties["UserId"] != null)
            {
                IWebServiceProvider faxCon = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
                addBooks = faxCon.GetAddressBooks(App.Current.Properties["Username"].ToString(), App.Current.Properties["Password"].ToString());
                addBooks.Insert(0, new FaxAddressBook(-1, "My Contacts", string.Empty));
            }
            return addBooks;
        }

        /// <summary>
        /// Id -1 fetches contacts outside any book, and any other id fetches that book's contacts.
        /// When no user is stored the result is an empty list.
        /// </summary>
        private IList<FaxContact> GetContacts(long AddressBookId)
        {
            IList<FaxContact> contacts = new List<FaxContact>();
            if (App.Current.Properties["UserId"] != null)
            {
                if (AddressBookId == -1)
                {
                    IWebServiceProvider faxCon = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
                    contacts = faxCon.GetUnassignedContacts(App.Current.Properties["Username"].ToString(), App.Current.Properties["Password"].ToString());
                }
                else
                {
                    IWebServiceProvider faxCon = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
                    contacts = faxCon.GetAddressBookContacts(App.Current.Properties["Username"].ToString(), App.Current.Properties["Password"].ToString(), AddressBookId);
                }
            }
            return contacts;
        }

        #endregion

        #region Load Contact Data Methods
        /// <summary>
        /// With no book selected, the current contact collection and binding stay as they are.
        /// </summary>
        private void LoadSelectedAddressBookContacts()
        {
            if (lsbAddressBooks.SelectedItem == null)
            {
                return;
            }
            long selectedAddressId = ((FaxAddressBook)lsbAddressBooks.SelectedItem).AddressBookId;

            IList<FaxContact> contacts = GetContacts(selectedAddressId);

            _ContactCollection = new ObservableCollection<FaxContact>(contacts);
            lstContacts.ItemsSource = ContactCollection;            
        }

        /// <summary>
        /// The list box gets the books, and the combo box gets a copy with extra entries. For
        /// example, books [A, B] give the list box [My Contacts, A, B] and the combo [None, My
        /// Contacts, A, B, - Add New -]. ToList makes the copy, so the inserts below do not change
        /// the list box source.
        /// </summary>
        private void LoadAddressBooks()
        {
            IList<FaxAddressBook> addBooks = GetAddressBooks();
            IList<FaxAddressBook> comboItems = addBooks.ToList<FaxAddressBook>();
            lsbAddressBooks.ItemsSource = addBooks;

            // "None" shares id -1 with "My Contacts", so the save path tells them apart by the
            // selected value's text rather than by id.
            comboItems.Insert(0, new FaxAddressBook(-1, "None", "None"));
            comboItems.Add(new FaxAddressBook(-999, "- Add New -", "- Add New -"));

            cbAddressBooks.ItemsSource = comboItems;

            // The list is empty when no user is stored, and selecting index 0 would then be out of
            // range.
            if (lsbAddressBooks.Items.Count > 0)
            {
                lsbAddressBooks.SelectedIndex = 0;
            }
            cbAddressBooks.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs only when a user is stored; otherwise the previous results, binding and label stay
        /// untouched.
        /// </summary>
        private void LoadSearchContactResults()
        {
            IList<FaxContact> contacts = new List<FaxContact>();
            if (App.Current.Properties["UserId"] != null)
            {
                // Empty name and company with exact match checked give an empty result without
                // calling the provider.
                if (txtContactSearchName.Text.Length == 0 && txtContactSearchCompany.Text.Length == 0 && cbExactMatch.IsChecked.Value)
                {
                    _SearchContactCollection = new ObservableCollection<FaxContact>(contacts);
                }
                else
                {
                    IWebServiceProvider faxCon = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);
                    // The flag passed is the negation of the exact-match box, so an unchecked box
                    // gives true.
                    ContactSearchCriteria sc = new ContactSearchCriteria(txtContactSearchName.Text, txtContactSearchCompany.Text, (!cbExactMatch.IsChecked).Value, SearchArea);
                    contacts = faxCon.SearchContacts(App.Current.Properties["Username"].ToString(), App.Current.Properties["Password"].ToString(), sc);
                    _SearchContactCollection = new ObservableCollection<FaxContact>(contacts);
                }

                lstSearchResults.ItemsSource = SearchContactCollection;

                // The label is collapsed beforehand by btnContactSearchSubmit_Click, so it appears
                // only for a search that returned nothing.
                if (SearchContactCollection.Count <= 0)
                {
                    lblNoResultsFound.Visibility = Visibility.Visible;
                }
                else
                {
                    // Brings the first result into view after a rebind.
                    lstSearchResults.ScrollIntoView(lstSearchResults.Items[0]);
                }
            }
        }
        #endregion
        #region Private Helper Methods
        /// <summary>
        /// Compares by value, not by reference: a contact counts as present when name, fax number
        /// and company all match exactly, case-sensitively. Each recipient must have non-null
        /// values in these three fields, because Equals is called on them.
        /// </summary>
        private bool IsInRecipients(FaxContact cont)
        {
            foreach (FaxContact contact in RecipientCollection)
            {
                if (contact.ContactName.Equals(cont.ContactName) && contact.FaxNumber.Equals(cont.FaxNumber) && contact.CompanyName.Equals(cont.CompanyName))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region GUI Event Handlers

        /// <summary>
        /// Double-clicking reuses the add handler, which adds every selected contact, not only the
        /// one clicked.
        /// </summary>
        protected void lstContacts_DoubleClick(object sender, RoutedEventArgs e)
        {
            btnAddSelected_Click(sender, e);  
        }

        protected void lstRecipients_DoubleClick(object sender, RoutedEventArgs e)
        {
            btnRemoveSelected_Click(sender, e);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            grdMainGrid.Visibility = Visibility.Hidden;
            grdLoadingGrid.Visibility = Visibility.Visible;
            OnAddRecipientCancel();
        }

        private void btnDone_Click(object sender, RoutedEventArgs e)
        {
            grdMainGrid.Visibility = Visibility.Hidden;
            grdLoadingGrid.Visibility = Visibility.Visible;
            OnAddRecipientOkay();
        }

        private void lsbAddressBooks_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadSelectedAddressBookContacts();
        }

        /// <summary>
        /// Contacts already in the list by name, fax and company are skipped, so adding the same
        /// contact twice changes nothing.
        /// </summary>
        private void btnAddSelected_Click(object sender, RoutedEventArgs e)
        {
            foreach (FaxContact contact in lstContacts.SelectedItems)
            {
                if (!IsInRecipients(contact))
                {
                    RecipientCollection.Add(contact);
                }
            }

            lstRecipients.ItemsSource = RecipientCollection;
        }

        /// <summary>
        /// After the add, the search view is closed and reset by calling its cancel handler with
        /// null arguments, which that handler does not read.
        /// </summary>
        private void btnAddSelectedSearchContact_Click(object sender, RoutedEventArgs e)
        {
            foreach (FaxContact contact in lstSearchResults.SelectedItems)
            {
                if (!IsInRecipients(contact))
                {
                    RecipientCollection.Add(contact);
                }
            }

            lstRecipients.ItemsSource = RecipientCollection;

            btnSearchContactsCancel_Click(this, null);
        }

        /// <summary>
        /// Selected items are copied first because removing from the bound collection changes
        /// lstRecipients.SelectedItems, and changing a collection while enumerating it throws.
        /// </summary>
        private void btnRemoveSelected_Click(object sender, RoutedEventArgs e)
        {
            List<FaxContact> contactsToRemove = new List<FaxContact>();
            foreach (FaxContact contact in lstRecipients.SelectedItems)
            {
                contactsToRemove.Add(contact);
            }

            foreach (FaxContact contact in contactsToRemove)
            {
                RecipientCollection.Remove(contact);
            }
            lstRecipients.ItemsSource = RecipientCollection;

            // Reloads the selected book's contacts from the provider after removal.
            LoadSelectedAddressBookContacts();
        }

        private void btnSearchContact_Click(object sender, RoutedEventArgs e)
        {
            grdMainGrid.Visibility = Visibility.Hidden;
            grdAddNewGrid.Visibility = Visibility.Hidden;
            grdSearchContactGrid.Visibility = Visibility.Visible;
            // The search area defaults to "Private", which the SearchArea property maps to private
            // contacts.
            lstSearchArea.SelectedValue = "Private"; //Default to private contacts
            lblNoResultsFound.Visibility = Visibility.Collapsed;
        }

        private void btnContactSearchSubmit_Click(object sender, RoutedEventArgs e)
        {
            lblNoResultsFound.Visibility = Visibility.Collapsed;
            LoadSearchContactResults();
        }

        /// <summary>
        /// Resets the new-contact form, sets the email format to its first entry, and shows only
        /// the add-new grid.
        /// </summary>
        private void btnNewContact_Click(object sender, RoutedEventArgs e)
        {
            txtNewName.Clear();
            txtNewCompany.Clear();
            txtNewPhone.Clear();
            txtNewFax.Clear();
            txtNewEmail.Clear();
            cbEmailFormat.SelectedIndex = 0;
            grdSearchContactGrid.Visibility = Visibility.Hidden;
            grdMainGrid.Visibility = Visibility.Hidden;
            grdAddNewGrid.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// A name and a fax number are required. Choosing "- Add New -" also requires a book name
        /// that differs, after trimming and ignoring case, from every combo entry. For example, "
        /// my contacts" matches "My Contacts" and is rejected.
        /// </summary>
        private void btnNewSave_Click(object sender, RoutedEventArgs e)
        {
            #region Data Validation
            if (string.IsNullOrEmpty(txtNewName.Text) || string.IsNullOrEmpty(txtNewFax.Text))
            {
                MessageBox.Show("Missing required fields.", "Add New Contact", MessageBoxButton.OK);
                return;
            }

            if (((FaxAddressBook)cbAddressBooks.SelectedValue).AddressBookId == -999)
            {
                if (string.IsNullOrEmpty(txtNewAddressBook.Text))
                {
                    MessageBox.Show("Missing required fields.", "Add New Contact", MessageBoxButton.OK);
                    return;
                }

                foreach (Object item in cbAddressBooks.Items)
                {
                    string abName = ((FaxAddressBook)item).AddressBookName;
                    if (abName.Trim().ToUpper().Equals(txtNewAddressBook.Text.Trim().ToUpper()))
                    {
                        MessageBox.Show("The address book name entered already exists.", "Add New Contact", MessageBoxButton.OK);
                        return;
                    }

                }
            }
            #endregion
            // The contact goes into the recipient list with id 0, before any save and without the
            // duplicate check used by the add buttons.
            RecipientCollection.Add(new FaxContact(0,
                       txtNewName.Text,
                       txtNewFax.Text,
                       txtNewCompany.Text));
            lstRecipients.ItemsSource = RecipientCollection;


            // Saving happens only when the selected combo value's text, in lower case, is not
            // "none" and a user is stored.
            if (cbAddressBooks.SelectedValue.ToString().ToLower() != "none" && App.Current.Properties["UserId"] != null)
            {
                IWebServiceProvider faxCon = (IWebServiceProvider)ProviderFactory.GetFaxCon(true);

                long addressBookId = 0;
                bool refreshAB = false;
                //Handle new address book
                if (((FaxAddressBook)cbAddressBooks.SelectedValue).AddressBookId == -999)
                {
                    // The cast requires "UserId" to be stored as a boxed long.
                    long userId = (long)App.Current.Properties["UserId"];
                    // The new book is created first so the contact can be saved into it using the
                    // id it returns.
                    addressBookId = faxCon.AddUserAddressBook(userId, txtNewAddressBook.Text);
                    refreshAB = true;
                }
                else
                {
                    addressBookId = ((FaxAddressBook)cbAddressBooks.SelectedItem).AddressBookId;
                }

                string faxEmail = string.Empty;

                if (txtNewEmail.Text.Length > 0)
                {
                    // The email and chosen format are joined into one string; email E with format
                    // F gives "E FMT=F".
                    faxEmail = string.Format("{0} FMT={1}", txtNewEmail.Text, cbEmailFormat.Text);
                }

                string faxPhone = string.Empty;
                if (txtNewPhone.Text.Length > 0)
                {
                    faxPhone = txtNewPhone.Text;
                }

                faxCon.AddContactToAddressBook(App.Current.Properties["Username"].ToString(),App.Current.Properties["Password"].ToString(),0,
                    addressBookId,txtNewName.Text,txtNewCompany.Text,txtNewFax.Text,faxEmail,faxPhone);

                // Reloading shows the new book, and it also resets both lists to their first
                // entries, which reloads contacts.
                if (refreshAB)
                {
                    LoadAddressBooks();
                }
            }

            grdMainGrid.Visibility = Visibility.Visible;
            grdSearchContactGrid.Visibility = Visibility.Hidden;
            grdAddNewGrid.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Nothing is saved; the combo selection and email format stay as they were until the form
        /// is opened again.
        /// </summary>
        private void btnNewCancel_Click(object sender, RoutedEventArgs e)
        {
            txtNewName.Clear();
            txtNewCompany.Clear();
            txtNewPhone.Clear();
            txtNewFax.Clear();
            txtNewEmail.Clear();
            grdMainGrid.Visibility = Visibility.Visible;
            grdSearchContactGrid.Visibility = Visibility.Hidden;
            grdAddNewGrid.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// ItemsSource is cleared before Items.Clear because Items cannot be changed while
        /// ItemsSource is set.
        /// </summary>
        private void btnSearchContactsCancel_Click(object sender, RoutedEventArgs e)
        {
            txtContactSearchCompany.Clear();
            txtContactSearchName.Clear();
            cbExactMatch.IsChecked = false;
            lstSearchArea.SelectedIndex = 0;

            lstSearchResults.ItemsSource = null;
            lstSearchResults.Items.Clear();

            grdSearchContactGrid.Visibility = Visibility.Hidden;
            grdMainGrid.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The new-book inputs are hidden first and shown again only when "- Add New -" is the
        /// newly selected entry, so an empty AddedItems keeps them hidden.
        /// </summary>
        private void cbAddressBooks_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            lblNewAddressBook.Visibility = Visibility.Collapsed;
            spNewAddressBook.Visibility = Visibility.Collapsed;

            if (e.AddedItems.Count > 0 && ((FaxAddressBook)e.AddedItems[0]).AddressBookId == -999)
            {
                txtNewAddressBook.Text = string.Empty;
                lblNewAddressBook.Visibility = Visibility.Visible;
                spNewAddressBook.Visibility = Visibility.Visible;
            }
        
        }
        #endregion

        #region GUI Helper Code

        /// <summary>
        /// Maps the selected search-area text to the criteria enum; "Private" and "Public" map
        /// directly and any other value searches all places.
        /// </summary>
        private ContactSearchCriteria.SearchArea SearchArea
        {
            get
            {
                switch (lstSearchArea.SelectedValue.ToString())
                {
                    case "Private":
                        return ContactSearchCriteria.SearchArea.PrivateContacts;
                    case "Public":
                        return ContactSearchCriteria.SearchArea.PublicContacts;
                    default:
                        return ContactSearchCriteria.SearchArea.AllPlaces;
                }
            }
        }


        #endregion

        #region Properties

        /// <summary>
        /// The loaders replace the collection instances behind these properties, so a binding
        /// holding an old instance stops reflecting changes until it is rebound.
        /// </summary>
        public ObservableCollection<FaxContact> ContactCollection
        {

            get
            {
                return _ContactCollection;
            }
        }

        public ObservableCollection<FaxContact> RecipientCollection
        {
            get
            {
                return _RecipientCollection;
            }
        }

        public ObservableCollection<FaxContact> SearchContactCollection
        {
            get
            {
                return _SearchContactCollection;
            }
        }
        #endregion
    }
}
