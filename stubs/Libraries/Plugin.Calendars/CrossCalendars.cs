// Stands in for the Plugin.Calendars package: the phone's calendar, with one calendar; an event the
// app adds goes nowhere.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Calendars.Abstractions;

namespace Plugin.Calendars.Abstractions
{
    public class Calendar
    {
        public string Name { get; set; }
    }

    public class CalendarEvent
    {
        public string Name { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Location { get; set; }
        public string Description { get; set; }
        public IList<CalendarEventReminder> Reminders { get; set; }
    }

    public class CalendarEventReminder
    {
    }

    public interface ICalendars
    {
        Task<IList<Calendar>> GetCalendarsAsync();
        Task AddOrUpdateEventAsync(Calendar calendar, CalendarEvent calendarEvent);
    }
}

namespace Plugin.Calendars
{
    public static class CrossCalendars
    {
        public static ICalendars Current { get; } = new DeviceCalendars();

        class DeviceCalendars : ICalendars
        {
            readonly List<Calendar> calendars = new List<Calendar> { new Calendar { Name = "Kalenteri" } };

            public Task<IList<Calendar>> GetCalendarsAsync() => Task.FromResult<IList<Calendar>>(calendars.ToArray());

            public Task AddOrUpdateEventAsync(Calendar calendar, CalendarEvent calendarEvent) => Task.CompletedTask;
        }
    }
}
