using UnityEngine;

namespace devpotLib
{
    public class FrameBase : MonoBehaviour
    {
        public FRAME_NAME m_Name;
        public FRAME_TYPE m_Type;
        protected RootBase m_Root;

        public virtual void OnInit(RootBase root)
        {
            m_Root = root;
        }

        public virtual void OnEnter()
        {
            gameObject.SetActive(true);
        }

        public virtual void OnLeave()
        {
            gameObject.SetActive(false);
        }

        public virtual void OnNotify(NOTIFICATION_TYPE type)
        {
        }
    }
}
