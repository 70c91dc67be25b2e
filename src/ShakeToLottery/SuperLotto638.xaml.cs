/*
 * Page that, on each shake from the shared ShakeGesturesHelper singleton, draws six distinct
 * numbers from 1 to 38 and one number from 1 to 8. It shows them on the page and stores the shown
 * result as a LottoItem of type "A". The constructor attaches the shake handler and turns
 * detection on, leaving the page detaches it, and back navigation reattaches it, so the page draws
 * only while it is showing.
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
    public partial class SuperLotto638 : PhoneApplicationPage
    {
        public SuperLotto638()
        {
            InitializeComponent();

            ShakeGesturesHelper.Instance.ShakeGesture += new EventHandler<ShakeGestureEventArgs>(Instance_ShakeGesture);
            ShakeGesturesHelper.Instance.MinimumRequiredMovesForShake = 5;
            ShakeGesturesHelper.Instance.Active = true;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Only back navigation re-adds the handler, because on a first visit the constructor
            // already attached it and a second attachment would make one shake draw twice.
            if (e.NavigationMode == NavigationMode.Back)
                ShakeGesturesHelper.Instance.ShakeGesture += Instance_ShakeGesture;
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            ShakeGesturesHelper.Instance.ShakeGesture -= Instance_ShakeGesture;
        }

        void Instance_ShakeGesture(object sender, ShakeGestureEventArgs e)
        {
            // The work is queued on the UI thread through the button's dispatcher, since it sets
            // control contents.
            btnNum1.Dispatcher.BeginInvoke(() =>
            {
                List<int> zone1 = getLotteryNumF();
                btnNum1.Content = zone1[0].ToString("D2");
                btnNum2.Content = zone1[1].ToString("D2");
                btnNum3.Content = zone1[2].ToString("D2");
                btnNum4.Content = zone1[3].ToString("D2");
                btnNum5.Content = zone1[4].ToString("D2");
                btnNum6.Content = zone1[5].ToString("D2");

                txbSNum.Text = getLotteryNumS().ToString();
                // Must come after the controls are set, because addRecord builds the stored text
                // from their current contents.
                addRecord();
            });
        }
        private void addRecord()
        {
            string recordNum = "第一區: " +
                btnNum1.Content + ", " +
                btnNum2.Content + ", " +
                btnNum3.Content + ", " +
                btnNum4.Content + ", " +
                btnNum5.Content + ", " +
                btnNum6.Content + " 第二區: " +
                txbSNum.Text;

            LottoDataContext db = new LottoDataContext(LottoDataContext.DBConnectionString);
            LottoItem lotto = new LottoItem { Num = recordNum, Time = DateTime.Now, Type = "A" };
            db.LottoItems.InsertOnSubmit(lotto);
            db.SubmitChanges();
        }
        private List<int> getLotteryNumF()
        {
            List<int> result = new List<int>();

            // rCount grows only when a number is accepted, so a duplicate repeats the loop; e.g.
            // drawing 12 when 12 is already listed adds nothing and draws again.
            int rCount = 0;
            do
            {
                Random ran = new Random(Guid.NewGuid().GetHashCode());
                // Next(38) yields 0 to 37, so rNum is 1 to 38.
                int rNum = ran.Next(38) + 1;
                bool roll = false;
                foreach (int r in result)
                {
                    if (rNum == r)
                    {
                        roll = true;
                    }
                }
                if (roll == false)
                {
                    result.Add(rNum);
                    rCount++;
                }
            } while (rCount < 6);

            return result;
        }
        private int getLotteryNumS()
        {
            Random r = new Random();
            // Next(8) yields 0 to 7, giving 1 to 8, shown without the zero padding used for the
            // first zone.
            return r.Next(8) + 1;

        }
        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            ApplicationBarIconButton appBarBtn = sender as ApplicationBarIconButton;
            // Dispatch is on the button's display text; any other text does nothing.
            switch (appBarBtn.Text)
            {
                case "各期獎號":
                    NavigationService.Navigate(new Uri("/history/SuperLotto638_history.xaml", UriKind.Relative));
                    break;
                case "搖獎列表":
                    NavigationService.Navigate(new Uri("/records/SuperLotto638_record.xaml", UriKind.Relative));
                    break;
            }
        }

    }
}
