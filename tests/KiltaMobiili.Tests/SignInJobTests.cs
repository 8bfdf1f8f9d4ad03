/*
 * Runs the sign-in flows against the running service and phone. Codes are read from the service's
 * log with WaitForSms, and Calls counts requests to show when the app refuses input without
 * contacting the service. Restart relaunches the phone on the same device data folder, so a stored
 * session carries over. RestartService brings the service back with its start data and no
 * sessions, which makes the stored token one the service refuses.
 */
using Xunit;

namespace KiltaMobiili.Tests
{
    public class SignInJobTests
    {
        // The surname and mobile number get a code by SMS; invalid fields are refused without a call.
        [Fact]
        public void OrderedCodeIsSentToThePhone()
        {
            using var program = new RunningProgram();

            // Only the mobile number is filled in, so the empty surname makes the request fail.
            program.Send("type 3 0401234567");
            Assert.Contains("toast: Tunnukset eivät kelpaa.", program.Send("tap 4"));
            program.Send("type 2 Virtanen");
            // With a surname present, letters in the number still fail.
            program.Send("type 3 04012345ab");
            Assert.Contains("toast: Tunnukset eivät kelpaa.", program.Send("tap 4"));
            // Both refusals happen in the app: no register request reaches the service.
            Assert.Equal(0, program.Calls("/api/oauth/register"));

            // Spaces are accepted; the code page shows the number without them, and the SMS is
            // looked up by that form.
            program.Send("type 3 040 123 4567");
            string koodisivu = program.Send("tap 4");
            Assert.Contains("(LoginSyotakoodiIxrovel) ===", koodisivu);
            Assert.Contains("Viesti lähetettiin numeroon:\n0401234567", koodisivu);
            Assert.Matches("^[0-9]{6}$", program.WaitForSms("0401234567"));
        }

        // The code just received signs in; a wrong one keeps the member on the code page.
        [Fact]
        public void CodeJustReceivedSignsIn()
        {
            using var program = new RunningProgram();
            string code = program.OrderCode("Virtanen", "0401234567");

            // Builds a code that is surely wrong: one more than the real code modulo a million,
            // padded to six digits. For example 123456 gives 123457 and 999999 gives 000000, so
            // the result differs from the real code and still has the valid format.
            program.Send("type 1 " + ((int.Parse(code) + 1) % 1000000).ToString("D6"));
            Assert.Contains("toast: Tunnukset eivät kelpaa.", program.Send("tap 2"));
            Assert.Contains("(LoginSyotakoodiIxrovel) ===", program.Page);
            program.Send("type 1 " + code);
            string etusivu = program.Send("tap 2");
            Assert.Contains("(EtusivuIxrovel) ===", etusivu);
            Assert.Contains("Matti Virtanen", etusivu);
        }

        // A code received earlier signs in from its own page; a blank or non-numeric code makes no call.
        [Fact]
        public void EarlierCodeSignsIn()
        {
            using var program = new RunningProgram();
            string code = program.OrderCode("Virtanen", "0401234567");
            // Back returns from the code page to the login page, where view 5 opens the page for
            // an earlier code, already showing the number.
            program.Send("back");

            Assert.Contains("0401234567", program.Send("tap 5"));
            // A blank code is refused, and below so is a non-numeric one; neither makes a token
            // request.
            Assert.Contains("toast: Tunnukset eivät kelpaa.", program.Send("tap 3"));
            program.Send("type 2 12ab");
            Assert.Contains("toast: Tunnukset eivät kelpaa.", program.Send("tap 3"));
            Assert.Equal(0, program.Calls("/api/oauth/token"));
            program.Send("type 2 " + code);
            Assert.Contains("Matti Virtanen", program.Send("tap 3"));
        }

        // A restarted app signs in with the stored token.
        [Fact]
        public void RestartedAppStaysSignedIn()
        {
            using var program = new RunningProgram().SignIn("Virtanen", "0401234567");

            // The phone quits and starts again on the same device data and service.
            program.Restart();

            Assert.Contains("(EtusivuIxrovel) ===", program.Page);
            Assert.Contains("Matti Virtanen", program.Page);
        }

        // An app opened from a notification shows the messages, with the front page under them.
        [Fact]
        public void NotificationOpensTheMessages()
        {
            using var program = new RunningProgram().SignIn("Virtanen", "0401234567");

            // The launch extra makes the app open on the messages page; the printed stack shows
            // the login and front pages beneath it.
            program.Restart("C.UTF-8", "google.message_id=m1");

            Assert.Contains("stack: LoginKirjautuminenIxrovel > EtusivuIxrovel > Viestit", program.Page);
            Assert.Contains("(EtusivuIxrovel) ===", program.Send("back"));
        }

        // Signing out revokes the session and the device forgets it.
        [Fact]
        public void SignOutForgetsTheSession()
        {
            using var program = new RunningProgram().SignIn("Virtanen", "0401234567");
            // The count is taken after sign-in, so at the end it shows that the restarted app made
            // no token request.
            int tokens = program.Calls("/api/oauth/token");

            program.Send("tap t1");
            Assert.Contains("(LoginKirjautuminenIxrovel) ===", program.Send("answer Kirjaudu ulos"));
            // Signing out sends exactly one revoke request and returns to the login page.
            Assert.Equal(1, program.Calls("/api/oauth/revoke"));

            program.Restart();
            Assert.Contains("(LoginKirjautuminenIxrovel) ===", program.Page);
            Assert.DoesNotContain("toast:", program.Page);
            Assert.Equal(tokens, program.Calls("/api/oauth/token"));
        }

        // A stored session that the service no longer knows: a toast, the login page, and the token is forgotten.
        [Fact]
        public void RefusedStoredSessionIsForgotten()
        {
            using var program = new RunningProgram().SignIn("Virtanen", "0401234567");

            // The restarted service has no sessions, so the token the phone kept is refused at the
            // next start.
            program.RestartService();
            program.Restart();
            Assert.Contains("(LoginKirjautuminenIxrovel) ===", program.Page);
            Assert.Contains("toast: Tunnukset eivät kelpaa.", program.Page);
            // A second restart shows no toast and makes no token request, which proves the refused
            // token was deleted from the device.
            int tokens = program.Calls("/api/oauth/token");

            program.Restart();
            Assert.DoesNotContain("toast:", program.Page);
            Assert.Equal(tokens, program.Calls("/api/oauth/token"));
        }

        [Fact]
        public void EndedMembershipGetsNoCode()
        {
            using var program = new RunningProgram();
            program.Send("type 2 Nieminen");
            program.Send("type 3 0441112233");

            // A member whose membership has ended gets this toast and stays on the login page.
            Assert.Contains("toast: Jäsenyys ei ole voimassa.", program.Send("tap 4"));
            Assert.Contains("(LoginKirjautuminenIxrovel) ===", program.Page);
        }

        [Fact]
        public void TextsFollowTheDeviceLanguage()
        {
            using var program = new RunningProgram();
            Assert.Contains("button: Tilaa kirjautumistunnukset älypuhelimeesi", program.Page);

            // LC_ALL is what selects the language; with an English locale the login texts and the
            // refusal toast are in English.
            program.Restart("en_US.UTF-8");
            Assert.Contains("button: Get login credentials on your smartphone", program.Page);
            Assert.Contains("toast: Credentials are not valid.", program.Send("tap 4"));
        }
    }
}
