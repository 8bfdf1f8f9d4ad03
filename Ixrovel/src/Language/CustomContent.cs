/*
 * Defines the Ixrovel-specific UI texts as virtual string properties. CustomContent supplies a
 * complete set, and CustomContentEN derives from it and overrides texts with English versions;
 * each class carries a LanguageResource key. LanguageManagerIxrovel asks
 * LanguageManager.GetLanguageResource for a CustomContent the first time any text is needed and
 * keeps that instance in a static field. The settings classes in AsetuksetIxrovel read their texts
 * only through that cached instance, so the subclass returned at that point decides the language
 * of every text they show. Because dispatch is virtual, any text the chosen subclass does not
 * override falls back to the base value.
 */
using KiltaMobiili.Language;

namespace Ixrovel.Language
{
    [LanguageResource("")]
    public class CustomContent
    {
        /// <summary>
        /// Read by TekstiasetuksetIxrovel.ShareEtusivuJaaSovellusOtsikko; CustomContentEN does not
        /// override it, so both resources return this same title.
        /// </summary>
        public virtual string ShareAppTitle
        {
            get { return "Seniori app"; }
        }

        /// <summary>
        /// AsetuksetIxrovel.KirjautumisenLinkki exposes this value, and CustomContentEN's override
        /// returns it unchanged, so both resources use one link.
        /// </summary>
        public virtual string KirjautumisenLinkki
        {
            get { return "https://kilta.members.example/JulkinenNakyma/Lomakkeet/Public/Liittymislomake"; }
        }

        public virtual string LoginKirjauduSisaan => "KIRJAUDU SISÄÄN";

        public virtual string LoginOhje =>
            "Syötä jäsentietoihisi tallennettu matkapuhelinnumero. Mikäli sinulla on vaikeuksia kirjautua mobiilikortille, ota yhteyttä jäsenrekisterin ylläpitoon:";

        /// <summary>
        /// Not overridden in CustomContentEN, so the same value is returned whichever resource is
        /// cached.
        /// </summary>
        public virtual string JasenpalvelutEmail => "office@members.example";

        /// <summary>
        /// Returned by TekstiasetuksetIxrovel.OtsikkoEtusivuOmatTiedot, while JasenJaYhteystietoni
        /// below feeds KuvausEtusivuOmatTiedot.
        /// </summary>
        public virtual string OmatTiedot
        {
            get { return "Jäsentiedot"; }
        }

        public virtual string JasenJaYhteystietoni
        {
            get { return "Jäsen- ja yhteystietoni"; }
        }

        public virtual string OmienTietojenMuokkaaminen
        {
            get { return "Omien tietojen muokkaaminen"; }
        }

        public virtual string OmienTietojenMuokkaaminenTab
        {
            get { return "Muokkaa tietoja"; }
        }

        /// <summary>
        /// Returned by TekstiasetuksetIxrovel.EpaonnistunutKirjautuminen, so the login failure text
        /// reaches the app through the text settings rather than directly.
        /// </summary>
        public virtual string EpaonnistunutKirjautuminen
        {
            get { return "Kirjautuminen epäonnistui. Päivitä tiedot ottamalla yhteyttä puoluetoimistoon."; }
        }

        /// <summary>
        /// Login uses Labels.Jasennumero through TekstiasetuksetIxrovel, not this property, so
        /// this text is only seen where it is read directly.
        /// </summary>
        public virtual string KirjautuminenKtOtsikko
        {
            get { return "Jasennumero"; }
        }

        public virtual string Postinumero
        {
            get { return "Postinumero"; }
        }

        public virtual string PostinumeroPakollinen
        {
            get { return "Postinumero on pakollinen"; }
        }

        public virtual string Koodi
        {
            get { return "Koodi"; }
        }

        public virtual string Materiaalit
        {
            get { return "Materiaalit"; }
        }

        public virtual string MateriaalitKuvaus
        {
            get { return "Keräsimme materiaalit yhteen paikkaan josta saat ne kätevästi käyttöösi."; }
        }

        public virtual string LiittoJaYhdistykset
        {
            get { return "Liitto ja yhdistykset"; }
        }

