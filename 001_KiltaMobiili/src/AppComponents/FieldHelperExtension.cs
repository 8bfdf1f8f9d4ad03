namespace KiltaMobiili.AppComponents
{
    public static class FieldHelperExtension
    {
        /// <summary>
        /// The extension form of FieldHelper.SetValue: the text, or the empty-field mark for null
        /// and empty.
        /// </summary>
        public static string SetValue(this string value)
        {
            return FieldHelper.SetValue(value);
        }
    }
}
