using UnityEngine;
using System;

namespace devpotLib
{
    public class RootBase : MonoBehaviour
    {
        FrameBase[] m_Frames;
        Action m_AlertOkCallback;

        void Awake()
        {
            m_Frames = GetComponentsInChildren<FrameBase>(true);
            foreach (var frame in m_Frames)
            {
                frame.OnInit(this);
                frame.gameObject.SetActive(false);
            }
            transform.FindChild("alert").gameObject.SetActive(false);
            ShowLoading(false);
        }

        public void AttachFrame(FRAME_NAME name)
        {
            Array.Find(m_Frames, frame => frame.m_Name == name).OnEnter();
        }

        public void DetachFrame(FRAME_NAME name)
        {
            Array.Find(m_Frames, frame => frame.m_Name == name).OnLeave();
        }

        public void ShowAlert(string message, AlertButtonType buttonType, Action okCallback, Action cancelCallback, int depth)
        {
            m_AlertOkCallback = okCallback;
            transform.FindChild("alert/label_message").GetComponent<UILabel>().text = message;
            transform.FindChild("alert").gameObject.SetActive(true);
        }

        public void onClickAlertOk()
        {
            transform.FindChild("alert").gameObject.SetActive(false);
            if (m_AlertOkCallback != null)
                m_AlertOkCallback();
        }

        public void ShowLoading(bool show, bool showIndicator = true)
        {
            transform.FindChild("loading").gameObject.SetActive(show);
        }

        public void Notify(NOTIFICATION_TYPE type)
        {
            foreach (var frame in m_Frames)
                frame.OnNotify(type);
        }
    }
}