        /// <summary>
        /// Liitto, Piiri and Paikallisyhdistykset, this property and the next two, have no override
        /// in CustomContentEN, so the English resource still returns these base texts.
        /// </summary>
        public virtual string Liitto
        {
            get { return "Liitto"; }
        }

        public virtual string Piiri
        {
            get { return "Piiri"; }
        }

        public virtual string Paikallisyhdistykset
        {
            get { return "Paikallisyhdistykset"; }
        }

        public virtual string Luottamushenkilot
        {
            get { return "Luottamushenkilöt"; }
        }

        public virtual string TekstiMuut
        {
            get { return "Muut"; }
        }

        /// <summary>
        /// Returned by TekstiasetuksetIxrovel.JasenyhdistyksetOtsikko. This is the singular
        /// Paikallisyhdistys, which CustomContentEN overrides, unlike Paikallisyhdistykset above.
        /// </summary>
        public virtual string Paikallisyhdistys
        {
            get { return "Paikallisyhdistys"; }
        }

        public virtual string YhdistyksenNimi
        {
            get { return "Yhdistyksen nimi"; }
        }

        public virtual string Jasenlaji
        {
            get { return "Jäsenlaji"; }
        }

        public virtual string Liittymispaiva
        {
            get { return "Liittymispäivä"; }
        }

        public virtual string Lehtitilaukset
        {
            get { return "Lehtitilaukset"; }
        }

        public virtual string LehdenNimi
        {
            get { return "Lehden nimi"; }
        }

        public virtual string TilauksenAloitus
        {
            get { return "Tilauksen alkupäivämäärä"; }
        }

        public virtual string PeruTilaus
        {
            get { return "Peruuta tilaus"; }
        }

        public virtual string TilausEiVoimassa
        {
            get { return "Tilaus ei voimassa"; }
        }

        public virtual string TilausPaattyyTanaan
        {
            get { return "Tilaus päättyy tänään"; }
        }

        public virtual string VirheDelete
        {
            get { return "Peruuttaminen epäonnistui, yritä myöhemmin uudelleen."; }
        }

        public virtual string VahvistaPeruminen
        {
            get { return "Oletko varma, että haluat peruuttaa tilauksen?"; }
        }

        public virtual string OmatTiedotMuokkausEiTietojaPlaceHolder
        {
            get { return "Tietoja ei saatu ladattua"; }
        }

        public virtual string ValitseAmmattinimike
        {
            get { return "Valitse ammattinimike"; }
        }

        public virtual string ValitseAmmattiliitto
        {
            get { return "Valitse ammattiliitto"; }
        }

        public virtual string Ammattinimikkeet
        {
            get { return "Ammattinimike"; }
        }

        public virtual string Ammattiliittot
        {
            get { return "Ammattiliitto"; }
        }

        public virtual string Keskeyta
        {
            get { return "Keskeytä"; }
        }

        public virtual string Luvat
        {
            get { return "Luvat"; }
        }

        public virtual string LuvatSaaKayttaa
        {
            get { return "Tietoja saa käyttää:"; }
        }

        public virtual string Suoramarkkinointiin
        {
            get { return "Suoramarkkinointiin"; }
        }

        public virtual string SahkoinenSuoramarkkinointi
        {
            get { return "Sähköiseen suoramarkkinointiin"; }
        }

        public virtual string Markkinointiin
        {
            get { return "Markkinointi- ja mielipidetutkimuksiin"; }
        }

        public virtual string Matrikkeliin
        {
            get { return "Henkilömatrikkelia varten"; }
        }

        public virtual string Jasenpostiin
        {
            get { return "Jäsenpostiin"; }
        }

        public virtual string EiSovellustaMimelle
        {
            get
            {
                // Holds one {0} slot for a single format argument, and the \n\n leaves a blank
                // line between the message and the question.
                return "Laitteesta ei löydy sovellusta {0}-materiaalin esittämiselle.\n\nHaluatko etsiä sovellusta sovelluskaupasta?";
            }
        }

        public virtual string Etunimi
        {
            get { return "Etunimi"; }
        }

