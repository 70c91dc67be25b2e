/*
 * Shake-driven number picker for a five-number game: each shake draws five distinct numbers from 1
 * to 39, shows them on five buttons and saves them to the local database as a record tagged "C".
 * The page subscribes to the shared shake helper when it is built, unsubscribes when navigated
 * away from and subscribes again on a Back return, so it stops reacting while not shown. The saved
 * text is read back from the buttons, so they must be filled first. Application bar buttons open
 * the history and record pages.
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
    public partial class DailyCash : PhoneApplicationPage
    {
        public DailyCash()
        {
            InitializeComponent();

            // The helper is one shared instance, so the move threshold and Active flag set here
            // also apply to any other page using it.
            ShakeGestures.ShakeGesturesHelper.Instance.ShakeGesture += new EventHandler<ShakeGestureEventArgs>(Instance_ShakeGesture);
            ShakeGestures.ShakeGesturesHelper.Instance.MinimumRequiredMovesForShake = 5;
            ShakeGestures.ShakeGesturesHelper.Instance.Active = true;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // On a first visit the constructor has already subscribed, so only a Back return needs
            // the handler added again.
            if (e.NavigationMode == NavigationMode.Back)
                ShakeGestures.ShakeGesturesHelper.Instance.ShakeGesture += Instance_ShakeGesture;
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            ShakeGestures.ShakeGesturesHelper.Instance.ShakeGesture -= Instance_ShakeGesture;
        }

        void Instance_ShakeGesture(object sender, ShakeGestureEventArgs e)
        {
            // The update is posted to the button's dispatcher so the button contents are changed
            // on the UI thread.
            this.btnNum1.Dispatcher.BeginInvoke(delegate()
            {
                List<int> intlist = getLotteryNumF();

                btnNum1.Content = intlist[0].ToString();
                btnNum2.Content = intlist[1].ToString();
                btnNum3.Content = intlist[2].ToString();
                btnNum4.Content = intlist[3].ToString();
                btnNum5.Content = intlist[4].ToString();

                addRecord();
            });
        }

        private void addRecord()
        {
            string recordNum = "獎號: " + btnNum1.Content + ", " + btnNum2.Content + ", " + btnNum3.Content + ", " + btnNum4.Content + ", " + btnNum5.Content;
            var context = new LottoDataContext(LottoDataContext.DBConnectionString);
            var lotto = new LottoItem { Num = recordNum, Time = DateTime.Now, Type = "C" };
            context.LottoItems.InsertOnSubmit(lotto);
            context.SubmitChanges();
        }

        /// <summary>
        /// Keeps drawing until five different values are collected and skips any repeat; e.g. draws
        /// 12, 30, 12, 5, 39, 21 yield 12, 30, 5, 39, 21, kept in draw order and not sorted.
        /// </summary>
        private List<int> getLotteryNumF()
        {
            List<int> intlist = new List<int>();
            int count = 0;
            do
            {
                // Each pass builds a new generator seeded from a fresh GUID hash, so draws made in
                // quick succession do not share a time-based seed.
                Random rnd = new Random(Guid.NewGuid().GetHashCode());
                int a = rnd.Next(39) + 1;   //choose a random number from 1 to 39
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
            } while (count < 5);    //if count <5, repaet the loop; if count>=5, break the loop
            return intlist;
        }

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            ApplicationBarIconButton ab = sender as ApplicationBarIconButton;

            switch (ab.Text)
            {
                case "各期獎號":
                    NavigationService.Navigate(new Uri("/history/DailyCash_history.xaml", UriKind.Relative));
                    break;
                case "搖獎列表":
                    NavigationService.Navigate(new Uri("/records/DailyCash_record.xaml", UriKind.Relative));
                    break;
                default:
                    break;
            }
        }
    }
}
