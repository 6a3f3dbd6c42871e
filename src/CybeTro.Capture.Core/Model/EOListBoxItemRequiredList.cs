/*
 * A typed collection of EOListBoxItemRequired, empty or built from a given list through the base
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace CybeTro.Capture.Core.Model
{
    [Serializable]
    public class EOListBoxItemRequiredList : EntityObjectListBase<EOListBoxItemRequired>
    {
        public EOListBoxItemRequiredList()
        {
        }

        public EOListBoxItemRequiredList(IList<EOListBoxItemRequired> list)
            : base(list)
        {
        }
    }
}
