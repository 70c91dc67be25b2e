using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace ShakeToLottery
{
    /// <summary>
    /// LINQ to SQL context over the app's isolated-storage database file; every caller builds its
    /// own instance.
    /// </summary>
    public class LottoDataContext : DataContext
    {
        // Specify the connection string as a static.
        public static string DBConnectionString = "Data Source=isostore:/Lotto.sdf";

        // Pass the connection string to the base class.
        public LottoDataContext(string connectionString)
            : base(connectionString)
        { }

        // Specify a single table for the lottery items.
        public Table<LottoItem> LottoItems;
    }
}
