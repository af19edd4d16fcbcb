using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs in a fresh working folder, as the program reads Setting/, Theme/ and Alert/ from
/// it, and gets helpers to reach the forms' own handlers and to answer their modal windows.
/// </summary>
public abstract class TestBase : IDisposable
{
    protected readonly string folder;
    readonly string pastFolder = Environment.CurrentDirectory;
    static readonly string dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");

    protected TestBase()
    {
        folder = Path.Combine(Path.GetTempPath(), "ukt-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Environment.CurrentDirectory = folder;
        // Mono's file dialog opens on the desktop folder and refuses every answer if it is missing.
        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
    }

    public virtual void Dispose()
    {
        foreach (Form form in OpenForms()) form.Dispose();
        Environment.CurrentDirectory = pastFolder;
        Directory.Delete(folder, true);
    }

    /// <summary>Copies a sound of Data/ (tone.wav, tone.mp3, tone.ogg) to a path in the working folder.</summary>
    protected static string CopyData(string dataName, string path)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        File.Copy(Path.Combine(dataFolder, dataName), path, true);
        return path;
    }

    /// <summary>
    /// A parts sheet whose needle strips point up: hour red, minute green, second blue, each with a
    /// white tip; the 16x16 time dots are yellow.
    /// </summary>
    protected static Bitmap MakePartsSheet()
    {
        Bitmap sheet = new Bitmap(128, 128);
        using (Graphics graphics = Graphics.FromImage(sheet))
        {
            graphics.FillRectangle(Brushes.Red, 80, 16, 16, 112);
            graphics.FillRectangle(Brushes.Lime, 96, 16, 16, 112);
            graphics.FillRectangle(Brushes.Blue, 112, 16, 16, 112);
            graphics.FillRectangle(Brushes.White, 80, 16, 48, 8);
            graphics.FillRectangle(Brushes.Yellow, 0, 80, 48, 16);
        }
        return sheet;
    }

    protected static void SavePicture(Bitmap bitmap, string path)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        using (bitmap) bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
    }

    protected static object Call(object target, string method, params object[] args)
    {
        try
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }
        catch (TargetInvocationException exception)
        {
            throw exception.InnerException;
        }
    }

    protected static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    protected static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    protected static void Tick(object form, string handler, int count = 1)
    {
        for (int i = 0; i < count; i++) Call(form, handler, form, EventArgs.Empty);
    }

    protected static List<Form> OpenForms()
    {
        List<Form> forms = new List<Form>();
        foreach (Form form in Application.OpenForms) forms.Add(form);
        return forms;
    }

    /// <summary>
    /// Answers each modal window that opens until disposed: a file dialog gets fileName and Open, a
    /// message box is read into Cautions and closed.
    /// </summary>
    protected static ModalAnswer AnswerModal(string fileName = null)
    {
        return new ModalAnswer(fileName);
    }

    protected sealed class ModalAnswer : IDisposable
    {
        public readonly List<string> Cautions = new List<string>();
        readonly Timer timer = new Timer { Interval = 100 };

        public ModalAnswer(string fileName)
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in OpenForms())
                {
                    if (!form.Visible) continue;
                    FieldInfo textField = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (textField != null)
                    {
                        Cautions.Add((string)textField.GetValue(form));
                        form.Close();
                    }
                    if (form.GetType().Name != "DialogForm") continue;
                    foreach (Control control in form.Controls)
                    {
                        if (control.GetType() == typeof(ComboBox) && control.Text == string.Empty) control.Text = fileName;
                    }
                    foreach (Control control in form.Controls)
                    {
                        if (control is Button && control.Text == "Open") ((Button)control).PerformClick();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    protected static Color Pixel(PictureBox pictureBox, int x, int y)
    {
        return ((Bitmap)pictureBox.Image).GetPixel(x, y);
    }
}
