/*
 * Page that, on each shake from the shared ShakeGesturesHelper, draws nine numbers, one from each
 * consecutive block of four between 1 and 36. It shows them zero-padded on nine buttons and stores
 * them as a 3-by-3 text grid in a LottoItem of type "D". Shake handling follows the same pattern
 * as the other game page: attach in the constructor, detach on leaving, reattach only on back
 * navigation. The app bar buttons open this game's history and record pages.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using ShakeGestures;

namespace ShakeToLottery
{
    #region TTT
    public partial class TTT : PhoneApplicationPage
    {
        public TTT()
        {
            InitializeComponent();

            ShakeGesturesHelper.Instance.ShakeGesture += new EventHandler<ShakeGestureEventArgs>(Instance_ShakeGesture);
            ShakeGesturesHelper.Instance.MinimumRequiredMovesForShake = 5;
            ShakeGesturesHelper.Instance.Active = true;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Back navigation only, since the constructor already attached the handler for the
            // first visit.
            if (e.NavigationMode == NavigationMode.Back)
                ShakeGesturesHelper.Instance.ShakeGesture += Instance_ShakeGesture;
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            ShakeGesturesHelper.Instance.ShakeGesture -= Instance_ShakeGesture;
        }

        private void Instance_ShakeGesture(object sender, ShakeGestureEventArgs e)
        {
            // Control updates are queued on the UI thread through the button's dispatcher.
            btnNum1.Dispatcher.BeginInvoke(() =>
            {
                List<int> tttNum = getTTTNum();
                btnNum1.Content = tttNum[0].ToString("D2");
                btnNum2.Content = tttNum[1].ToString("D2");
                btnNum3.Content = tttNum[2].ToString("D2");
                btnNum4.Content = tttNum[3].ToString("D2");
                btnNum5.Content = tttNum[4].ToString("D2");
                btnNum6.Content = tttNum[5].ToString("D2");
                btnNum7.Content = tttNum[6].ToString("D2");
                btnNum8.Content = tttNum[7].ToString("D2");
                btnNum9.Content = tttNum[8].ToString("D2");

                // Runs after all nine contents are set, as addRecord reads them back from the
                // buttons.
                addRecord();
            });
        }
        private void addRecord()
        {
            // Three numbers per line separated by two spaces, e.g. "01  06  11" on the first line,
            // with two trailing spaces after the last number.
            string recordNum = "獎號:\n" +
                btnNum1.Content + "  " +
                btnNum2.Content + "  " +
                btnNum3.Content + "\n" +
                btnNum4.Content + "  " +
                btnNum5.Content + "  " +
                btnNum6.Content + "\n" +
                btnNum7.Content + "  " +
                btnNum8.Content + "  " +
                btnNum9.Content + "  ";

            LottoDataContext db = new LottoDataContext(LottoDataContext.DBConnectionString);
            LottoItem lotto = new LottoItem { Num = recordNum, Time = DateTime.Now, Type = "D" };
            db.LottoItems.InsertOnSubmit(lotto);
            db.SubmitChanges();
        }
        private int getLotteryNumF()
        {
            Random r = new Random(Guid.NewGuid().GetHashCode());
            // Next(9999) yields 0 to 9998, so the result is 1 to 9999.
            return r.Next(9999) + 1;
        }
        private List<int> getTTTNum()
        {
            List<int> tttNum = new List<int>();
            // Slot i is drawn from 4i+1 to 4i+4, so the nine values are strictly increasing and
            // never repeat; e.g. i = 0 gives 1 to 4 and i = 8 gives 33 to 36.
            for (int i = 0; i < 9; i++)
            {
                // A new generator, seeded from a fresh Guid's hash, is created for each slot.
                Random ran = new Random(Guid.NewGuid().GetHashCode());
                int rNum = ran.Next(4) + 1 + 4 * i;
                tttNum.Add(rNum);
            }
            return tttNum;
        }
        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            ApplicationBarIconButton appBarBtn = sender as ApplicationBarIconButton;
            // Button text that matches neither case leaves the page where it is.
            switch (appBarBtn.Text)
            {
                case "各期獎號":
                    NavigationService.Navigate(new Uri("/history/TTT_history.xaml", UriKind.Relative));
                    break;
                case "搖獎列表":
                    NavigationService.Navigate(new Uri("/records/TTT_record.xaml", UriKind.Relative));
                    break;
            }
        }
    }
    #endregion
}
