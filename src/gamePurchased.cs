/*
 * Decides whether a purchase date falls within 14 days after a fixed release date, comparing whole
 * days only; within_date also returns true for any purchase on or before the release.
 */
using System;

namespace pongxbox
{
    [Serializable]
    public struct gamePurchased
    {
        DateTime date_released;
        DateTime date_purchased;
        TimeSpan days;

        public gamePurchased(DateTime purchase)
        {
            date_purchased = purchase;
            date_released = new DateTime(2010, 10, 15);
            days = new TimeSpan(14, 0, 0, 0, 0);
        }

        public bool within_date()
        {
            TimeSpan timeSpan = date_purchased.Date - date_released.Date;
            if(timeSpan <= days)
            {
                return true;
            }

            return false;
        }


    }
}
