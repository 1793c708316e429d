/*
 * Converts the season end time in the message into a display string stored in Const.SesstionEnd.
 * The current server time and the end time are both turned into DateTime values through TimeUtil,
 * and GetSesstionendS formats the whole days and leftover hours that remain, followed by their
 * localized unit words.
 */
using System;
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 赛季结束时间下发
    /// </summary>
    public class DSCSeasonDataMessage : DSCListener<DSCSeasonData>
    {
        public override uint p_msgId
        {
            get
            {
                return 4049521369;//DSCSeasonData 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCSeasonData";
            }
        }

        public override void OnReceive(DSCSeasonData pro)
        {
            DateTime  NowTime = TimeUtil.GetDataTime(TimeUtil.GetCurrentServerTimeMillis());
            DateTime SeasonEndTime = TimeUtil.GetDataTime(pro.seasonEndTime);
            Const.SesstionEnd = GetSesstionendS(NowTime, SeasonEndTime);
        }

        public static string GetSesstionendS(DateTime today, DateTime dateEnd)
        {
            string str = null;
            string day = LanguageUtil.GetText("天");
            string hour = LanguageUtil.GetText("小时");
            string days = "--";
            string hours = "--";
            // If the end is not later than now, both numbers stay "--". With 2 days, 5 hours and
            // 40 minutes left, the numbers are "2" and "5", and the minutes are dropped.
            if (dateEnd > today)
            {
                TimeSpan timeSpan = dateEnd - today;
                days =  timeSpan.Days + "";
                hours = timeSpan.Hours + "";
            }

            str = string.Format("{0}{1}{2}{3}", days, day, hours, hour);
            return str;
        }
    }
}
