/*
 * Stores a date range with a filter mode and tests whether an event date string falls inside it;
 * SetDateFilter sets the bounds and mode together, while AllDate mode makes every check pass
 * without parsing.
 */
using System;

namespace Renritia.Document
{

    public class DateFilter
    {
        public DateTime FromDate, ToDate;
        private Enumerations.DateFilterType m_DateFilterType;

        #region Properties

        public Enumerations.DateFilterType DateFilterType
        {
            get { return m_DateFilterType; }
            set { m_DateFilterType = value; }
        }

        #endregion

        #region Methods

        public void SetDateFilter(DateTime _FromDt, DateTime _ToDate, Enumerations.DateFilterType DateFilterType)
        {
            this.FromDate = _FromDt;
            this.ToDate = _ToDate;
            this.m_DateFilterType = DateFilterType;
        }

        public void SetAllDateFilter()
        {
            // FromDate and ToDate are left as they were, so a later switch of DateFilterType alone
            // reuses them.
            this.m_DateFilterType = Enumerations.DateFilterType.AllDate;
        }

        public bool IsFieldWithinDateFilter(string EventDate)
        {
            if (this.DateFilterType == Enumerations.DateFilterType.AllDate)
                return true;
            else
            {
                DateTime _EventDate;

                // DateTime.Parse throws on null or unparseable text, but only when the mode is not
                // AllDate.
                _EventDate = DateTime.Parse(EventDate);

                // Both bounds are inclusive and compare time of day too: if ToDate is at 00:00, an
                // event later that same day falls outside.
                if ((_EventDate <= ToDate) && (_EventDate >= FromDate))
                    return true;
                else
                    return false;

            }
        }
        #endregion
    }

}