        public virtual string EtunimiPakollinen
        {
            get { return "Etunimi on pakollinen"; }
        }

        public virtual string Sukunimi
        {
            get { return "Sukunimi"; }
        }

        public virtual string SukunimiLogin
        {
            get { return "Sukunimesi"; }
        }

        public virtual string MatkapuhelinLogin
        {
            get { return "Matkapuhelimesi"; }
        }

        public virtual string SukunimiPakollinen
        {
            get { return "Sukunimi on pakollinen"; }
        }

        public virtual string Tilaatunnus
        {
            get { return "Tilaa kirjautumistunnukset älypuhelimeesi"; }
        }

        public virtual string KirjautumisenOtsikkoTeksti
        {
            get { return "ETKÖ OLE VIELÄ JÄSEN?"; }
        }

        /// <summary>
        /// AsetuksetIxrovel forwards this text and KirjautumisenLinkinTeksti for the login join
        /// prompt; KirjautumisenOtsikkoTeksti above is not among the texts it forwards.
        /// </summary>
        public virtual string KirjautumisenInfoTeksti
        {
            get { return "Liity kätevästi jäseneksi sähköisen liittymislomakkeen avulla"; }
        }

        public virtual string KirjautumisenLinkinTeksti
        {
            get { return "Liity tästä"; }
        }

        public virtual string Titteli
        {
            get { return "Titteli"; }
        }
    }

    /// <summary>
    /// Overrides every base text except five: ShareAppTitle, JasenpalvelutEmail, Liitto, Piiri and
    /// Paikallisyhdistykset, which therefore return the base strings. A text added to CustomContent
    /// without an override here behaves the same way.
    /// </summary>
    [LanguageResource("en")]
    public class CustomContentEN : CustomContent
    {
        public override string KirjautumisenLinkki
        {
            get { return base.KirjautumisenLinkki; }
        }

        public override string LoginKirjauduSisaan
        {
            get { return "LOGIN"; }
        }

        public override string LoginOhje =>
            "Enter mobilephone number that is stored in your member records. If you cannot remember your membership number, please contact member services:";

        public override string OmatTiedot
        {
            get { return "Membership information"; }
        }

        /// <summary>
        /// Feeds KuvausEtusivuOmatTiedot through the text settings when CustomContentEN is the
        /// cached resource.
        /// </summary>
        public override string JasenJaYhteystietoni
        {
            get { return "My profile and contact persons"; }
        }

        public override string OmienTietojenMuokkaaminen
        {
            get { return "Edit My Profile"; }
        }

        public override string OmienTietojenMuokkaaminenTab
        {
            get { return "Edit information"; }
        }

        public override string EpaonnistunutKirjautuminen
        {
            get
            {
                return "Login failed, contact party office to update your information.";
            }
        }

        public override string KirjautuminenKtOtsikko
        {
            get { return "Membership number"; }
        }

        public override string Postinumero
        {
            get { return "Postal code"; }
        }

        public override string PostinumeroPakollinen
        {
            get { return "Postal code is required"; }
        }

        public override string Koodi
        {
            get { return "Code"; }
        }

        public override string Materiaalit
        {
            get { return "Materials"; }
        }

        public override string MateriaalitKuvaus
        {
            get { return "We collected all materias into one place, where you can easily access them."; }
        }

        public override string LiittoJaYhdistykset
        {
            get { return "Union and organisation"; }
        }

        public override string Luottamushenkilot
        {
            get { return "Stewards"; }
        }

        public override string TekstiMuut
        {
            get { return "Others"; }
        }

        public override string Paikallisyhdistys
        {
            get { return "Local chapter"; }
        }

        public override string YhdistyksenNimi
        {
            get { return "Name"; }
        }

        public override string Jasenlaji
        {
            get { return "Membership type"; }
        }

        public override string Liittymispaiva
        {
            get { return "Start Date"; }
        }

        public override string Lehtitilaukset
        {
            get { return "Publications"; }
        }

        public override string LehdenNimi
        {
            get { return "Publication"; }
        }

        public override string TilauksenAloitus
        {
            get { return "Subscription start date"; }
        }

