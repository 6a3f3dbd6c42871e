namespace CybeTro.Capture.Core.ObjectModel
{
    /// <summary>Specifies the action that caused a CollectionChanged event.</summary>
    public enum NotifyCollectionChangedAction
    {
        /// <summary>One or more items were added to the collection.</summary>
        Add,
        /// <summary>One or more items were removed from the collection.</summary>
        Remove,
        /// <summary>One or more items were replaced in the collection.</summary>
        Replace,
        /// <summary>One or more items were moved within the collection.</summary>
        Move,
        /// <summary>The content of the collection changed dramatically.</summary>
        Reset,
    }

    /// <summary>
    /// Represents the method that handles the <see cref="INotifyCollectionChanged.CollectionChanged" /> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void NotifyCollectionChangedEventHandler(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e);

    /// <summary>
    /// Notifies listeners of dynamic changes, such as when items get added and removed or the whole list is refreshed.
    /// </summary>
    public interface INotifyCollectionChanged
    {
        /// <summary>Occurs when the collection changes.</summary>
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }
}
