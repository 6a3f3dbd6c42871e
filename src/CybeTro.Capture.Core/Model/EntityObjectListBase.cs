/*
 * Base for entity lists: a BindingList limited to entity types with a public parameterless
 * constructor, which BindingList needs to create new items itself.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace CybeTro.Capture.Core.Model
{
    public abstract class EntityObjectListBase<T> : BindingList<T> where T : EntityObjectBase, new()
    {
        public EntityObjectListBase() : base()
        {
        }

        public EntityObjectListBase(IList<T> list)
        : base(list)
        {
        }
    }
}
