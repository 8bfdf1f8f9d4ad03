/*
 * Tests the member's own data: the front-page card and menu, the options alert, the detail tabs,
 * and editing. Most tests start from Jasentiedot, which signs in and opens the detail page, so
 * Page already holds that page. Saving is checked by counting requests to the member's service
 * path with Calls, which scans the service's request log. Row numbers in the expected texts are
 * the phone's view indexes, so the assertions fix the order of rows as well as their text.
 */
using Xunit;
using static KiltaMobiili.Tests.RunningProgram;

namespace KiltaMobiili.Tests
{
    public class MemberInfoJobTests
    {
        /// <summary>
        /// Signs in and taps the details row; the returned program's Page is the detail page, which
        /// the tab and t1 commands in the tests act on.
        /// </summary>
        private static RunningProgram Jasentiedot()
        {
            var program = new RunningProgram().SignIn("Virtanen", "0401234567");
            program.Send(Tap(program.Page, "Jäsentiedot"));
            return program;
        }

        // The front page's card turns to the barcode and back; the menu items in order.
        [Fact]
        public void CardTurnsToBarcodeAndBack()
        {
            using var program = new RunningProgram().SignIn("Virtanen", "0401234567");

            // View 1 is the card; its text joins the name and member number, then the member's
            // associations after " | ".
            Assert.Contains("[1] tap: Matti Virtanen Jäsennumero: 100123 | Ixrovelin Helsingin seniorit ry Ixrovelin Espoon seniorit ry", program.Page);
            // Each menu row has to be on its own line in this order, and the messages row carries
            // the unread count as its own " | " segment.
            Assert.Matches(@"tap: Jäsentiedot \| Jäsen- ja yhteystietoni\n.*tap: Tapahtumat \|.*\n.*tap: Uutiset \|.*\n.*tap: Viestit \| 3 uutta \|.*\n.*tap: Yhteystiedot \|.*\n.*tap: Vinkkaa kaverille \|", program.Page);
            // Tapping view 1 toggles the card: the first tap shows the barcode text, with the
            // number between asterisks, and the second brings the card face back.
            Assert.Contains("[1] tap: *100123* | Matti Virtanen | 100123", program.Send("tap 1"));
            Assert.Contains("[1] tap: Matti Virtanen Jäsennumero: 100123", program.Send("tap 1"));
        }

        [Fact]
        public void OptionsMenuOffersSignOut()
        {
            using var program = new RunningProgram().SignIn("Virtanen", "0401234567");

            // t1 opens an alert titled Valinnat with two answers; answering Peruuta must leave the
            // member on the front page.
            Assert.Contains("alert: Valinnat  answers: Kirjaudu ulos, Peruuta", program.Send("tap t1"));
            Assert.Contains("(EtusivuIxrovel) ===", program.Send("answer Peruuta"));
        }

        [Fact]
        public void MemberDetailsShowOwnData()
        {
            using var program = Jasentiedot();

            // The detail rows are numbered from 6 onwards without gaps, so adding or removing a
            // row before them changes these indexes.
            Assert.Contains("tap: Nimi | Matti Virtanen\n[6] tap: Titteli | Rakennusmestari\n[7] tap: Jäsennumero | 100123\n[8] tap: Syntymäaika | 1952\n"
                + "[9] tap: Kotiosoite | Mannerheimintie 10 A 5, 00100 Helsinki\n[10] tap: Puhelin | 091234567\n[11] tap: Matkapuhelin | 0401234567\n"
                + "[12] tap: Sähköposti | matti.virtanen@example.com", program.Page);
        }

        [Fact]
        public void AssociationTabListsMemberships()
        {
            using var program = Jasentiedot();

            Assert.Contains("Yhdistyksen nimi\nIxrovelin Espoon seniorit ry\nJäsenlaji\nKannatusjäsen\nLiittymispäivä\n01.01.2019", program.Send("tab 2"));
        }

        [Fact]
        public void PositionsOfTrustTabListsPositions()
        {
            using var program = Jasentiedot();

            Assert.Contains("Luottamustoimi\nPiirin valtuutettu\nOrganisaatio\nIxrovelin Uudenmaan piiri\nAlkupvm\n01.06.2022", program.Send("tab 3"));
        }

        [Fact]
        public void BadgesTabListsBadges()
        {
            using var program = Jasentiedot();

            Assert.Contains("row: Kultainen ansiomerkki | Ixrovelin Uudenmaan piiri | Myönnetty: 18.05.2022", program.Send("tab 4"));
        }

        // Changed details are saved and shown; unchanged ones, an empty required field or a bad
        // e-mail send nothing.
        [Fact]
        public void EditedDetailsAreSaved()
        {
            using var program = Jasentiedot();

            Assert.Contains("(JasentiedotEdit) ===", program.Send("tap t1"));
            // The count is taken before saving; the first tap on view 10 changes nothing, so it
            // reports success without a request, as the equality at the end of this block shows.
            int calls = program.Calls("/api/taho/1001");
            Assert.Contains("Tiedot tallennettu.", program.Send("tap 10"));
            // A type command with only an index and no text empties entry 4.
            program.Send("type 4");
            program.Send("type 9 matti.example.com");
            string virhe = program.Send("tap 10");
            // Each invalid entry is printed with its message on the next line, and no request is
            // made while any field fails.
            Assert.Contains("[4] entry \"\": \nPostiosoite on pakollinen tieto.\n", virhe);
            Assert.Contains("[9] entry \"\": matti.example.com\nSähköposti on virheellinen.\n", virhe);
            Assert.Contains("Tarkista tiedot.", virhe);
            Assert.Equal(calls, program.Calls("/api/taho/1001"));

            program.Send("type 4 Aleksanterinkatu 1");
            program.Send("type 7 098765432");
            program.Send("type 9 matti.virtanen@example.com");
            Assert.Contains("Tiedot tallennettu.", program.Send("tap 10"));
            // After real changes exactly one request reaches the member's path.
            Assert.Equal(calls + 1, program.Calls("/api/taho/1001"));
            // The detail page shows the new street joined with the unchanged postal code and city.
            Assert.Contains("tap: Kotiosoite | Aleksanterinkatu 1, 00100 Helsinki\n[10] tap: Puhelin | 098765432", program.Send("back"));
            // The edit page reloads the member from the service.
            Assert.Contains("[4] entry \"\": Aleksanterinkatu 1", program.Send("tap t1"));
        }

        [Fact]
        public void MemberWithoutMembershipsSeesNoDataTexts()
        {
            // This member has no optional data; the detail page shows "-" for missing values, and
            // the tabs show their no-data texts.
            using var program = new RunningProgram().SignIn("Laine", "0509876543");

            string tiedot = program.Send(Tap(program.Page, "Jäsentiedot"));
            Assert.Contains("tap: Titteli | -\n", tiedot);
            Assert.Contains("tap: Syntymäaika | -\n", tiedot);
            Assert.Contains("tap: Puhelin | -\n", tiedot);
            Assert.Contains("Tietoja ei ole saatavilla.", program.Send("tab 2"));
            Assert.Contains("Tietoja ei ole saatavilla.", program.Send("tab 3"));
            Assert.Contains("Ei ansiomerkkitietoja näytettävissä", program.Send("tab 4"));
        }
    }
}
