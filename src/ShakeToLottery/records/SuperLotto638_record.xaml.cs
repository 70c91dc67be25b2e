/*
 * Lists in lstRecord the saved rows of type "A", which the tests tie to SuperLotto638 draws, with
 * the newest, meaning highest ID, first.
 */
using System.Linq;
using Microsoft.Phone.Controls;

namespace ShakeToLottery.records
{
    public partial class SuperLotto638_record : PhoneApplicationPage
    {
        public SuperLotto638_record()
        {
            InitializeComponent();

            var context = new LottoDataContext(LottoDataContext.DBConnectionString);
            lstRecord.ItemsSource = from lotto in context.LottoItems where lotto.Type == "A" orderby lotto.ID descending select lotto;
        }
    }
}
