/*
 * Typed collection of EOLinkedListBoxItem entities; unlike the device lists it carries no
 * Serializable or XmlRoot attribute.
 */
using System.Collections.Generic;

namespace CybeTro.Capture.Core.Model
{
    public class EOLinkedListBoxItemList : EntityObjectListBase<EOLinkedListBoxItem>
    {
        public EOLinkedListBoxItemList()
        {
        }

        public EOLinkedListBoxItemList(IList<EOLinkedListBoxItem> list)
            : base(list)
        {
        }
    }
}
