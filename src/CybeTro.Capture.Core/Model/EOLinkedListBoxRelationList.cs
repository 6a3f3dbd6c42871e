/*
 * Typed collection of EOLinkedListBoxRelation entities, built only through its parameterless
 * constructor.
 */
namespace CybeTro.Capture.Core.Model
{
    public class EOLinkedListBoxRelationList : EntityObjectListBase<EOLinkedListBoxRelation>
    {
        public EOLinkedListBoxRelationList()
        {
        }
    }
}
