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
            kopio.Lisakentat.Single().Value = "false";

            Assert.Equal("true", alkuperainen.Lisakentat.Single().Value);
        }

        [Theory]
        [InlineData("maija@example.fi", true)]
        [InlineData("maija@", false)]
        [InlineData("maija example@fi.fi", false)]
        public void EmailFormat(string sahkoposti, bool kelpaa)
        {
            Assert.Equal(kelpaa, ValidatorBuilder.GetEmailFormatEntryValidator(new Entry { Text = sahkoposti }, "Sähköposti", false).Validate());
        }

        [Theory]
        [InlineData("+358 40 123 4567", true)]
        [InlineData("040-1234567", true)]
        [InlineData("040 12a 4567", false)]
        [InlineData("+358", false)]
        public void PhoneNumberFormat(string puhelin, bool kelpaa)
        {
            Assert.Equal(kelpaa, ValidatorBuilder.GetPhoneNumberFormatEntryValidator(new Entry { Text = puhelin }, "Puhelin", true).Validate());
        }
    }
}
