using Xunit;

namespace KiltaMobiili.Tests
{
    public class ProgramRunTests
    {
        [Fact]
        public void NewUserSeesTheLoginPageAndQuits()
        {
            using var program = new RunningProgram();

            Assert.Contains("Tilaa kirjautumistunnukset älypuhelimeesi", program.Page);
            Assert.Contains("Kirjaudu aiemmin saamallasi koodilla", program.Page);
            // Back on the root page puts the app in the background, each time it is pressed.
            Assert.Contains("(the app is in the background)", program.Send("back"));
            program.Send("resume");
            Assert.Contains("(the app is in the background)", program.Send("back"));
            program.Send("resume");
            Assert.Equal(0, program.Quit());
        }
    }
}
