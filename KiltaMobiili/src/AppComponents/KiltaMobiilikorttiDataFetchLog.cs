/*
 * Wraps one DataFetchLog, using a fixed key to mark when messages were fetched and to read their
 * age in minutes. The instance property creates the object on first access and stores it, so all
 * callers share one log.
 */
namespace KiltaMobiili.AppComponents
{
    public class KiltaMobiilikorttiDataFetchLog
    {
        static KiltaMobiilikorttiDataFetchLog _instance;

        DataFetchLog log = new DataFetchLog();

        public void AsetaViestitHaetuksi()
        {
            log.SetDataFetched("viestit");
        }

        public double? ViestitHaettuMinuuttiaSitten
        {
            get
            {
                return log.GetDataAgeInMinutes("viestit");
            }
        }

        public static KiltaMobiilikorttiDataFetchLog Instance
        {
            get
            {
                KiltaMobiilikorttiDataFetchLog instance = _instance ?? new KiltaMobiilikorttiDataFetchLog();
                _instance = instance;
                return instance;
            }
        }
    }
}
