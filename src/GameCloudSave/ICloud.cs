/*
 * A GameCloud whose init, save and load requests do nothing, so a request made through it leaves
 * IsDone false.
 */
using GameCloudSave;

namespace GameCloudSave
{
    public class ICloud : GameCloud
    {
        public ICloud()
            : base()
        {

        }

        public override void Init()
        {

        }

        protected override void RequestCloudSave()
        {

        }

        protected override void RequestCloudLoad()
        {

        }
        
    }
}
