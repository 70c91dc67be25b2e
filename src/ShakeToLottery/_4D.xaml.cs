/*
 * Shake-driven picker for a four-digit game: each shake draws one number, shows it zero-padded to
 * four digits on a button, sets a hint about which bet types the number allows and saves it to the
 * local database as a record tagged "F". The shake subscription follows the page's navigation: it
 * is added in the constructor, removed on leaving and added again on a Back return.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using ShakeGestures;

namespace ShakeToLottery
{
    public partial class _4D : PhoneApplicationPage
    {
        public _4D()
        {
            InitializeComponent();

            ShakeGestures.ShakeGesturesHelper.Instance.ShakeGesture += new EventHandler<ShakeGestureEventArgs>(Instance_ShakeGesture);
            ShakeGestures.ShakeGesturesHelper.Instance.MinimumRequiredMovesForShake = 5;
            ShakeGestures.ShakeGesturesHelper.Instance.Active = true;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            if (e.NavigationMode == NavigationMode.Back)
                ShakeGestures.ShakeGesturesHelper.Instance.ShakeGesture += Instance_ShakeGesture;
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            ShakeGestures.ShakeGesturesHelper.Instance.ShakeGesture -= Instance_ShakeGesture;
        }

        void Instance_ShakeGesture(object sender, ShakeGestureEventArgs e)
        {
            this.btnNum1.Dispatcher.BeginInvoke(delegate()
            {
                // "D4" pads to four digits, e.g. 42 becomes "0042"; the hint check and the saved
                // record both read this padded text.
                btnNum1.Content = getLotteryNumF().ToString("D4");
                checkNumStr(btnNum1.Content.ToString());
                addRecord();
            });
        }

        private void addRecord()
        {

             string recordNum = "獎號: " + btnNum1.Content;
            var context = new LottoDataContext(LottoDataContext.DBConnectionString);
            var lotto = new LottoItem { Num = recordNum, Time = DateTime.Now, Type = "F" };
            context.LottoItems.InsertOnSubmit(lotto);
            context.SubmitChanges();
        }

        private int getLotteryNumF()
        {
            Random rnd = new Random(Guid.NewGuid().GetHashCode());
            // Next(9999) yields 0 to 9998, so the result ranges from 1 to 9999.
            return rnd.Next(9999) + 1;
        }

        private void checkNumStr(string numStr)
        {
            // A four-digit number is a multiple of 1111 exactly when all its digits match, e.g.
            // 7777 = 7 × 1111; such numbers get the notice that the combination bet is not
            // accepted. Padded text like "0042" parses back to 42.
            if (int.Parse(numStr) % 1111 == 0)
            {
                txbRemindContent.Text = "四個號碼相同，不接受組彩的購買\n但你仍可以此幸運數字購買正彩";
            }
            else
            {
                txbRemindContent.Text = "此幸運數字可購買正彩或組彩";
            }

        }
        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            ApplicationBarIconButton ab = sender as ApplicationBarIconButton;

            switch (ab.Text)
            {
                case "各期獎號":
                    NavigationService.Navigate(new Uri("/history/4D_history.xaml", UriKind.Relative));
                    break;
                case "搖獎列表":
                    NavigationService.Navigate(new Uri("/records/4D_record.xaml", UriKind.Relative));
                    break;
                default:
                    break;
            }
        }
    }
}
