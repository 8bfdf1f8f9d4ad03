/*
 * Copies a Jasenyys into a subclass instance so a membership can carry its roles and association
 * picture alongside the copied fields. The copy constructor leaves Roolit and Yhdistyskuva null;
 * the caller sets them.
 */
using KiltaMobiili.BLL;
using System.Collections.ObjectModel;

namespace KiltaMobiili.ViewModels
{
    public class JasenyysModelExtension : Jasenyys
    {
        public JasenyysModelExtension(Jasenyys jasenyys)
        {
            Id = jasenyys.Id;
            JasenId = jasenyys.JasenId;
            JasenyhdistysId = jasenyys.JasenyhdistysId;
            JasenlajiId = jasenyys.JasenlajiId;
            Alkupvm = jasenyys.Alkupvm;
            Loppupvm = jasenyys.Loppupvm;
            Lisatiedot = jasenyys.Lisatiedot;
            Jasenlaji = jasenyys.Jasenlaji;
            LiittoonLiittymispvm = jasenyys.LiittoonLiittymispvm;
            Jasenyhdistys = jasenyys.Jasenyhdistys;
        }

        public ObservableCollection<Rooli> Roolit { get; set; }

        public Yhdistyskuva Yhdistyskuva { get; set; }
    }
}
