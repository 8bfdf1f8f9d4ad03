/*
 * Runs the content screens of the app end to end. Each test starts a fresh service and phone,
 * signs a member in, finds a front-page row by its text with Tap and checks the text page that the
 * phone prints back. Browser openings, intents and shares show up in that page as lines, so an
 * external action is checked by matching its line. Event dates are built with Day relative to
 * today, so the checks do not depend on a fixed calendar. The last test points the news feed at a
 * closed port and signs in a member with no data, to reach the empty and failure texts.
 */
using System;
using Xunit;
using static KiltaMobiili.Tests.RunningProgram;

namespace KiltaMobiili.Tests
{
    public class ContentJobTests
    {
        /// <summary>
        /// Starts a new service and phone and signs in the seeded member with surname and mobile
        /// number, leaving Page on the front page; each caller disposes it with using.
        /// </summary>
        private static RunningProgram Virtanen() => new RunningProgram().SignIn("Virtanen", "0401234567");

        // A tab per organiser type; a row opens the event, whose address opens the map.
        [Fact]
        public void EventsAreListedAndOpen()
        {
            using var program = Virtanen();

            string liitto = program.Send(Tap(program.Page, "Tapahtumat"));
            Assert.Contains("tap: Ixrovelin kevätpäivät | Aika: " + Day(30) + " | Paikka: Tampere-talo", liitto);
            // The monthly meeting belongs to another organiser tab, so it must be absent from the
            // first tab and present only after "tab 3".
            Assert.DoesNotContain("Kuukausitapaaminen", liitto);
            Assert.Contains("tap: Kuukausitapaaminen", program.Send("tab 3"));
            // Send updates Page, so switching back to tab 1 must come before the Tap below, which
            // looks up the event row in Page.
            program.Send("tab 1");
            string tapahtuma = program.Send(Tap(program.Page, "Ixrovelin kevätpäivät"));
            Assert.Contains("Pvm\n" + Day(30) + "\nKlo\n10.00", tapahtuma);
            Assert.Contains("\nKaksi päivää luentoja, liikuntaa ja yhdessäoloa.\n", tapahtuma);
            Assert.Contains("Ilmoittautuminen päättyy\n" + Day(20), tapahtuma);
            // The address row is found in the event page rather than in Page; the expected geo
            // query is the full address as percent-encoded UTF-8, with the comma and spaces
            // escaped too.
            Assert.Contains("intent: android.intent.action.VIEW geo:0,0?q=H%C3%A4meenkatu%201%2C%2033100%20Tampere", program.Send(Tap(tapahtuma, "Hämeenkatu 1")));
        }

        // The feed's items of the last three months, newest first; a tap opens the browser.
        [Fact]
        public void RecentNewsOpenInTheBrowser()
        {
            using var program = Virtanen();

            string uutiset = program.Send(Tap(program.Page, "Uutiset"));
            // Because . does not match a newline, the pattern only passes when the three titles
            // sit on consecutive lines in exactly this order, which is what checks newest-first
            // sorting.
            Assert.Matches("Kevätpäivien ohjelma julkaistu.*\n.*Jäsenkortti nyt puhelimessa.*\n.*Piirien syysretket", uutiset);
            Assert.DoesNotContain("Liittokokouksen päätökset", uutiset);
            Assert.Contains("browser: https://www.members.example/uutiset/jasenkortti", program.Send(Tap(uutiset, "Jäsenkortti nyt puhelimessa")));
        }

        // Opening the messages marks them read.
        [Fact]
        public void MessagesAreShownAndMarkedRead()
        {
            using var program = Virtanen();

            string viestit = program.Send(Tap(program.Page, "Viestit"));
            Assert.Contains("Kuukausitapaaminen siirtyy\nTämän kuun tapaaminen pidetään poikkeuksellisesti torstaina.\nHallitus", viestit);
            Assert.Contains("browser: https://www.members.example/kevatpaivat", program.Send(Tap(viestit, "Avaa")));
            // Right after going back, the messages row shows its plain subtitle directly after the
            // label, with no unread-count segment such as the one on a fresh front page.
            Assert.Contains("tap: Viestit | Lue saapuneita viestejä", program.Send("back"));
        }

