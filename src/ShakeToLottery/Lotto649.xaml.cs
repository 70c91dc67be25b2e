/*
 * Shake-driven number picker for a six-number game: each shake draws six distinct numbers from 1
 * to 49, shows them zero-padded on six buttons and saves them to the local database as a record
 * tagged "B". The page subscribes to the shared shake helper in its constructor, unsubscribes when
 * navigated away from and subscribes again on a Back return. The record text is built from the
 * button contents, so the buttons are filled before saving. Application bar buttons open this
 * game's history and record pages.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using ShakeGestures;

namespace ShakeToLottery
{
    public partial class Lotto649 : PhoneApplicationPage
    {

        public Lotto649()
        {
            InitializeComponent();

            ShakeGestures.ShakeGesturesHelper.Instance.ShakeGesture += new EventHandler<ShakeGestureEventArgs>(Instance_ShakeGesture);
            ShakeGestures.ShakeGesturesHelper.Instance.MinimumRequiredMovesForShake = 5;
            ShakeGestures.ShakeGesturesHelper.Instance.Active = true;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // The constructor already subscribed on the first visit; only a Back return needs the
            // handler added again.
            if (e.NavigationMode == NavigationMode.Back)
                ShakeGestures.ShakeGesturesHelper.Instance.ShakeGesture += Instance_ShakeGesture;
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            ShakeGestures.ShakeGesturesHelper.Instance.ShakeGesture -= Instance_ShakeGesture;
        }

        void Instance_ShakeGesture(object sender, ShakeGestureEventArgs e)
        {
            // Marshals the update onto the UI thread through the button's dispatcher before
            // touching any control.
            this.btnNum1.Dispatcher.BeginInvoke(delegate()
            {
                List<int> intlist = getLotteryNumF();

                // "D2" pads to two digits, e.g. 7 becomes "07", so every button shows two
                // characters.
                btnNum1.Content = intlist[0].ToString("D2");
                btnNum2.Content = intlist[1].ToString("D2");
                btnNum3.Content = intlist[2].ToString("D2");
                btnNum4.Content = intlist[3].ToString("D2");
                btnNum5.Content = intlist[4].ToString("D2");
                btnNum6.Content = intlist[5].ToString("D2");

                addRecord();
            });
        }
        private void addRecord()
        {
            // Uses the already formatted button contents, so the stored text keeps the padded form
            // such as "07".
            string recordNum = "獎號: " + btnNum1.Content + ", " + btnNum2.Content + ", " + btnNum3.Content + ", " + btnNum4.Content + ", " + btnNum5.Content + ", " + btnNum6.Content;
            var context = new LottoDataContext(LottoDataContext.DBConnectionString);
            var lotto = new LottoItem { Num = recordNum, Time = DateTime.Now, Type = "B" };
            context.LottoItems.InsertOnSubmit(lotto);
            context.SubmitChanges();
        }

        /// <summary>
        /// Repeats draws until six different values are collected; a repeated value is dropped and
        /// the loop simply tries again, so the result is in draw order.
        /// </summary>
        private List<int> getLotteryNumF()
        {
            List<int> intlist = new List<int>();
            int count = 0;
            do
            {
                Random rnd = new Random(Guid.NewGuid().GetHashCode());
                int a = rnd.Next(49) + 1;   //choose a random number from 1 to 49
                bool isFind = false;
                foreach (int num in intlist)
                {
                    if (a == num)   //if random number is already existed
                    {
                        isFind = true;
                    }
                }
                if (!isFind)     //if random number didn't found, add to list 
                {
                    intlist.Add(a);
                    count++;
                }
            } while (count < 6);    //if count <6, repaet the loop; if count>6, break the loop
            return intlist;
        }

        /// <summary>
        /// Dispatches on the button's visible Text, so each case must match the application bar
        /// label exactly; any other label does nothing.
        /// </summary>
        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            ApplicationBarIconButton ab = sender as ApplicationBarIconButton;

            switch (ab.Text)
            {
                case "各期獎號":
                    NavigationService.Navigate(new Uri("/history/Lotto649_history.xaml", UriKind.Relative));
                    break;
                case "搖獎列表":
                    NavigationService.Navigate(new Uri("/records/Lotto649_record.xaml", UriKind.Relative));
                    break;
                default:
                    break;
            }
        }
    }
}
