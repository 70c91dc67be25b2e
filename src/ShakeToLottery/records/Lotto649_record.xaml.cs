/*
 * Binds lstRecord to every saved type "B" record, which are the Lotto649 draws in the tests,
 * ordered by ID from newest to oldest.
 */
using System.Linq;
using Microsoft.Phone.Controls;

namespace ShakeToLottery.records
{
    public partial class Lotto649_record : PhoneApplicationPage
    {
        public Lotto649_record()
        {
            InitializeComponent();

            var context = new LottoDataContext(LottoDataContext.DBConnectionString);
            lstRecord.ItemsSource = from lotto in context.LottoItems where lotto.Type == "B" orderby lotto.ID descending select lotto;
        }
    }
}
