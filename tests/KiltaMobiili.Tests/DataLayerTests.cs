using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using KiltaMobiili.AppComponents.Validation;
using KiltaMobiili.BLL;
using KiltaMobiili.Settings;
using Xamarin.Forms;
using Xunit;

namespace KiltaMobiili.Tests
{
    [Collection("AppState")]
    public class DataLayerTests
    {
        static DataLayerTests()
        {
            // The app's device data goes to a fresh folder, never the user's own.
            string kansio = Path.Combine(Path.GetTempPath(), "kilta-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(kansio);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", kansio);
        }

        private static Taho Jasen() => new Taho
        {
            TahoId = 7,
            Etunimi = "Maija",
            Sukunimi = "Meikäläinen",
            AuthToken = "abc",
            TokenType = TokenType.OAuth,
            Lisakentat = new List<FieldValue> { new FieldValue { Key = "Lupa", Value = "true" } }
        };

        [Fact]
        public void FailedListResultIsEmptyAndNotOk()
        {
            var result = new ApiResult<IEnumerable<Jasenyys>> { StatusCode = ApiResultStatusCode.WebApiError };

            Assert.False(result.StatusOk);
            Assert.NotNull(result.Result);
            Assert.Empty(result.Result);
        }

        [Fact]
        public void SuccessUnderAnyNameIsOk()
        {
            Assert.True(new ApiResult<string> { StatusCode = ApiResultStatusCode.Success }.StatusOk);
            Assert.True(new ApiResult<string> { StatusCode = ApiResultStatusCode.OK }.StatusOk);
        }

        [Fact]
        public void TahoSurvivesPersistentSettings()
        {
            PersistentSettings.Taho = Jasen();

            Taho luettu = PersistentSettings.Taho;

            Assert.Equal(7, luettu.TahoId);
            Assert.Equal("abc", luettu.AuthToken);
            Assert.Equal(TokenType.OAuth, luettu.TokenType);
            Assert.Equal("Maija Meikäläinen", luettu.KokoNimi);
            Assert.Equal("true", luettu.Lisakentat.Single(x => x.Key == "Lupa").Value);
        }

        [Fact]
        public void TahoCloneSharesNothing()
        {
            Taho alkuperainen = Jasen();

            Taho kopio = alkuperainen.Clone();
            kopio.Lisakentat.Single().Value = "false";

            Assert.Equal("true", alkuperainen.Lisakentat.Single().Value);
        }

        [Fact]
        public void ValidatorsMarkInvalidFields()
        {
            var nimi = new Entry();
            var email = new Entry { Text = "maija@" };
            var puhelin = new Entry { Text = "+358 40 123 4567" };
            var lomake = new StackLayout { Children = { nimi, email, puhelin } };
            var manager = new ValidationManager();
            manager.AddFieldValidator(ValidatorBuilder.GetRequiredEntryValidator(nimi, "Etunimi", true, "{0} on pakollinen tieto."));
            manager.AddFieldValidator(ValidatorBuilder.GetEmailFormatEntryValidator(email, "Sähköposti", false));
            manager.AddFieldValidator(ValidatorBuilder.GetPhoneNumberFormatEntryValidator(puhelin, "Puhelin", true));

            Assert.False(manager.Validate());
            Assert.Equal("Etunimi on pakollinen tieto.", ((Label)lomake.Children[1]).Text);
            Assert.Equal(Color.Red, email.TextColor);
            Assert.NotEqual(Color.Red, puhelin.TextColor);

            nimi.Text = "Maija";
            email.Text = "maija@example.fi";
            Assert.True(manager.Validate());
            Assert.False(lomake.Children[1].IsVisible);
        }
    }
}
