/*
 * Tests Form1 by driving it as a user would, with each test working in its own temporary folder
 * that is deleted afterwards. Browse feeds one file at a time to the form's open dialog as if Open
 * were pressed, without showing the dialog. Answering runs an action while a timer closes every
 * message box that appears and records its text. The tests then check the message texts, the
 * contents of the file list and the pixel sizes of the images written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ThumbnailGenerator;
using Xunit;

public class Form1Tests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets a fresh folder and a fresh
    /// form.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "thumbs-" + Guid.NewGuid().ToString("N"));
    private readonly Form1 form = new Form1();

    public Form1Tests()
    {
        Directory.CreateDirectory(folder);
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
        // The recursive delete also removes any thumbnails the test generated.
        Directory.Delete(folder, true);
    }

    private string Image(string name, int width, int height, ImageFormat format)
    {
        string path = Path.Combine(folder, name);
        using (var bitmap = new Bitmap(width, height))
            bitmap.Save(path, format);
        return path;
    }

    // One Browse selection, as the dialog hands it over when the user presses Open.
    private void Browse(string path)
    {
        form.OpenFileDialog1.FileName = path;
        // OnFileOk is protected, so reflection is the only way to raise the FileOk event without
        // opening the dialog.
        typeof(FileDialog).GetMethod("OnFileOk", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(form.OpenFileDialog1, new object[] { new CancelEventArgs() });
    }

    // Runs the action, closing each message box it opens; returns their texts (read from Mono's message box).
    private static List<string> Answering(Action action)
    {
        var texts = new List<string>();
        // A Windows Forms timer ticks on the UI thread, and a modal message box keeps pumping
        // messages, so the tick can run while the action is blocked inside the box.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            // ToList takes a snapshot first because closing a box changes OpenForms during the
            // loop; the form under test is left open.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
            {
                // msgbox_text is a private field of Mono's message box form, so this only works
                // under Mono.
                texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                box.Close();
            }
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        return texts;
    }

    private static Size SizeOf(string path)
    {
        using (var image = System.Drawing.Image.FromFile(path))
            return image.Size;
    }

    [Fact]
    public void StartsWithItsTitleAndIcon()
    {
        Assert.Equal("Maximum Traffic Thumbnail Creator", form.Text);
        Assert.NotNull(form.Icon);
    }

    [Fact]
    public void GenerateWritesAThumbnailBesideEachImageOfEveryBrowseAndSkipsANonImage()
    {
        string notes = Path.Combine(folder, "notes.txt");
        File.WriteAllText(notes, "not an image");
        Browse(Image("photo.jpg", 400, 300, ImageFormat.Jpeg));
        Browse(notes);
        Browse(Image("tall.png", 200, 400, ImageFormat.Png));

        var texts = Answering(form.Button2.PerformClick);

        // Both expected sizes are 90 pixels high with the aspect ratio kept: 400x300 gives 120x90,
        // and 200x400 gives 45x90.
        Assert.Equal(new Size(120, 90), SizeOf(Path.Combine(folder, "photo-thumb.jpg")));
        Assert.Equal(new Size(45, 90), SizeOf(Path.Combine(folder, "tall-thumb.png")));
        Assert.Empty(form.lbxFileNames.Items);
        Assert.Equal(2, texts.Count);
        Assert.EndsWith("skipped: " + notes, texts[0]);
        Assert.StartsWith("Thumbnails have now been generated", texts[1]);
    }

    [Fact]
    public void GenerateRefusesWithNothingListedOrNoWidth()
    {
        Assert.Equal(new[] { "Please Select a File" }, Answering(form.Button2.PerformClick));

        Browse(Image("photo.jpg", 400, 300, ImageFormat.Jpeg));
        form.txtWidth.Text = "";
        Assert.Equal(new[] { "Please Select a Width" }, Answering(form.Button2.PerformClick));
        // The only file is the source photo, so no thumbnail was written.
        Assert.Single(Directory.GetFiles(folder));
    }

    [Fact]
    public void WidthRejectsANonNumberAndKeepsANumber()
    {
        Assert.Equal(new[] { "Please enter a Numeric value" }, Answering(() => form.txtWidth.Text = "abc"));
        Assert.Equal("", form.txtWidth.Text);
        Assert.Empty(Answering(() => form.txtWidth.Text = "150"));
        Assert.Equal("150", form.txtWidth.Text);
    }

    [Fact]
    public void EmptyingTheSuffixWarnsAndGenerateThenOverwritesTheOriginal()
    {
        Assert.Empty(Answering(() => form.txtAddToFileName.Text = "-small"));
        Assert.StartsWith("Warning! You are about to overwrite", Assert.Single(Answering(() => form.txtAddToFileName.Text = "")));

        string photo = Image("photo.jpg", 400, 300, ImageFormat.Jpeg);
        Browse(photo);
        Answering(form.Button2.PerformClick);
        // With an empty suffix the thumbnail takes the original name, so photo.jpg itself becomes
        // 120x90.
        Assert.Equal(new Size(120, 90), SizeOf(photo));
    }
}
