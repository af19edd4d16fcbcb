/*
 * Drives Form1 through its controls and through its private handlers and fields, which the tests
 * reach by reflection, calling the timer handlers by hand instead of waiting for them to fire. The
 * tests cover the clock label, the timer button and its repeating alarm, choosing the alarm sound
 * and back picture through answered file dialogs, theme selection, brightness, circular clipping,
 * the second hand's animation, settings kept in Setting/setting.ini between starts, and the fixed
 * window size. Drawing is checked through the pixels of the picture boxes' images.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using UltimaKitchenTimer;
using Xunit;

/// <summary>
/// The main window, driven through its own controls and handlers.
/// </summary>
public class MainWindowTests : TestBase
{
    /// <summary>
    /// Showing the form raises its Load event, and the tests rely on what happens there, such as
    /// the Setting folder existing and the theme list being filled.
    /// </summary>
    static Form1 StartForm()
    {
        Form1 form = new Form1();
        form.Show();
        return form;
    }

    /// <summary>
    /// Samples every second pixel in each direction, a quarter of the image, which is enough to
    /// find the 16-pixel yellow dots of the parts sheet; it returns at the first match.
    /// </summary>
    static bool HasColor(PictureBox pictureBox, Func<Color, bool> match)
    {
        Bitmap image = (Bitmap)pictureBox.Image;
        for (int y = 0; y < image.Height; y += 2)
            for (int x = 0; x < image.Width; x += 2)
                if (match(image.GetPixel(x, y))) return true;
        return false;
    }

    /// <summary>
    /// Requires full opacity, high red and green and low blue, so the red, green, blue and white
    /// parts of the sheet never count as yellow.
    /// </summary>
    static bool Yellow(Color color)
    {
        return color.A == 255 && color.R > 200 && color.G > 200 && color.B < 60;
    }

    [Fact]
    public void StartOpensTheWindowWithClockLabelAndThemes()
    {
        // A PNG in Theme is listed after the built-in names under its file name without extension.
        SavePicture(MakePartsSheet(), "Theme/Mine.png");
        Form1 form = StartForm();

        Assert.Equal("UltimaKitchenTimer", form.Text);
        Assert.True(Directory.Exists("Setting"));
        Assert.Equal(ConstantValue.TEMPLATE_CLOCKTHEME_NAMES.Concat(new[] { "Mine" }), Get<ListBox>(form, "ClockThemeListBox").Items.Cast<string>());

        Tick(form, "GlobalTimer_Tick");
        string label = Get<Label>(form, "CurrentTimeLabel").Text;
        Assert.Matches(@"^\d{4}/\d{2}/\d{2}\(.\) \d{2}:\d{2}:\d{2}$", label);
        // Removing three characters at index 10 cuts out the bracketed weekday, turning the
        // 23-character label into the 20-character yyyy/MM/dd HH:mm:ss form.
        DateTime shown = DateTime.ParseExact(label.Remove(10, 3), "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        // The label shows whole seconds and the tick happened just before, so the shown time lies
        // 0 to 2 s behind the clock.
        Assert.InRange((DateTime.Now - shown).TotalSeconds, 0, 2);
        // The weekday character sits at index 11 and is picked from the seven-character string by
        // DayOfWeek, with Sunday as 0.
        Assert.Equal("日月火水木金土"[(int)shown.DayOfWeek], label[11]);

        // The built-in sheets are blank placeholders that load from the resources; the blind over
        // the face is drawn at the default brightness 0.2.
        for (int theme = 0; theme < 5; theme++)
            Assert.Equal(new Size(128, 128), ((Bitmap)Call(form, "GetDefaultContentsClockThemePicture", theme)).Size);
        // An alpha of about 51 is 0.2 × 255, the blind laid over an otherwise transparent face; 49
        // to 53 allows for rounding.
        Color face = Pixel(Get<PictureBox>(form, "ClockPictureBox"), 100, 100);
        Assert.InRange(face.A, 49, 53);
    }

    [Fact]
    public void TimerSetShowsAlertTimeAndPressingAgainCancels()
    {
        Form1 form = StartForm();
        // Without a Theme folder, only the five built-in themes are listed.
        Assert.Equal(5, Get<ListBox>(form, "ClockThemeListBox").Items.Count);
        // Five minutes gives an alert time 4.9 to 5.0 minutes ahead, which allows for the time
        // taken between the click and the check.
        Get<NumericUpDown>(form, "MinutesNumericUpDown").Value = 5;
        Button button = Get<Button>(form, "TimerSetButton");
        TextBox setTime = Get<TextBox>(form, "SettingTimeTextBox");

        button.PerformClick();
        DateTime alertTime = Get<DateTime>(form, "alertTime");
        Assert.InRange((alertTime - DateTime.Now).TotalMinutes, 4.9, 5.0);
        Assert.Equal(alertTime.ToShortTimeString(), setTime.Text);
        Assert.Equal("タイマー中断", button.Text);

        // The second click cancels the timer and clears the shown alert time.
        button.PerformClick();
        Assert.Equal("タイマーセット", button.Text);
        Assert.Equal(string.Empty, setTime.Text);
    }

    [Fact]
    public void PassedAlertTimeRingsAgainAfterEachPlayUntilPressed()
    {
        Form1 form = StartForm();
        // Loads the alarm sound through the private method, skipping the file dialog.
        Call(form, "SettingAlermSound", CopyData("tone.wav", "tone.wav"));
        Button button = Get<Button>(form, "TimerSetButton");
        button.PerformClick();
        // Moving alertTime one second into the past makes the next tick treat the timer as run
        // out.
        Set(form, "alertTime", DateTime.Now.AddSeconds(-1));
        NORRIDEX_NAudioLibrary.Music alarm = Get<NORRIDEX_NAudioLibrary.Music>(form, "alermSound");

        // The first tick switches the button to its stop text, but the sound waits: after that
        // tick and nine more it is still silent, and the eleventh tick starts it.
        Tick(form, "GlobalTimer_Tick");
        Assert.Equal("タイマー停止", button.Text);
        Tick(form, "GlobalTimer_Tick", 9);
        Assert.False(alarm.ConfirmNowPlaying());
        Tick(form, "GlobalTimer_Tick");
        Assert.True(alarm.ConfirmNowPlaying());

        // The 0.3 s tone ends; a second of ticks later it plays from the start again.
        SpinWait.SpinUntil(alarm.ConfirmEndMusic, 3000);
        Assert.True(alarm.ConfirmEndMusic());
        // Once the tone has ended, eleven more ticks start it over, so it is no longer at its end.
        Tick(form, "GlobalTimer_Tick", 11);
        Assert.False(alarm.ConfirmEndMusic());

        // Pressing the button while the alarm rings stops the sound and puts the button back to
        // its set text.
        button.PerformClick();
        Assert.True(alarm.ConfirmNowStopping());
        Assert.Equal("タイマーセット", button.Text);
    }

    [Fact]
    public void AlarmFileFromTheDialogOrACautionForAFileThatDoesNotLoad()
    {
        Form1 form = StartForm();
        Button alarmButton = Get<Button>(form, "AlermSettingButton");
        // The text box shows the file name without extension, while the Music keeps the full path.
        string mp3 = CopyData("tone.mp3", Path.Combine(folder, "Bell.mp3"));
        // PerformClick blocks inside the modal dialog, so AnswerModal's timer fills in the path
        // and presses Open from within that loop.
        using (AnswerModal(mp3)) alarmButton.PerformClick();
        Assert.Equal("Bell", Get<TextBox>(form, "SettingAlertTextBox").Text);
        Assert.Equal(mp3, Get<NORRIDEX_NAudioLibrary.Music>(form, "alermSound").GetFileName());

        string broken = Path.Combine(folder, "Broken.ogg");
        // A text file with an .ogg extension does not load; the form shows a caution and drops the
        // sound, leaving alermSound null.
        File.WriteAllText(broken, "no sound here");
        using (ModalAnswer answer = AnswerModal(broken))
        {
            alarmButton.PerformClick();
            Assert.Equal(new[] { "音源ファイル読み込み失敗しました(音が鳴らない可能性があります)" }, answer.Cautions);
        }
        Assert.Null(Get<NORRIDEX_NAudioLibrary.Music>(form, "alermSound"));
    }

    [Fact]
    public void BackPictureFromTheDialogIsDrawnBehindTheClock()
    {
        Bitmap red = new Bitmap(40, 40);
        using (Graphics graphics = Graphics.FromImage(red)) graphics.Clear(Color.Red);
        SavePicture(red, "back.png");
        Form1 form = StartForm();

        using (AnswerModal(Path.Combine(folder, "back.png"))) Get<Button>(form, "ClockPictureSettingButton").PerformClick();
        Tick(form, "GlobalTimer_Tick");

        // Red under the blind of brightness 0.2.
        Color face = Pixel(Get<PictureBox>(form, "ClockPictureBox"), 100, 100);
        // 255 × (1 − 0.2) = 204 falls in 195 to 210, and G stays 0, showing that neither the
        // picture nor the blind adds green.
        Assert.InRange(face.R, 195, 210);
        Assert.Equal(0, face.G);
    }

    [Fact]
    public void ThemeChoiceDrawsBothClocksWithThatSheet()
    {
        SavePicture(MakePartsSheet(), "Theme/Mine.png");
        Form1 form = StartForm();
        ListBox themes = Get<ListBox>(form, "ClockThemeListBox");
        PictureBox clock = Get<PictureBox>(form, "ClockPictureBox");
        PictureBox sample = Get<PictureBox>(form, "SampleClockPictureBox");

        // Index 5 is the Mine sheet, placed after the five built-in themes.
        themes.SelectedIndex = 5;
        Tick(form, "GlobalTimer_Tick");
        Assert.True(HasColor(clock, Yellow));
        Assert.True(HasColor(sample, Yellow));

        // Index 0 is a built-in sheet loaded from the resources, and neither box shows the test
        // sheet's yellow dots any more.
        themes.SelectedIndex = 0;
        Tick(form, "GlobalTimer_Tick");
        Assert.False(HasColor(clock, Yellow));
        Assert.False(HasColor(sample, Yellow));
    }

    [Fact]
    public void BrightnessSetsLabelAndBlindAlpha()
    {
        Form1 form = StartForm();
        TrackBar bar = Get<TrackBar>(form, "ClockBrightnessTrackBar");

        bar.Value = 7;
        // Setting Value from code does not raise Scroll, so the handler is called directly to
        // apply 7 as brightness 0.7.
        Call(form, "ClockBrightnessTrackBar_Scroll", bar, EventArgs.Empty);
        Tick(form, "GlobalTimer_Tick");

        Assert.Equal(0.7f.ToString(), Get<Label>(form, "ClockBrightnessLabel").Text);
        // 0.7 × 255 ≈ 178.5, so the blind's alpha at the centre lies in 176 to 180.
        Assert.InRange(Pixel(Get<PictureBox>(form, "ClockPictureBox"), 100, 100).A, 176, 180);
    }

    [Fact]
    public void ShapeBoxClipsTheClockToACircleOrLeavesItSquare()
    {
        Form1 form = StartForm();
        CheckBox circle = Get<CheckBox>(form, "ClockShapeSettingCheckBox");
        PictureBox clock = Get<PictureBox>(form, "ClockPictureBox");

        // Unchecked, the corner pixel still carries the blind's alpha of about 51; checked, the
        // corner lies outside the circle and stays fully transparent while the centre keeps the
        // blind.
        circle.Checked = false;
        Tick(form, "GlobalTimer_Tick");
        Assert.InRange(Pixel(clock, 3, 3).A, 49, 53);

        circle.Checked = true;
        Tick(form, "GlobalTimer_Tick");
        Assert.Equal(0, Pixel(clock, 3, 3).A);
        Assert.InRange(Pixel(clock, 100, 100).A, 49, 53);
    }

    [Fact]
    public void SecondHandShakesAtANewSecondThenRestsOnTheTrueSecond()
    {
        Form1 form = StartForm();
        // The form's own animation object is read on each pass to see when the shake starts and
        // stops.
        ClockNeedleAnimationInfo animation = Get<ClockNeedleAnimationInfo>(form, "clockNeedleAnimation");
        bool bShook = false;
        bool bRested = false;
        DateTime end = DateTime.Now.AddSeconds(3);

        // Calls the animation handler about every 16 ms for up to 3 s, until both a shake and a
        // rest have been seen.
        while (DateTime.Now < end && !(bShook && bRested))
        {
            bool bWasAnimating = animation.bAnimation;
            Tick(form, "AnimationTimer_Tick");
            int trueSecond = DateTime.Now.Second;
            int shownSecond = Get<DateTime>(form, "currentClockTime").Second;
            // A shake shows as a displayed second that differs from the real one while the
            // animation runs.
            if (animation.bAnimation && shownSecond != trueSecond) bShook = true;
            // On the tick where a running animation stops, the displayed second must match the
            // real one.
            if (bShook && bWasAnimating && !animation.bAnimation) bRested = shownSecond == trueSecond;
            Thread.Sleep(16);
        }

        Assert.True(bShook);
        Assert.True(bRested);
    }

    [Fact]
    public void ClosingKeepsPictureAndThemeForTheNextStart()
    {
        SavePicture(MakePartsSheet(), "Theme/Mine.png");
        Bitmap red = new Bitmap(40, 40);
        using (Graphics graphics = Graphics.FromImage(red)) graphics.Clear(Color.Red);
        SavePicture(red, "back.png");
        string picture = Path.Combine(folder, "back.png");

        Form1 form = StartForm();
        // The back picture is set through the private method, and closing the form writes both
        // settings to setting.ini.
        Call(form, "SettingClockBackPicture", picture);
        Get<ListBox>(form, "ClockThemeListBox").SelectedIndex = 5;
        form.Close();

        // The file is read as Shift_JIS, the encoding the form writes it in.
        string setting = File.ReadAllText("Setting/setting.ini", Encoding.GetEncoding("Shift_JIS"));
        Assert.Contains("clockpicture = " + picture, setting);
        Assert.Contains("clocktheme = 5", setting);

        Form1 next = StartForm();
        Tick(next, "GlobalTimer_Tick");
        PictureBox clock = Get<PictureBox>(next, "ClockPictureBox");
        // A new form reads the same picture path back, and the Mine theme's yellow dots appear
        // again.
        Assert.Equal(picture, Get<string>(next, "clockPictureFileName"));
        Assert.True(HasColor(clock, Yellow));
        // A point of the face that no needle or dot of the sheet reaches.
        Assert.InRange(Pixel(clock, 155, 45).R, 195, 210);
    }

    [Fact]
    public void SettingWithoutPictureKeepsTheThemeThatFollows()
    {
        Directory.CreateDirectory("Setting");
        // An empty clockpicture line comes first, so the test checks that the clocktheme line
        // after it is still read.
        File.WriteAllText("Setting/setting.ini", "clockpicture = \nclocktheme = 2\n", Encoding.GetEncoding("Shift_JIS"));

        Form1 form = StartForm();

        Assert.Equal(string.Empty, Get<string>(form, "clockPictureFileName"));
        Assert.Equal(2, Get<int>(form, "currentClockThemeIndex"));
    }

    [Fact]
    public void WindowKeepsTheSizeItOpenedWith()
    {
        Form1 form = StartForm();
        Size size = form.Size;

        // The form puts itself back to its first size.
        form.Size = new Size(size.Width + 120, size.Height + 80);

        Assert.Equal(size, form.Size);
    }
}
