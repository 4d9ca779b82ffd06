/*
 * Shows a page total and three choices (continue, add another, cancel), and turns each button
 * click into its own bubbling routed event so a containing element can react without touching the
 * buttons. The three routed event identifiers are static and shared by every instance, and the
 * constructor registers them the first time a control is built. Callers set the total with
 * SetDocumentPageCount and subscribe to the three events.
 */
using System.Windows;
using System.Windows.Controls;
using System.Printing;
using System.Windows.Documents.Serialization;
using System.Windows.Threading;
using System.Windows.Xps.Serialization;
using System.Windows.Xps;
using System.Windows.Media.Effects;

namespace TaldaVan.PrinterDriver.Controls
{
    /// <summary>
    /// Interaction logic for AttachMoreControl.xaml
    /// </summary>
    public partial class AttachMoreControl : System.Windows.Controls.UserControl
    {
        public AttachMoreControl()
        {
            InitializeComponent();

            //Register events
            if (AttachMoreContinueCompletedEvent == null)
                AttachMoreContinueCompletedEvent = EventManager.RegisterRoutedEvent("AttachMoreContinueCompleted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AttachMoreControl));
            // The null checks make registration happen once per process, because WPF rejects a
            // second registration of the same event name for the same owner type and would throw
            // when a second control is created.
            if (AttachMoreAddAnotherCompletedEvent == null)
                AttachMoreAddAnotherCompletedEvent = EventManager.RegisterRoutedEvent("AttachMoreAddAnotherCompleted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AttachMoreControl));
            if (AttachMoreCancelCompletedEvent == null)
                AttachMoreCancelCompletedEvent = EventManager.RegisterRoutedEvent("AttachMoreCancelCompleted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AttachMoreControl));
        }

        //Set page count method
        public void SetDocumentPageCount(int PageCount)
        {
            // The count is written with a leading space, so 12 shows as " 12"; zero or negative
            // values are shown as given.
            tbTotalPages.Text = " " + PageCount.ToString();
        }

        #region Events

        /// <summary>
        /// Each click handler only raises the matching event, and the buttons keep no state of
        /// their own.
        /// </summary>
        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            OnAttachMoreContinueCompleted();
        }

        private void btnAddAnother_Click(object sender, RoutedEventArgs e)
        {
            OnAttachMoreAddAnotherCompleted();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            OnAttachMoreCancelCompleted();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Stays null until the first AttachMoreControl is constructed. The add and remove
        /// accessors below keep handlers in the element's routed handler store under this
        /// identifier, not in a delegate field.
        /// </summary>
        public static RoutedEvent AttachMoreContinueCompletedEvent;
        public event RoutedEventHandler AttachMoreContinueCompleted
        {
            add
            {
                this.AddHandler(AttachMoreControl.AttachMoreContinueCompletedEvent, value);
            }
            remove
            {
                this.RemoveHandler(AttachMoreControl.AttachMoreContinueCompletedEvent, value);
            }
        }
        protected virtual void OnAttachMoreContinueCompleted()
        {
            // RaiseEvent sets this control as the source and bubbles the event up the element
            // tree, so handlers on this control run before those on its ancestors.
            RoutedEventArgs args = new RoutedEventArgs();
            args.RoutedEvent = AttachMoreControl.AttachMoreContinueCompletedEvent;
            this.RaiseEvent(args);
        }


        /// <summary>
        /// Follows the same pattern as the continue event, for the add-another choice.
        /// </summary>
        public static RoutedEvent AttachMoreAddAnotherCompletedEvent;
        public event RoutedEventHandler AttachMoreAddAnotherCompleted
        {
            add
            {
                this.AddHandler(AttachMoreControl.AttachMoreAddAnotherCompletedEvent, value);
            }
            remove
            {
                this.RemoveHandler(AttachMoreControl.AttachMoreAddAnotherCompletedEvent, value);
            }
        }
        protected virtual void OnAttachMoreAddAnotherCompleted()
        {
            RoutedEventArgs args = new RoutedEventArgs();
            args.RoutedEvent = AttachMoreControl.AttachMoreAddAnotherCompletedEvent;
            this.RaiseEvent(args);
        }


        /// <summary>
        /// Follows the same pattern again, for the cancel choice; the arguments carry nothing
        /// beyond the event and its source.
        /// </summary>
        public static RoutedEvent AttachMoreCancelCompletedEvent;
        public event RoutedEventHandler AttachMoreCancelCompleted
        {
            add
            {
                this.AddHandler(AttachMoreControl.AttachMoreCancelCompletedEvent, value);
            }
            remove
            {
                this.RemoveHandler(AttachMoreControl.AttachMoreCancelCompletedEvent, value);
            }
        }
        protected virtual void OnAttachMoreCancelCompleted()
        {
            RoutedEventArgs args = new RoutedEventArgs();
            args.RoutedEvent = AttachMoreControl.AttachMoreCancelCompletedEvent;
            this.RaiseEvent(args);
        }
        #endregion
    }
}
