/*
 * Fills lstRecord with the records of type "F", which the tests expect the 4D page to save,
 * highest ID and so newest first.
 */
using System.Linq;
using Microsoft.Phone.Controls;

namespace ShakeToLottery.records
{
    public partial class _4D_record : PhoneApplicationPage
    {
        public _4D_record()
        {
            InitializeComponent();

            var context = new LottoDataContext(LottoDataContext.DBConnectionString);
            lstRecord.ItemsSource = from lotto in context.LottoItems where lotto.Type == "F" orderby lotto.ID descending select lotto;
        }
    }
}
