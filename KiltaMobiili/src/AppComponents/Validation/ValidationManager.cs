using System.Collections.Generic;
using System.Linq;

namespace KiltaMobiili.AppComponents.Validation
{
    /// <summary>
    /// Checks all the fields of a form at once, so every invalid field shows its message.
    /// </summary>
    public class ValidationManager : IValidationService
    {
        private readonly List<EntryValidator> _validaattorit = new List<EntryValidator>();

        public void AddFieldValidator(EntryValidator validaattori)
        {
            _validaattorit.Add(validaattori);
        }

        public bool Validate()
        {
            return _validaattorit.Select(x => x.Validate()).ToList().All(x => x);
        }
    }
}
