/*
 * Checks NORRIDEX_Class.BitmapRenderer and ClockBitmapRenderer by reading the pixels they produce.
 * Images are registered by name, draws are queued with RegistRender and painted by Render, and a
 * name that was never registered draws nothing. The clock test draws 3:00:30 from TestBase's parts
 * sheet and checks where each needle and time dot lands, then draws again after Invalidate with a
 * background and no clipping.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// BitmapRenderer draws registered images and text; ClockBitmapRenderer draws a clock from
/// its parts sheet.
/// </summary>
public class RenderTests : TestBase
{
    static Bitmap Filled(int width, int height, Color color)
    {
        Bitmap bitmap = new Bitmap(width, height);
        using (Graphics graphics = Graphics.FromImage(bitmap)) graphics.Clear(color);
        return bitmap;
    }

    [Fact]
    public void RegisteredImagesAreDrawnWholeCutScaledRotatedAndTinted()
    {
        NORRIDEX_Class.BitmapRenderer renderer = new NORRIDEX_Class.BitmapRenderer(new Size(120, 120));
        renderer.RegistImage("red", Filled(10, 10, Color.Red));
        renderer.RegistImage("bar", Filled(2, 20, Color.Blue));
        renderer.RegistImage("white", Filled(10, 10, Color.White));
        Bitmap cells = Filled(20, 10, Color.Red);
        using (Graphics graphics = Graphics.FromImage(cells)) graphics.FillRectangle(Brushes.Lime, 10, 0, 10, 10);
        renderer.RegistImage("cells", cells);

        renderer.Clean(Color.Transparent);
        // An image drawn at a point is centred on it: 10×10 at (20, 20) covers 15 to 24, so (27,
        // 20) stays empty.
        renderer.RegistRender("red", 20f, 20f);
        // The rectangle overload stretches the image to fill x 50 to 90 and y 0 to 10, which
        // covers (85, 5).
        renderer.RegistRender("red", new Rectangle(50, 0, 40, 10));
        // Scale 2 makes a 20×20 square centred at (20, 60), covering x 10 to 29 and so (28, 60).
        renderer.RegistRender("red", 20f, 60f, 2f, 0f);
        // Turned 90°, the 2×20 bar lies flat across x 90 to 109 at y 60, so (108, 60) is blue and
        // (100, 68) stays empty.
        renderer.RegistRender("bar", 100f, 60f, 1f, 90f);
        // After scale and angle, the four values act as alpha, red, green and blue multipliers, so
        // white becomes half-opaque red with A about 127.
        renderer.RegistRender("white", 60f, 60f, 1f, 0f, 0.5f, 1f, 0f, 0f);
        // The integer pair picks the lime right half of the two-cell image, as the check at (20,
        // 100) shows.
        renderer.RegistRender("cells", 20f, 100f, 1, 10, 1f, 0f);
        // An explicit source rectangle of 10, 0, 10, 10 also picks the lime cell.
        renderer.RegistRender("cells", 60, 100, 10, 0, 10, 10, 1f, 0f);
        renderer.RegistRender("missing", 0f, 0f);
        renderer.RegistRenderTextLeftAlign("WW", 95f, 95f, Brushes.Black);
        renderer.Render();
        Bitmap image = (Bitmap)renderer.GetRenderImage();

        Assert.Equal(Color.Red.ToArgb(), image.GetPixel(20, 20).ToArgb());
        Assert.Equal(0, image.GetPixel(27, 20).A);
        Assert.Equal(Color.Red.ToArgb(), image.GetPixel(85, 5).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), image.GetPixel(28, 60).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(108, 60).ToArgb());
        Assert.Equal(0, image.GetPixel(100, 68).A);
        Color tinted = image.GetPixel(60, 60);
        Assert.InRange(tinted.A, 126, 129);
        Assert.InRange(tinted.R, 250, 255);
        Assert.Equal(0, tinted.G + tinted.B);
        Assert.Equal(Color.Lime.ToArgb(), image.GetPixel(20, 100).ToArgb());
        Assert.Equal(Color.Lime.ToArgb(), image.GetPixel(60, 100).ToArgb());
        bool bText = false;
        // Any pixel with alpha above 200 below and to the right of (95, 95) counts as drawn text.
        for (int x = 95; x < 120; x++) for (int y = 95; y < 120; y++) bText |= image.GetPixel(x, y).A > 200;
        Assert.True(bText);
    }

    [Fact]
    public void CircleClippingLeavesTheCornersOfAPictureBoxEmpty()
    {
        PictureBox pictureBox = new PictureBox { Size = new Size(60, 60) };
        // Bound to the PictureBox, Render puts its result into the box's image, which Pixel reads
        // back.
        NORRIDEX_Class.BitmapRenderer renderer = new NORRIDEX_Class.BitmapRenderer(pictureBox);
        renderer.RegistImage("red", Filled(60, 60, Color.Red));

        renderer.ClippingCircle();
        renderer.RegistRender("red", 30f, 30f);
        renderer.Render();
        Assert.Equal(0, Pixel(pictureBox, 2, 2).A);
        Assert.Equal(Color.Red.ToArgb(), Pixel(pictureBox, 30, 30).ToArgb());

        renderer.ResetClipping();
        renderer.RegistRender("red", 30f, 30f);
        renderer.Render();
        Assert.Equal(Color.Red.ToArgb(), Pixel(pictureBox, 2, 2).ToArgb());
    }

    [Fact]
    public void ClockShowsThreeOhThirtyWithDotsOnTheRing()
    {
        PictureBox pictureBox = new PictureBox { Size = new Size(120, 120) };
        NORRIDEX_Class.ClockBitmapRenderer clock = new NORRIDEX_Class.ClockBitmapRenderer(pictureBox);
        clock.Initialize();
        clock.InitializeOnlyPartsPicture(MakePartsSheet());
        clock.InitializeOnlyBlindPicture(Filled(10, 10, Color.White));

        // At 3:00:30, the hour needle points right with its tip at 100 + 68 = 168 and its tail
        // ending at 60, so (40, 100) stays empty; the minute needle points up to 32 and the second
        // needle down to 168.
        clock.RenderClock(Color.Transparent, 3, 0, 30);

        // The canvas is 200 x 200 with the centre at (100, 100); each needle's white tip lies 68
        // pixels out from the centre, its tail ends 40 pixels the other way.
        Assert.Equal(Color.White.ToArgb(), Pixel(pictureBox, 168, 100).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), Pixel(pictureBox, 140, 100).ToArgb());
        Assert.Equal(0, Pixel(pictureBox, 40, 100).A);
        Assert.Equal(Color.White.ToArgb(), Pixel(pictureBox, 100, 32).ToArgb());
        Assert.Equal(Color.Lime.ToArgb(), Pixel(pictureBox, 100, 50).ToArgb());
        Assert.Equal(Color.White.ToArgb(), Pixel(pictureBox, 100, 168).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), Pixel(pictureBox, 100, 150).ToArgb());
        // Dots every five minutes, 90 pixels out: at 0, 15, 30 and 45 minutes and at 5 minutes.
        foreach (Point dot in new[] { new Point(100, 10), new Point(190, 100), new Point(100, 190), new Point(10, 100), new Point(145, 22) })
            Assert.Equal(Color.Yellow.ToArgb(), Pixel(pictureBox, dot.X, dot.Y).ToArgb());
        Assert.Equal(0, Pixel(pictureBox, 122, 15).A);

        // Initialized again after Invalidate, the clock draws without its blind, and the
        // background fills the whole canvas whatever the size of the box.
        clock.Invalidate();
        // The red 10×10 picture given as background is stretched over the canvas, so (150, 150) is
        // red once clipping is off.
        clock.Initialize(Filled(10, 10, Color.Red), MakePartsSheet());
        clock.ClippingOff();
        clock.RenderClock(Color.Transparent, 3, 0, 30);
        Assert.Equal(Color.Red.ToArgb(), Pixel(pictureBox, 150, 150).ToArgb());
    }
}
