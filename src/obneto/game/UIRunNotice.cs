/*
 * Scrolling marquee that plays run-type notices one at a time through a single, lazily created
 * instance. DoShow queues newly fetched notices and takes the first one. It sets that notice's
 * text for the current language, restarts the scroll tween, marks the notice read and drops it
 * from the queue. When the tween ends, the object is hidden. GetDelay gives the scroll duration
 * plus the gap after it.
 */
using UnityEngine;
using System.Collections.Generic;
using msgmodel;

namespace obneto.game
{
    /// <summary>
    /// 跑马灯
    /// </summary>
    public class UIRunNotice : UICtrl
    {

        /// <summary>
        /// new hides the inherited Instance member; this static field holds the one marquee that
        /// GetInstance creates on first use.
        /// </summary>
        public new static UIRunNotice Instance;

        GameObject center;
        GameObject txt;

        /// <summary>
        /// -1 means not yet computed; GetInstance sets it when the instance is built.
        /// </summary>
        static float Delay = -1f;
        /// <summary>
        /// 文本结束之后的延迟，即间隔
        /// </summary>
        public float Time = 5f;
        private string content;

        List<Notice> notices;

        public UIRunNotice()
        {

        }
        public override void OnCtor(string path)
        {
            base.OnCtor(path);
            depthType = UICtrl.Notice;
            swallowTouch = false;
            
        }

        public override void ViewDidLoad()
        {
            GetInstance().gameObject.SetActive(true); 
        }

        public static UIRunNotice GetInstance()
        {
            if (Instance == null)
            {
                Instance = Create<UIRunNotice>(MainUI.ui_paomadeng);
                Instance.center = Instance.transform.Find("center").gameObject;
                Instance.txt = Instance.center.transform.Find("gonggao_txt").gameObject;
                Instance.notices = new List<Notice>();
                // Delay is the gap plus the tween length; a 5 second gap and a 10 second tween
                // give 15.
                Delay = Instance.Time + Instance.txt.GetComponent<TweenPositionPro>().duration;
            }
            return Instance;
        }

        public static float GetDelay()
        {
            if (Delay < 0)
                GetInstance();
            return Delay;
        }

        void ResetStat()
        {
            txt.GetComponent<UILabel>().text = content;
            TweenPositionPro play = txt.GetComponent<TweenPositionPro>();

            int width = center.GetComponent<UIWidget>().width;
            // The text starts at the right edge of the center widget and ends one text width past
            // its left edge. A width of 800 and a text width of 300 give x from 400 to -700.
            Vector3 from = new Vector3(width / 2, txt.transform.localPosition.y, txt.transform.localPosition.z);
            Vector3 to = new Vector3(-(width / 2 + txt.GetComponent<UIWidget>().width), txt.transform.localPosition.y, txt.transform.localPosition.z);
            play.from = from;
            play.to = to;
            play.Begin();
            // When the tween finishes it calls Hide, which only deactivates the object and does
            // not call the base Hide.
            play.callback = Hide;
        }
        public static void SetContent(string content)
        {
            GetInstance();
            Instance.content = content;
        }

        public override void Hide()
        {
             Instance.gameObject.SetActive(false);
        }

        internal static void DoShow()
        {
            List<Notice> one = NoticeManager.GetNotice(1, msgmodel.Notice.NoticeType.RunNotice);
            if (one.Count > 0)
            {
                // Fetched notices join the end of the queue, so notices already waiting play
                // first.
                GetInstance().notices.AddRange(one);
            }
            if (GetInstance().notices.Count > 0)
            {
                Notice n = GetInstance().notices[0];
                for (int i = 0; i < n.details.Count; i++)
                {
                    // If no detail matches Const.Language, content keeps the previous text.
                    if (n.details[i].langs == Const.Language)
                    {
                        string v = n.details[i].content;
                        SetContent(v);
                        break;
                    }
                }
                Instance.gameObject.SetActive(true);
                // ResetStat reads content, so SetContent has to run before it.
                Instance.ResetStat();
                GetInstance().Show();
                NoticeManager.ReadNoticeLocal(n);
                GetInstance().notices.RemoveAt(0);
            }
        }
    }
}
