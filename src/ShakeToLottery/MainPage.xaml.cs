/*
 * Home page that routes to each game's page, the draw schedule and the About page, or opens the
 * Taiwan lottery website in the phone browser. Each tile button navigates to a fixed page URI,
 * while application bar buttons are told apart by their Text. Two buttons get a wrapping, centered
 * TextBlock as content right after the layout loads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

namespace ShakeToLottery
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();


            // Must follow InitializeComponent, since it writes to buttons created from the XAML.
            btnSetting();


        }

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            ApplicationBarIconButton ab = sender as ApplicationBarIconButton;

            // Cases match the application bar labels exactly; a label not listed falls through and
            // does nothing.
            switch (ab.Text)
            {
                case "開獎時間":
                    NavigationService.Navigate(new Uri("/Schedule.xaml", UriKind.Relative));
                    break;
                case "台灣彩券":
                    // Hands the site to the system browser instead of navigating inside the app.
                    var webBrowserTask = new WebBrowserTask();
                    webBrowserTask.Uri = new Uri("http://www.taiwanlottery.com.tw/index_new.aspx");
                    webBrowserTask.Show();
                    break;
                case "關於":
                    NavigationService.Navigate(new Uri("/About.xaml", UriKind.Relative));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 按鈕設定，算字串絕對置中有困難
        /// </summary>
        private void btnSetting()
        {
            // A TextBlock instead of plain string content lets a long label wrap onto a second
            // line while staying centered.
            btnDailyCash.Content = new TextBlock
            {
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                Text = "今彩539"
            };
            btnTTT.Content = new TextBlock
            {
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                Text = "樂線9宮格"
            };
        }



        private void btSuperLotto638_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/SuperLotto638.xaml", UriKind.Relative));
        }

        private void btnLotto649_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Lotto649.xaml", UriKind.Relative));
        }

        private void btnDailyCash_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/DailyCash.xaml", UriKind.Relative));
        }

        private void btnTTT_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/TTT.xaml", UriKind.Relative));
        }

        private void btn3D_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/3D.xaml", UriKind.Relative));
        }

        private void btn4D_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/4D.xaml", UriKind.Relative));
        }
    }
}
