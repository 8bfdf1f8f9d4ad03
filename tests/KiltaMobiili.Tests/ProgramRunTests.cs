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
            Assert.Equal(0, program.Quit());
        }
    }
}
