namespace KiltaMobiili.Content
{
    /// <summary>
    /// Because these are const, their values are copied into calling code when that code is
    /// compiled. A changed code point therefore reaches other assemblies only once they are
    /// rebuilt.
    /// </summary>
    public static class Icons
    {
        public const string ChevronCircleRight = "\uf138";
        public const string Exclamation = "\uf12a";
        public const string Book = "\uf02d";
        public const string AddressCard = "\uf2bb";
        public const string Newspaper = "\uf1ea";
        public const string CalendarAlt = "\uf073";
        public const string CalendarEdit = "\uf333";
        public const string CheckDouble = "\uf560";
        public const string ChevronRight = "\uf054";
        public const string Bullhorn = "\uf0a1";
        public const string Phone = "\uf095";
        public const string Comment = "\uf075";
        public const string Folders = "\uf660";
        public const string PiggyBank = "\uf4d3";
        public const string Giftcard = "\uf663";
        public const string Envelope = "\uf0e0";
        public const string Share = "\uf14d";
        public const string HandReceiving = "\uf47c";
        public const string Clock = "\uf017";
        public const string LocationArrow = "\uf124";
        public const string MapMarkerAlt = "\uf3c5";
        public const string Building = "\uf1ad";
        public const string AlignLeft = "\uf036";
        public const string Trophy = "\uf091";
        public const string User = "\uf007";
        public const string UserCircle = "\uf2bd";
        public const string Folder = "\uf07b";
        public const string FileAlt = "\uf15c";
        public const string Fire = "\uf06d";
        public const string PlusSquare = "\uf0fe";
        public const string FacebookSquare = "\uf082";
        public const string TwitterSquare = "\uf081";
        public const string Instagram = "\uf16d";
        public const string ArrowCircleRight = "\uf0a9";
        public const string ExternalLink = "\uf08e";
        /// <summary>
        /// ExternalLink and ExternalLinkAlt have different code points, as do Share and ShareAlt
        /// and CalendarAlt and CalendarEdit. The Alt names are separate glyphs, not aliases.
        /// </summary>
        public const string ExternalLinkAlt = "\uf35d";
        public const string CreditCard = "\uf09d";
        public const string Heart = "\uf004";
        public const string HomeLg = "\uf80b";
        public const string Flag = "\uf024";
        public const string MobileAlt = "\uf3cd";
        public const string Globe = "\uf0ac";
        public const string Users = "\uf0c0";
        public const string UserPlus = "\uf234";
        public const string ThumbsUp = "\uf164";
        public const string Tv = "\uf26c";
        public const string ExclamationTriangle = "\uf071";
        public const string QuestionCircle = "\uf059";
        public const string LifeRing = "\uf1cd";
        public const string Stickynote = "\uf249";
        public const string ExchangeAlt = "\uf362";
        public const string InfoCircle = "\uf05a";
        public const string Paste = "\uf0ea";
        public const string GlobeAmericas = "\uf57d";
        public const string SignOutAlt = "\uf2f5";
        public const string Industry = "\uf275";
        public const string BoxOpen = "\uf49e";
        public const string PlusCircle = "\uf055";
        public const string Trash = "\uf1f8";
        public const string Link = "\uf0c1";
        public const string AddressBook = "\uf2b9";
        public const string CommentAltLines = "\uf4a6";
        public const string ShareAlt = "\uf1e0";
        public const string UserHeadset = "\uf82d";
        public const string CommentAltExclamation = "\uf4a5";
        /// <summary>
        /// When adding a glyph, check its code point against the list above, since nothing here
        /// stops two names from sharing one value.
        /// </summary>
        public const string EnvelopeOpenText = "\uf658";
    }
}
