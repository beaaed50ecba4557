/*
 * Search step for the collect zones; DoSearch does nothing, so collect zones add no hints.
 */
namespace Klondike 
{
    public class SearchCollectZone : SearchBase
    {
        public SearchCollectZone()
        {
        }

        public override void OnInit()
        {
        }

        public override void OnRelease()
        {
        }

        public override void DoSearch()
        {
        }
    }
}
