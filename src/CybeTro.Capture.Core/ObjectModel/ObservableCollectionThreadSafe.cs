/*
 * Observable collection that raises CollectionChanged on each subscriber's UI thread: a handler
 * whose target is a WinForms control needing invoke is marshalled with a blocking Invoke, any
 * other is called directly.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace CybeTro.Capture.Core.ObjectModel {
    public class ObservableCollectionThreadSafe<T> : ObservableCollection<T> {
        public ObservableCollectionThreadSafe() { }
        public ObservableCollectionThreadSafe(System.Collections.Generic.IEnumerable<T> collection) : base(collection) { }
        /// <summary>
        /// Own backing delegate for the event, so OnCollectionChanged can walk subscribers one at a
        /// time.
        /// </summary>
        System.Collections.Specialized.NotifyCollectionChangedEventHandler collectionChanged;
        public override event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged {
            add { collectionChanged += value; }
            remove { collectionChanged -= value; }
        }
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
            using(BlockReentrancy()) {
                if(collectionChanged != null) {
                    var notifyCollectionChangedEventHandlers = collectionChanged.GetInvocationList();
                    foreach(System.Collections.Specialized.NotifyCollectionChangedEventHandler handler in notifyCollectionChangedEventHandlers) {
                        // Only handlers on a Control are marshalled; others run on the thread that
                        // changed the collection.
                        var control = handler.Target as Control;
                        if(control != null && control.InvokeRequired) {
                            // Invoke waits for the UI thread, so each handler finishes before the
                            // next is called, in subscription order.
                            control.Invoke(handler, new object[] { this, e });
                        }
                        else
                            handler(this, e);
                    }
                }
            }
        }
    }
}