        public override string PeruTilaus
        {
            get { return "Cancel order"; }
        }

        public override string TilausEiVoimassa
        {
            get { return "No valid subscription"; }
        }

        public override string TilausPaattyyTanaan
        {
            get { return "Subscription ends today"; }
        }

        public override string VirheDelete
        {
            get { return "Cancel failed, try again later."; }
        }

        public override string VahvistaPeruminen
        {
            get { return "Are you sure you want to cancel this subscription?"; }
        }

        public override string OmatTiedotMuokkausEiTietojaPlaceHolder
        {
            get { return "Data not available"; }
        }

        public override string ValitseAmmattinimike
        {
            get { return "Choose occupation"; }
        }

        public override string ValitseAmmattiliitto
        {
            get { return "Choose labor union"; }
        }

        public override string Ammattinimikkeet
        {
            get { return "Occupation"; }
        }

        public override string Ammattiliittot
        {
            get { return "Labor union"; }
        }

        public override string Keskeyta
        {
            get { return "Cancel"; }
        }

        public override string Luvat
        {
            get { return "Permissions"; }
        }

        public override string LuvatSaaKayttaa
        {
            get { return "My personal information can be used to:"; }
        }

        public override string Suoramarkkinointiin
        {
            get { return "Direct marketing"; }
        }

        public override string SahkoinenSuoramarkkinointi
        {
            get { return "Direct e-marketing"; }
        }

        public override string Markkinointiin
        {
            get { return "Marketing and opinion polls"; }
        }

        public override string Matrikkeliin
        {
            get { return "Member catalog"; }
        }

        public override string Jasenpostiin
        {
            get { return "Membership messaging"; }
        }

        public override string EiSovellustaMimelle
        {
            get
            {
                // Keeps the base text's single {0} slot, so the same format argument works
                // whichever resource is cached.
                return "No application available to display {0}-material.\n\nDo you want to search store?";
            }
        }

        public override string Etunimi
        {
            get { return "First name"; }
        }

        public override string EtunimiPakollinen
        {
            get { return "First name is required"; }
        }

        public override string Sukunimi
        {
            get { return "Last name"; }
        }

        public override string SukunimiPakollinen
        {
            get { return "Last name is required"; }
        }

        /// <summary>
        /// In this class the login variant and Sukunimi return the same text, whereas the two base
        /// texts differ.
        /// </summary>
        public override string SukunimiLogin
        {
            get { return "Last name"; }
        }

        public override string MatkapuhelinLogin
        {
            get { return "Mobilephone number"; }
        }

        public override string Tilaatunnus
        {
            get { return "Get login credentials on your smartphone"; }
        }

        public override string KirjautumisenOtsikkoTeksti
        {
            get { return "NOT A MEMBER YET?"; }
        }

        public override string KirjautumisenInfoTeksti
        {
            get { return "Fill in the electronic appliction form to become a member"; }
        }

        public override string KirjautumisenLinkinTeksti
        {
            get { return "Apply here"; }
        }
        public override string Titteli
        {
            get { return "Title"; }
        }
    }

    /// <summary>
    /// Has only static members and holds the one CustomContent instance that AsetuksetIxrovel and
    /// TekstiasetuksetIxrovel read their texts from.
    /// </summary>
    public class LanguageManagerIxrovel
    {
        /// <summary>
        /// Null until the first read of CustomContent. Nothing in this class resets it, so for the
        /// life of the process every reader gets the instance resolved on that first read, even if
        /// the language setting changes later.
        /// </summary>
        private static CustomContent _content;
        public static CustomContent CustomContent
        {
            // The ?? assignment makes the lookup lazy: the first read calls
            // LanguageManager.GetLanguageResource with CustomContent as both type argument and
            // Type and stores the result, and later reads return the stored object without calling
            // it again. The static type is the base class, so if the returned object is a
            // CustomContentEN, its overrides take effect through virtual dispatch. A null result
            // is not cached, so the lookup runs again on the next read.
            get { return _content ?? (_content = LanguageManager.GetLanguageResource<CustomContent>(typeof(CustomContent))); }
        }
    }
}
