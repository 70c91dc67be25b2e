/*
 * When a network is available, the browser control opens the lottery website's SuperLotto638
 * history. With none, a message asks the user to switch on 3G or WiFi in the settings, and the
 * browser loads nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Net.NetworkInformation;

namespace ShakeToLottery.history
{
    public partial class SuperLotto638_history : PhoneApplicationPage
    {
        public SuperLotto638_history()
        {
            InitializeComponent();

            if (DeviceNetworkInformation.IsNetworkAvailable)
            {
                string url = "http://www.taiwanlottery.com.tw/Lotto/SuperLotto638/history.aspx";
                web.Navigate(new Uri(url, UriKind.Absolute));
            }
            else
            {
                MessageBox.Show("請從設定中開啟3G或WiFi上網功能", "此功能需要開啟上網功能", MessageBoxButton.OK);
            }
        }
    }
}
