/*
 * Shows the type "C" records, which the tests expect DailyCash draws to save, in lstRecord with
 * the largest ID first.
 */
using System.Linq;
using Microsoft.Phone.Controls;

namespace ShakeToLottery.records
{
    public partial class DailyCash_record : PhoneApplicationPage
    {
        public DailyCash_record()
        {
            InitializeComponent();

            var context = new LottoDataContext(LottoDataContext.DBConnectionString);
            lstRecord.ItemsSource = from lotto in context.LottoItems where lotto.Type == "C" orderby lotto.ID descending select lotto;
        }
    }
}
