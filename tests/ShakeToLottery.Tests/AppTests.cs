/*
 * Runs the app end to end on the stubbed phone. Each test starts with no saved database, captured
 * console output, the network on and the main menu shown, then taps buttons, feeds accelerometer
 * readings and checks pages, saved records and printed text. Tests run one at a time because they
 * share static state. Dispose steps back to the first page so that a game page left open detaches
 * its shake handler.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using Microsoft.Devices.Sensors;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Net.NetworkInformation;
using ShakeToLottery;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AppTests : IDisposable
{
    static readonly string[] Games = { "SuperLotto638", "Lotto649", "DailyCash", "TTT", "3D", "4D" };
    readonly StringWriter output = new StringWriter();
    readonly App app;

    public AppTests()
    {
        if (Directory.Exists("isostore"))
            Directory.Delete("isostore", true);
        Console.SetOut(output);
        DeviceNetworkInformation.IsNetworkAvailable = true;
        app = new App();
        app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
    }

    public void Dispose()
    {
        while (app.RootFrame.CanGoBack)
            app.RootFrame.GoBack();
    }

    PhoneApplicationPage Page => app.RootFrame.Content;

    void Tap(string name) => ((Button)Page.FindName(name)).OnClick();

    void AppBar(string text) => Page.ApplicationBar.Buttons.Single(b => b.Text == text).OnClick();

    static List<LottoItem> Saved() => new LottoDataContext(LottoDataContext.DBConnectionString).LottoItems.ToList();

    static void Shake()
    {
        // If the minimum is 5, as the 3D page sets it, the first 0 reading resets the count. The
        // five alternating ±2 g readings then count moves 1 to 5 and fire exactly one shake, and
        // the last 0 resets again.
        foreach (var x in new[] { 0, 2, -2, 2, -2, 2, 0 })
            Accelerometer.Feed(x, 0, -1);
    }

    List<string> Draw(string game, int count)
    {
        Tap("btn" + game);
        Shake();
        return Enumerable.Range(1, count).Select(i => (string)((Button)Page.FindName("btnNum" + i)).Content).ToList();
    }

    [Fact]
    public void LaunchCreatesDatabaseAndShowsMenu()
    {
        Assert.True(File.Exists("isostore/Lotto.sdf"));
        Assert.Same(app.RootFrame, app.RootVisual);
        Assert.Equal("今彩539", ((TextBlock)((Button)Page.FindName("btnDailyCash")).Content).Text);
        Assert.Equal("樂線9宮格", ((TextBlock)((Button)Page.FindName("btnTTT")).Content).Text);
    }

    [Fact]
    public void MenuAndAppBarOpenTheirPagesAndBackReturns()
    {
        foreach (var game in Games)
        {
            Tap("btn" + game);
            // Class names that begin with a digit carry a leading underscore, so _3D is trimmed to
            // compare as 3D.
            Assert.Equal(game, Page.GetType().Name.TrimStart('_'));
            app.RootFrame.GoBack();
        }
        AppBar("開獎時間");
        Assert.IsType<Schedule>(Page);
        app.RootFrame.GoBack();
        AppBar("關於");
        Assert.IsType<About>(Page);
        app.RootFrame.GoBack();
        AppBar("台灣彩券");
        Assert.Contains("http://www.taiwanlottery.com.tw/index_new.aspx", output.ToString());
        Assert.False(app.RootFrame.CanGoBack);
    }

    [Theory]
    [InlineData("SuperLotto638", 6, 38, "A", "第一區: ")]
    [InlineData("Lotto649", 6, 49, "B", "獎號: ")]
    [InlineData("DailyCash", 5, 39, "C", "獎號: ")]
    public void LottoGamesDrawDistinctNumbersInRange(string game, int count, int max, string type, string label)
    {
        var numbers = Draw(game, count);
        // Counting the distinct values inside 1 to max and expecting count proves at once that all
        // numbers differ and lie in range.
        Assert.Equal(count, numbers.Select(int.Parse).Distinct().Count(n => n >= 1 && n <= max));
        var saved = Saved().Single();
        Assert.Equal(type, saved.Type);
        Assert.Matches("^" + label + string.Join(", ", numbers) + (type == "A" ? " 第二區: [1-8]$" : "$"), saved.Num);
    }

    [Fact]
    public void TTTDrawsOneNumberFromEachCell()
    {
        var numbers = Draw("TTT", 9);
        // Cell i, counted from 0, must hold a number from 4i+1 to 4i+4; for example, cell 0 takes
        // 1 to 4 and cell 8 takes 33 to 36.
        Assert.All(Enumerable.Range(0, 9), i => Assert.InRange(int.Parse(numbers[i]), 4 * i + 1, 4 * i + 4));
        Assert.Equal(("D", string.Join(" ", numbers)), Saved().Select(r => (r.Type, string.Join(" ", Regex.Matches(r.Num, @"\d+")))).Single());
    }

    [Theory]
    [InlineData("3D", "E", 111)]
    [InlineData("4D", "F", 1111)]
    public void DigitGamesDrawANumberWithItsReminder(string game, string type, int equalDigits)
    {
        var number = Draw(game, 1)[0];
        var reminder = (TextBlock)Page.FindName("txbRemindContent");
        // The digit count comes from the game name: '3' - '0' = 3 for 3D.
        Assert.Equal(game[0] - '0', number.Length);
        Assert.Equal((type, "獎號: " + number), Saved().Select(r => (r.Type, r.Num)).Single());
        // A number divisible by 111 or 1111 has all digits equal, and only then must the reminder
        // carry the refusal text.
        Assert.Equal(int.Parse(number) % equalDigits == 0, reminder.Text.Contains("不接受組彩"));
        var check = Page.GetType().GetMethod("checkNumStr", BindingFlags.NonPublic | BindingFlags.Instance);
        // The random draw seldom gives equal digits, so the private checkNumStr is called by
        // reflection with 777 or 7777 and then 112 or 1112 to cover both branches.
        check.Invoke(Page, new object[] { (7 * equalDigits).ToString() });
        Assert.Contains("號碼相同，不接受組彩的購買", reminder.Text);
        check.Invoke(Page, new object[] { (equalDigits + 1).ToString() });
        Assert.Equal("此幸運數字可購買正彩或組彩", reminder.Text);
    }

    [Fact]
    public void AGamePageDrawsOnlyWhileShown()
    {
        // Expected records: one B from this draw, none from the shake on the history page, one B
        // after Back reattaches the handler, then one C.
        Draw("Lotto649", 6);
        AppBar("各期獎號");
        Shake();
        app.RootFrame.GoBack();
        Shake();
        app.RootFrame.GoBack();
        Draw("DailyCash", 5);
        Assert.Equal("BBC", string.Concat(Saved().Select(r => r.Type)));
    }

    [Fact]
    public void RecordListShowsTheGamesDrawsNewestFirst()
    {
        Draw("Lotto649", 6);
        Shake();
        app.RootFrame.GoBack();
        Draw("SuperLotto638", 6);
        app.RootFrame.GoBack();
        Tap("btnLotto649");
        AppBar("搖獎列表");
        var list = (ListBox)Page.FindName("lstRecord");
        var shown = list.ItemsSource.Cast<object>().Select(i => ((TextBlock)((StackPanel)list.ItemTemplate.LoadContent(i)).Children[0]).Text);
        // Saved() lists rows in insertion order, so its first two are the Lotto649 draws, and the
        // page must show them reversed, newest first.
        Assert.Equal(Saved().Take(2).Select(r => r.Num).Reverse(), shown);
    }

    [Fact]
    public void HistoryPagesOpenTheGamesAddressOrAskForNetwork()
    {
        foreach (var game in Games)
        {
            Tap("btn" + game);
            AppBar("各期獎號");
            Assert.Equal("http://www.taiwanlottery.com.tw/Lotto/" + game + "/history.aspx", ((WebBrowser)Page.FindName("web")).Source.OriginalString);
            app.RootFrame.GoBack();
            app.RootFrame.GoBack();
        }
        DeviceNetworkInformation.IsNetworkAvailable = false;
        Tap("btn3D");
        AppBar("各期獎號");
        // With the network off, the browser never gets an address and only the message is printed.
        Assert.Null(((WebBrowser)Page.FindName("web")).Source);
        Assert.Contains("請從設定中開啟3G或WiFi上網功能", output.ToString());
    }
}
