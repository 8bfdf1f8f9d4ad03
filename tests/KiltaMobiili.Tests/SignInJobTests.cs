using Xunit;

namespace KiltaMobiili.Tests
{
    public class SignInJobTests
    {
        [Fact]
        public void OrderedCodeSignsInAfterRefusals()
        {
            using var program = new RunningProgram();

            program.Send("type 3 0401234567");
            Assert.Contains("toast: Tunnukset eivät kelpaa.", program.Send("tap 4"));
            program.Send("type 2 Virtanen");
            program.Send("type 3 04012345ab");
            Assert.Contains("toast: Tunnukset eivät kelpaa.", program.Send("tap 4"));
            Assert.Equal(0, program.Calls("/api/oauth/register"));
            program.Send("type 3 0509876543");
            Assert.Contains("toast: Tunnukset eivät kelpaa.", program.Send("tap 4"));

            program.Send("type 3 040 123 4567");
            Assert.Contains("Viesti lähetettiin numeroon:\n0401234567", program.Send("tap 4"));
            string code = program.WaitForSms("0401234567");
            program.Send("type 1 " + ((int.Parse(code) + 1) % 1000000).ToString("D6"));
            Assert.Contains("toast: Tunnukset eivät kelpaa.", program.Send("tap 2"));
            Assert.Contains("(LoginSyotakoodiIxrovel) ===", program.Page);
            program.Send("type 1 " + code);
            string etusivu = program.Send("tap 2");
            Assert.Contains("(EtusivuIxrovel) ===", etusivu);
            Assert.Contains("Matti Virtanen", etusivu);
            Assert.Contains("Jäsennumero: 100123", etusivu);
            Assert.Equal(2, program.Calls("/api/oauth/register"));
        }

        [Fact]
        public void EarlierCodeStaysSignedInUntilSignOut()
        {
            using var program = new RunningProgram();
            program.Send("type 2 Virtanen");
            program.Send("type 3 0401234567");
            program.Send("tap 4");
            string code = program.WaitForSms("0401234567");
            program.Send("back");

            Assert.Contains("0401234567", program.Send("tap 5"));
            Assert.Contains("toast: Tunnukset eivät kelpaa.", program.Send("tap 3"));
            program.Send("type 2 12ab");
            Assert.Contains("toast: Tunnukset eivät kelpaa.", program.Send("tap 3"));
            Assert.Equal(0, program.Calls("/api/oauth/token"));
            program.Send("type 2 " + code);
            Assert.Contains("Matti Virtanen", program.Send("tap 3"));

            // A restart from a notification signs in with the stored token and opens the messages.
            program.Restart("C.UTF-8", "google.message_id=m1");
            Assert.Contains("stack: LoginKirjautuminenIxrovel > EtusivuIxrovel > Viestit", program.Page);
            Assert.Contains("(EtusivuIxrovel) ===", program.Send("back"));

            program.Send("tap t1");
            Assert.Contains("(LoginKirjautuminenIxrovel) ===", program.Send("answer Kirjaudu ulos"));
            program.Restart();
            Assert.Contains("(LoginKirjautuminenIxrovel) ===", program.Page);
            Assert.Equal(1, program.Calls("/api/oauth/revoke"));
        }

        [Fact]
        public void TextsFollowTheDeviceLanguage()
        {
            using var program = new RunningProgram();
            Assert.Contains("button: Tilaa kirjautumistunnukset älypuhelimeesi", program.Page);

            program.Restart("en_US.UTF-8");
            Assert.Contains("button: Get login credentials on your smartphone", program.Page);
            Assert.Contains("toast: Credentials are not valid.", program.Send("tap 4"));
        }
    }
}
