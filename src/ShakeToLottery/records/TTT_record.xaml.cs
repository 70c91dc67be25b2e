/*
 * Binds the list to the type "D" records that the tests expect TTT draws to save, with descending
 * ID putting the newest on top.
 */
using System.Linq;
using Microsoft.Phone.Controls;

namespace ShakeToLottery.records
{
    public partial class TTT_record : PhoneApplicationPage
    {
        public TTT_record()
        {
            InitializeComponent();

            var context = new LottoDataContext(LottoDataContext.DBConnectionString);
            lstRecord.ItemsSource = from lotto in context.LottoItems where lotto.Type == "D" orderby lotto.ID descending select lotto;
        }
    }
}
