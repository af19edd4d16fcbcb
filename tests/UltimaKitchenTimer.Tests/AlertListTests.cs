/*
 * Drives the alert list window, checking the folders and sounds it lists from the Alert directory,
 * that picking a sound starts a preview, and that closing passes the choice back to the main form.
 * A missing Alert directory gives an empty window that selects nothing and creates no directory.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UltimaKitchenTimer;
using UltimaKitchenTimer.SourceCode;
using Xunit;

/// <summary>
/// The alert list window, opened from the main window's "..." button.
/// </summary>
public class AlertListTests : TestBase
{
    /// <summary>
    /// Selects the second tab before clicking the list button, then returns the window the form
    /// holds in alertSettingListForm.
    /// </summary>
    static AlertSettingListForm OpenAlertList(Form1 form)
    {
        Get<TabControl>(form, "AppMainTabControl").SelectedIndex = 1;
        Get<Button>(form, "AlertListSettingButton").PerformClick();
        return Get<AlertSettingListForm>(form, "alertSettingListForm");
    }

    /// <summary>
    /// Reads the entries as strings from a combo box, or otherwise from a list box.
    /// </summary>
    static string[] Items(ListControl control)
    {
        return control is ComboBox ? ((ComboBox)control).Items.Cast<string>().ToArray() : ((ListBox)control).Items.Cast<string>().ToArray();
    }

    [Fact]
    public void ListGroupsSoundsByFolderPreviewsAndClosingSetsTheAlarm()
    {
        CopyData("tone.wav", "Alert/Bell/a.wav");
        CopyData("tone.mp3", "Alert/Bell/b.mp3");
        CopyData("tone.ogg", "Alert/Chime/c.ogg");
        Form1 form = new Form1();
        form.Show();

        AlertSettingListForm list = OpenAlertList(form);
        // A second open returns the same window instead of building another.
        Assert.Same(list, OpenAlertList(form));
        ComboBox folders = Get<ComboBox>(list, "AlertListComboBox");
        ListBox sounds = Get<ListBox>(list, "AlertListListBox");
        // Folders come from the subfolders of Alert; the first is shown, with its sounds listed by
        // file name.
        Assert.Equal(new[] { "Bell", "Chime" }, Items(folders));
        Assert.Equal("Bell", folders.Text);
        Assert.Equal(new[] { "a.wav", "b.mp3" }, Items(sounds));

        folders.SelectedIndex = 1;
        Assert.Equal(new[] { "c.ogg" }, Items(sounds));
        sounds.SelectedIndex = 0;
        Assert.True(Get<NORRIDEX_NAudioLibrary.Music>(list, "tempAlert").ConfirmNowPlaying());

        // Closing clears the form's reference and hands over the last sound picked: the text box
        // gets its name without extension, and the path is compared with forward slashes so either
        // separator passes.
        list.Close();
        Assert.Null(Get<AlertSettingListForm>(form, "alertSettingListForm"));
        Assert.Equal("c", Get<TextBox>(form, "SettingAlertTextBox").Text);
        Assert.Equal("Alert/Chime/c.ogg", Get<NORRIDEX_NAudioLibrary.Music>(form, "alermSound").GetFileName().Replace('\\', '/'));
    }

    [Fact]
    public void ListOpensOnTheFolderThatTheComboBoxShows()
    {
        // The dictionary's first folder is Chime (wav files come first), the combo box's is Bell.
        CopyData("tone.mp3", "Alert/Bell/b.mp3");
        CopyData("tone.wav", "Alert/Chime/c.wav");
        AlertSettingListForm list = new AlertSettingListForm();
        list.Initialize();

        Assert.Equal("Bell", Get<ComboBox>(list, "AlertListComboBox").Text);
        Assert.Equal(new[] { "b.mp3" }, Items(Get<ListBox>(list, "AlertListListBox")));
        Get<ListBox>(list, "AlertListListBox").SelectedIndex = 0;
        Assert.Equal("b.mp3", list.GetSelectAlertList().dataName);
    }

    [Fact]
    public void MissingAlertFolderOpensAnEmptyWindowThatPicksNothing()
    {
        AlertSettingListForm list = new AlertSettingListForm();
        list.Initialize();
        list.Show();

        Assert.Empty(Items(Get<ComboBox>(list, "AlertListComboBox")));
        Assert.Empty(Items(Get<ListBox>(list, "AlertListListBox")));
        Assert.Null(list.GetSelectAlertList());
        Assert.False(Directory.Exists("Alert"));
    }
}
