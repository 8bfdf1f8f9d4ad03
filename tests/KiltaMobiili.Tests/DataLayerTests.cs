/*
 * Unit tests that need neither the phone nor the service: Taho.Clone must give a copy whose
 * extra-field list items are separate objects, and the e-mail and phone validators from
 * ValidatorBuilder must accept and reject sample texts.
 */
using System.Collections.Generic;
using System.Linq;
using KiltaMobiili.AppComponents.Validation;
using KiltaMobiili.BLL;
using Xamarin.Forms;
using Xunit;

namespace KiltaMobiili.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void TahoCloneSharesNothing()
        {
            var alkuperainen = new Taho { Lisakentat = new List<FieldValue> { new FieldValue { Key = "Lupa", Value = "true" } } };

            Taho kopio = alkuperainen.Clone();
            // If Clone copied only the list reference or shared its items, this change would show
            // up in the original and the assertion below would fail.
            kopio.Lisakentat.Single().Value = "false";

            Assert.Equal("true", alkuperainen.Lisakentat.Single().Value);
        }

        [Fact]
        public void EmailAndPhoneNumberFormats()
        {
            bool Sahkoposti(string teksti) => ValidatorBuilder.GetEmailFormatEntryValidator(new Entry { Text = teksti }, "Sähköposti", false).Validate();
            bool Puhelin(string teksti) => ValidatorBuilder.GetPhoneNumberFormatEntryValidator(new Entry { Text = teksti }, "Puhelin", true).Validate();

            Assert.True(Sahkoposti("maija@example.fi"));
            Assert.False(Sahkoposti("maija@"));
            Assert.True(Puhelin("+358 40 123 4567"));
            Assert.False(Puhelin("040 12a 4567"));
        }
    }
}
