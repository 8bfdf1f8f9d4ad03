namespace KiltaMobiili.BLL
{
    /// <summary>
    /// An access or refresh token. ToString gives the raw token, so the token can be formatted
    /// straight into a query string or a header.
    /// </summary>
    public class AuthenticationToken
    {
        public AuthenticationToken(string data, TokenType type, int expiresIn)
        {
            Data = data;
            Type = type;
        }

        public string Data { get; }

        public TokenType Type { get; }

        public override string ToString()
        {
            return Data;
        }
    }

    public enum TokenType
    {
        Kayttajanimi,
        OAuthValtuutustiedot,
        OAuthRefreshToken,
        OAuth
    }

    /// <summary>
    /// The details a member gives to get a sign-in code.
    /// </summary>
    public class Kirjautumistiedot
    {
        public string Puhelinnumero { get; set; }
        public string Sahkoposti { get; set; }
        public string Sukunimi { get; set; }
    }
}
