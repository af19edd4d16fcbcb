/*
 * Checks the file helpers by round trips through files in the working directory and through
 * strings. Text written with NORRIDEX_File is read back as words, numbers, brackets and lines, and
 * the buffer reader does the same over a string. The data writer and reader carry raw bytes,
 * numbers and zero-ended strings. Static copy and byte-conversion calls, M3U parsing with its file
 * sort, and SafeRelinquish are covered too.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

/// <summary>
/// NORRIDEX_File text and data, M3UFiler, SafeRelinquish.
/// </summary>
public class FileTests : TestBase
{
    [Fact]
    public void TextWrittenIsReadBackWordByWord()
    {
        NORRIDEX_File writer = new NORRIDEX_File();
        writer.Save("text.txt", "Shift_JIS");
        writer.WriteString(new[] { "時計", "alpha" });
        writer.WriteLine("42 -3.5");
        writer.WriteString("{ key }");
        writer.WriteIndent();
        writer.WriteLine("marker: 7 rest of line");
        writer.WriteLine("end");
        writer.DestroyWriter();

        NORRIDEX_File reader = new NORRIDEX_File();
        Assert.True(reader.Load("text.txt", "Shift_JIS"));
        Assert.Equal("時計", reader.ReadString());
        Assert.Equal("alpha", reader.ReadString());
        Assert.Equal(42, reader.ReadInteger());
        Assert.Equal(-3.5f, reader.ReadFloat());
        Assert.Equal("{", reader.ReadNextBrackets());
        Assert.Equal("key", reader.ReadString());
        Assert.Equal("}", reader.ReadNextBrackets());
        // SearchReadString leaves the reader just past the match, so 7 is the next integer and
        // ReadLine returns the rest of that line without its leading space.
        Assert.True(reader.SearchReadString("marker:"));
        Assert.Equal(7, reader.ReadInteger());
        Assert.Equal("rest of line", reader.ReadLine());
        Assert.False(reader.SearchReadString("marker:"));
        reader.DestroyReader();

        Assert.True(reader.Load("text.txt", "Shift_JIS"));
        // Line ends are turned into \n first so the text compares the same whatever line break the
        // platform uses.
        Assert.Equal("時計 alpha 42 -3.5\n{ key }\nmarker: 7 rest of line\nend\n", reader.ReadAll().Replace(Environment.NewLine, "\n"));
        reader.DestroyReader();
        Assert.False(reader.Load("missing.txt"));

        File.WriteAllText("semi.txt", "abc;def\n");
        reader = new NORRIDEX_File();
        Assert.True(reader.Load("semi.txt"));
        // The search also consumes the separator, so ReadLine starts at def.
        Assert.True(reader.SearchReadString(";"));
        Assert.Equal("def", reader.ReadLine());
        reader.DestroyReader();

        // Moving the reader rereads the file; a search restarts inside a failed partial match;
        // a dotted number reads the same in any culture; the last character is read, and past
        // it the token readers give nothing instead of waiting for one.
        File.WriteAllText("tail.txt", "aaab 70000 2.5 [x]");
        reader = new NORRIDEX_File();
        Assert.True(reader.Load("tail.txt"));
        Assert.Equal("aaab", reader.ReadString());
        reader.ResetReader();
        Assert.Equal("aaab", reader.ReadString());
        reader.ResetReader();
        // Matching aab in aaab first runs from index 0, fails at index 2 where b is wanted, and
        // must then succeed from index 1.
        Assert.True(reader.SearchReadString("aab"));
        // Index 11 is the first character of 2.5: aaab fills 0 to 3 and 70000 fills 5 to 9.
        reader.SetReadIndex(11);
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // The try/finally puts the thread's culture back even when the assertion fails, so later
        // tests keep theirs.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try { Assert.Equal(2.5f, reader.ReadFloat()); }
        finally { Thread.CurrentThread.CurrentCulture = culture; }
        Assert.Equal("[", reader.ReadNextBrackets());
        Assert.Equal("]", reader.ReadNextBrackets());
        Assert.Equal(string.Empty, reader.ReadString());
        Assert.Equal(0, reader.ReadInteger());
        Assert.Equal(0f, reader.ReadFloat());
        reader.SetReadIndex(5);
        Assert.Equal(70000, reader.ReadInteger());
        reader.DestroyReader();
        Assert.True(reader.Load("tail.txt") && reader.SearchString_("70000"));
        Assert.True(reader.Load("tail.txt") && !reader.SearchString_("none"));
    }

    [Fact]
    public void BufferReaderTakesTokensFromAString()
    {
        NORRIDEX_File.NORRIDEX_FileBufferReader reader = new NORRIDEX_File.NORRIDEX_FileBufferReader("alpha = 12, 3.5 [beta]\nnext line\nend");

        Assert.Equal("alpha", reader.ReadString());
        Assert.Equal("=", reader.ReadString());
        // ReadInteger gives 12 despite the comma after it, and the next ReadFloat then starts at
        // 3.5.
        Assert.Equal(12, reader.ReadInteger());
        Assert.Equal(3.5f, reader.ReadFloat());
        // This ReadNextBrackets returns a bool; the reader stands after [, so beta is the next
        // word and ] comes back as a word of its own.
        Assert.True(reader.ReadNextBrackets());
        Assert.Equal("beta", reader.ReadString());
        Assert.Equal("]", reader.ReadString());
        Assert.Equal(string.Empty, reader.ReadLine());
        Assert.Equal("next line", reader.ReadLine());
        // ReadStringBy returns the text before d; nothing is left after that, so the search for
        // alpha fails and the buffer reports its end.
        Assert.Equal("en", reader.ReadStringBy("d"));
        Assert.False(reader.ReadSearchString("alpha"));
        Assert.True(reader.ConfirmEndOfBuffer());

        reader = new NORRIDEX_File.NORRIDEX_FileBufferReader("hello\nworld\n");
        Assert.Equal("hello", reader.ReadLine());
        Assert.Equal("world", reader.ReadLine());
        reader = new NORRIDEX_File.NORRIDEX_FileBufferReader("1 2 3");
        Assert.Equal(new[] { 1, 2, 3 }, new[] { reader.ReadInteger(), reader.ReadInteger(), reader.ReadInteger() });
        Assert.Equal(string.Empty, reader.ReadString());
        Assert.Equal("end", new NORRIDEX_File.NORRIDEX_FileBufferReader("end").ReadString());
        Assert.True(new NORRIDEX_File.NORRIDEX_FileBufferReader("hello world").ReadSearchString("world"));
        Assert.True(new NORRIDEX_File.NORRIDEX_FileBufferReader(string.Empty).ConfirmEndOfBuffer());
        foreach (string text in new[] { "key\nnext\n", "key\r\nnext\r\n" })
        {
            reader = new NORRIDEX_File.NORRIDEX_FileBufferReader(text);
            // With true the search also skips the rest of the key's line, for LF and CRLF text
            // alike, so ReadLine gives next.
            Assert.True(reader.ReadSearchString("key", true));
            Assert.Equal("next", reader.ReadLine());
        }
    }

    [Fact]
    public void DataWrittenIsReadBackAsBytesNumbersAndStrings()
    {
        NORRIDEX_File.NORRIDEX_FileDataWriter writer = new NORRIDEX_File.NORRIDEX_FileDataWriter("data.bin");
        writer.WriteData(BitConverter.GetBytes(123456));
        writer.WriteData(Encoding.GetEncoding("Shift_JIS").GetBytes("タイマー\0"));
        writer.WriteData(BitConverter.GetBytes(5000000000L));
        // FE FF FF FF is 0xFFFFFFFE, read below as the unsigned 4294967294; the 7, 8, 9 after it
        // come back as raw bytes.
        writer.WriteData(new byte[] { 0xFE, 0xFF, 0xFF, 0xFF, 7, 8, 9 });
        writer.WriteData(Encoding.ASCII.GetBytes("wave"));
        writer.WriteData(new byte[] { 0, 0, 1, 2 });
        writer.Destroyer();

        NORRIDEX_File.NORRIDEX_FileDataReader reader = new NORRIDEX_File.NORRIDEX_FileDataReader("data.bin");
        Assert.Equal(123456, reader.ReadDataAsInteger(4));
        // A string is read in Shift_JIS up to its zero byte, and that byte is consumed before the
        // next read.
        Assert.Equal("タイマー", reader.ReadDataAsString((byte)0));
        Assert.Equal(5000000000L, reader.ReadDataAsLongInteger(8));
        Assert.Equal(4294967294u, reader.ReadDataAsUnsignedInteger(4));
        Assert.Equal(new byte[] { 7, 8, 9 }, reader.ReadData(3));
        Assert.Equal("wave", reader.ReadDataAsString(4));
        // With true the bytes 0, 0, 1, 2 are read most significant first: 1 × 256 + 2 = 258.
        Assert.Equal(258, reader.ReadDataAsInteger(4, true));
        Assert.Null(reader.ReadDataAsString((byte)0));
        reader.ResetCurrentPosition();
        // 123456 is 0x0001E240, stored low byte first as 40 E2 01 00, so the first two bytes give
        // 0x40 + 0xE2 × 256.
        Assert.Equal(0x40 + 0xE2 * 256, reader.ReadDataAsInteger(2));
        reader.Destroyer();
    }

    [Fact]
    public void StaticDataCallsCopyFilesAndConvertBytes()
    {
        byte[] data = Enumerable.Range(0, 12000).Select(i => (byte)(i * 7)).ToArray();
        NORRIDEX_File.WriteDataEasy(data, "easy.bin");
        Assert.Equal(data, NORRIDEX_File.ReadData("easy.bin"));
        using (MemoryStream stream = new MemoryStream(data)) NORRIDEX_File.WriteData(stream, "copy.bin");
        Assert.Equal(data, NORRIDEX_File.ReadDataEasy("copy.bin"));
        Assert.Null(NORRIDEX_File.ReadData("missing.bin"));

        // Two bytes are read as a signed 16-bit value, FE FF giving -2, four bytes as a 32-bit
        // one, and a single byte gives 0.
        Assert.Equal(-2, NORRIDEX_File.ConvertInteger(new byte[] { 0xFE, 0xFF }));
        Assert.Equal(70000, NORRIDEX_File.ConvertInteger(BitConverter.GetBytes(70000)));
        Assert.Equal(0, NORRIDEX_File.ConvertInteger(new byte[] { 1 }));
        Assert.Equal(-5L, NORRIDEX_File.ConvertLong(BitConverter.GetBytes(-5L)));
        // Zero bytes between and after the characters are dropped, so 時 and 計 join.
        Assert.Equal("時計", NORRIDEX_File.ConvertString(Encoding.GetEncoding("Shift_JIS").GetBytes("時\0計\0\0")));
    }

    [Fact]
    public void PlaylistGivesLengthsTitlesAndFileNames()
    {
        // Each #EXTINF line gives a length and, after the comma, a title, and the next line gives
        // the file name; the text is saved in Shift_JIS.
        File.WriteAllText("list.m3u", "#EXTM3U\n#EXTINF:123,最初の曲\nmusic/first.mp3\n#EXTINF:45,Second\nmusic/second.ogg\n", Encoding.GetEncoding("Shift_JIS"));
        NORRIDEX_Class.M3UFiler playlist = new NORRIDEX_Class.M3UFiler("list.m3u");

        Assert.Equal(new[] { 123, 45 }, playlist.GetExtNumberArray());
        Assert.Equal(new[] { "最初の曲", "Second" }, playlist.GetExtTitleArray());
        Assert.Equal(new[] { "music/first.mp3", "music/second.ogg" }, playlist.GetExtFileNameArray());
        string[] names = { "music/second.ogg", "music", "music/first.mp3" };
        // SortFileByFormat puts the .mp3 name before the .ogg one and the name with no extension
        // last.
        Array.Sort(names, NORRIDEX_Class.SortMasterClass.SortFileByFormat);
        Assert.Equal(new[] { "music/first.mp3", "music/second.ogg", "music" }, names);

        File.WriteAllText("plain.m3u", "music/first.mp3\n");
        // Without #EXTINF lines no file names are taken, even though the file lists one.
        Assert.Empty(new NORRIDEX_Class.M3UFiler("plain.m3u").GetExtFileNameArray());
    }

    class Releaser : GTCS_ReleaseInterface
    {
        public int relinquished;
        public void Relinquish() { relinquished++; }
    }

    [Fact]
    public void SafeRelinquishReleasesEachObjectAndSkipsNulls()
    {
        Releaser first = new Releaser();
        Releaser second = new Releaser();
        GTCS_ReleaseInterface[] releasers = { first, null, second };

        // SafeRelinquish calls Relinquish once on each non-null element and leaves every slot of
        // the array null, the null slot included.
        NORRIDEX_Class.SafeRelinquish(releasers);

        Assert.Equal(1, first.relinquished);
        Assert.Equal(1, second.relinquished);
        Assert.All(releasers, Assert.Null);
    }
}
