using System.Collections.Generic;
using UnityEngine;
using msgmodel;

namespace obneto.game
{
    /// <summary>
    /// Keeps one in-memory list of notices for the whole process, each wrapped with its uid and a
    /// read flag that starts false. GetNotice filters that list by read state and notice type,
    /// ReadNoticeLocal drops entries by uid, and ClearNotices empties it.
    /// </summary>
    public class NoticeManager
    {
        private static List<NoticeClient> _notice = null;
        public const int ALL = 0;
        public const int NoRead = 1;
        public const int Readed = 2;
        static NoticeManager()
        {
            _notice = new List<NoticeClient>();
        }
        public static void AddNotice(Notice notice)
        {
            long uid = notice.uid;
            NoticeClient noticeNew = new NoticeClient
            {
                uid = uid,
                notice = notice,
                hasRead = false
            };
            // Duplicates are not checked, so the same uid can appear more than once.
            _notice.Add(noticeNew);
        }
        public static List<Notice> GetNotice(int readtype, Notice.NoticeType noticeType)
        {
            List<Notice> returnList = new List<Notice>();
            foreach (var one in _notice)
            {
                bool add = false;
                // A readtype other than ALL, NoRead or Readed leaves add false, so the result is
                // empty.
                if (readtype == ALL)
                {
                    add = true;
                }
                else if (readtype == NoRead)
                {
                    if (!one.hasRead)
                    {
                        add = true;
                    }
                }
                else if (readtype == Readed)
                {
                    if (one.hasRead)
                    {
                        add = true;
                    }
                }
                if (add)
                {
                    add = false;
                    // The type test runs only after the read-state test passes, so a notice is
                    // returned only when both hold.
                    if (one.notice.type == noticeType)
                    {
                        add = true;
                    }
                }
                if (add)
                {
                    returnList.Add(one.notice);
                }
            }
            return returnList;
        }
        public static void ReadNoticeLocal(params Notice[] reads)
        {
            for (int j = 0; j < reads.Length; j++)
            {
                Notice read = reads[j];
                // Walking backwards keeps the remaining indices valid after a removal, so every
                // entry sharing the uid is dropped. A uid that matches nothing changes nothing.
                for (int i = _notice.Count - 1; i >= 0; i--)
                {
                    NoticeClient notice = _notice[i];
                    if (notice.uid == read.uid)
                    {
                        _notice.Remove(notice);
                    }
                }
            }
        }
        public static void ClearNotices()
        {
            _notice.Clear();
        }
    }
}