        // Four tabs from the service; call, mail, save to the phone, links.
        [Fact]
        public void ContactsCanBeCalledMailedAndSaved()
        {
            using var program = Virtanen();

            string liittoJaYhdistykset = program.Send(Tap(program.Page, "Yhteystiedot"));
            Assert.Contains("Ixrovel ry\nLiiton toimisto\nPuhelin: 0201234500", liittoJaYhdistykset);
            Assert.Contains("intent: android.intent.action.VIEW tel:0201234500", program.Send(Tap(liittoJaYhdistykset, "SOITA")));
            Assert.Contains("intent: android.intent.action.VIEW mailto:office@members.example", program.Send(Tap(liittoJaYhdistykset, "SÄHKÖPOSTI")));
            // Saving first reports the contacts permission as granted, then an insert intent
            // carrying name, phone and e-mail, then a confirmation alert.
            string tallennettu = program.Send(Tap(liittoJaYhdistykset, "TALLENNA"));
            Assert.Contains("permission: android.permission.WRITE_CONTACTS granted", tallennettu);
            Assert.Contains("intent: android.intent.action.INSERT vnd.android.cursor.dir/contact (name=Liiton toimisto, phone=0201234500, email=office@members.example)", tallennettu);
            Assert.Contains("alert: Toiminto suoritettu / Lisättiin uusi yhteystieto.", tallennettu);
            // The alert has to be answered before the tab commands below can reach the contacts
            // page.
            program.Send("answer Ok");
            Assert.Contains("Ixrovelin Helsingin seniorit ry: Puheenjohtaja\nKaija Koskinen", program.Send("tab 2"));
            Assert.Contains("Jäsenpalvelu\nIxrovel ry", program.Send("tab 3"));
            string linkit = program.Send("tab 4");
            Assert.Contains("browser: https://lehti.members.example/", program.Send(Tap(linkit, "Jäsenlehti")));
        }

        /// <summary>
        /// The share line joins its title, text and download address with " | ".
        /// </summary>
        [Fact]
        public void AppIsSharedWithItsAddress()
        {
            using var program = Virtanen();

            Assert.Contains("share: Seniori app | Lataa sovellus täältä: | https://www.members.example/applikaatio", program.Send(Tap(program.Page, "Vinkkaa kaverille")));
        }

        [Fact]
        public void MemberWithoutDataSeesEmptyTextsAndNewsFetchError()
        {
            // FreePort stops its listener before returning, so nothing accepts connections on this
            // port and every feed fetch fails with a connection error.
            string closed = "http://127.0.0.1:" + FreePort() + "/rss";
            // No launch extras; the second member has no events or messages, which brings up the
            // empty-list texts.
            using var program = new RunningProgram(closed, new string[0]).SignIn("Laine", "0509876543");

            Assert.Contains("Ei tulevia tapahtumia", program.Send(Tap(program.Page, "Tapahtumat")));
            // Going back after each page is needed because Tap looks the next row up in Page,
            // which must be the front page again.
            program.Send("back");
            Assert.Contains("Uutissyötteiden haku epäonnistui.", program.Send(Tap(program.Page, "Uutiset")));
            program.Send("back");
            Assert.Contains("Ei vielä viestejä.", program.Send(Tap(program.Page, "Viestit")));
        }

        /// <summary>
        /// Formats today plus the given number of days; the dots are literal characters in this
        /// custom pattern, unlike '/', which would take the culture's separator.
        /// </summary>
        private static string Day(int days) => DateTime.Today.AddDays(days).ToString("dd.MM.yyyy");
    }
}
