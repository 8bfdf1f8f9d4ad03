/*
 * Calendar contract: AskPermission takes an action and returns a Task, while AddEventToCalendar
 * returns nothing.
 */
using System;
using System.Threading.Tasks;

namespace KiltaMobiili.AppComponents
{
    public interface ICalendarHandler
    {
        Task AskPermission(Action addEventToCalendar);
        void AddEventToCalendar();
    }
}
