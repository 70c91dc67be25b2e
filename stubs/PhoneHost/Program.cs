// Stand-in for the phone: starts the app, then takes the README's commands and prints the screen after each.
using System.Windows;
using System.Windows.Controls;
using Microsoft.Devices.Sensors;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Net.NetworkInformation;
using Microsoft.Phone.Shell;
using ShakeToLottery;

var app = new App();
PhoneApplicationService.Current.OnLaunching();
app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
for (var command = new[] { "" }; ; command = Console.ReadLine()?.Split(' ', 2))
{
    var page = app.RootFrame.Content;
    switch (command?[0])
    {
        case null:
            return;
        case "tap":
            var button = Walk(page).OfType<Button>().FirstOrDefault(b => b.Name == command[1] || Text(b) == command[1]);
            if (button != null)
                button.OnClick();
            else
                page.ApplicationBar?.Buttons.FirstOrDefault(b => b.Text == command[1])?.OnClick();
            break;
        case "shake":
            foreach (var x in new[] { 0, 2, -2, 2, -2, 2, 0 })
                Accelerometer.Feed(x, 0, -1);
            break;
        case "back" when !app.RootFrame.CanGoBack:
            PhoneApplicationService.Current.OnClosing();
            return;
        case "back":
            app.RootFrame.GoBack();
            break;
        case "network":
            DeviceNetworkInformation.IsNetworkAvailable = command[1] == "on";
            break;
    }
    Console.WriteLine("---- " + app.RootFrame.Content.GetType().FullName);
    foreach (var line in Walk(Application.Current.RootVisual).Select(e => e switch
        {
            TextBlock t => t.Text,
            Button b => "[" + Text(b) + "]",
            StackPanel { Orientation: Orientation.Horizontal } p => string.Join(" ", p.Children.Select(c => "[" + Text((Button)c) + "]")),
            WebBrowser w => "browser: " + w.Source,
            _ => null
        }).Where(line => line != null))
        Console.WriteLine(line);
    if (app.RootFrame.Content.ApplicationBar != null)
        Console.WriteLine("app bar: " + string.Join(" | ", app.RootFrame.Content.ApplicationBar.Buttons.Select(b => b.Text)));
}

static string Text(Button button) => button.Content is TextBlock t ? t.Text : (string)button.Content;

static IEnumerable<object> Walk(object element) => new[] { element }.Concat(element switch
{
    PhoneApplicationFrame f => Walk(f.Content),
    PhoneApplicationPage p => Walk(p.Content),
    StackPanel { Orientation: Orientation.Vertical } s => s.Children.SelectMany(Walk),
    ListBox l => l.ItemsSource.Cast<object>().SelectMany(i => Walk(l.ItemTemplate.LoadContent(i))),
    _ => new object[0]
});
