/*
 * Wraps a pair of WinForms open/save file dialogs, a StreamReader and StreamWriter for pulling
 * words, numbers and brackets out of a text file one character at a time, and static helpers that
 * read, write and convert whole files as bytes. The instance methods share one reader, one writer
 * and a character counter, fileReadIndex, which only the private Read advances. Load must come
 * before any read method and Save before any write method, and DestroyReader or DestroyWriter
 * closes them. The nested FileBufferReader parses an in-memory string with its own cursor.
 * FileDataWriter and FileDataReader handle raw bytes through a FileStream.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// Both Show methods store into the single dialogResult, so ConfirmDialogOK reports on whichever
/// dialog was shown last.
/// </summary>
public class NORRIDEX_File
{
    /// <summary>
    /// Chunk size for each FileStream.Read in the static ReadData.
    /// </summary>
    public static int MAXREADBUFFER = 5000;
    public static int MAXWRITEBUFFER = 5000;

    private StreamWriter     writer = null;
    private StreamReader     reader = null;
    private OpenFileDialog   openFileDialog;
    private SaveFileDialog   saveFileDialog;
    private DialogResult     dialogResult;
    /// <summary>
    /// Counts characters taken through the private Read. It is compared with the stream length in
    /// bytes, and SetReadIndex uses the same number as a byte offset.
    /// </summary>
    private long             fileReadIndex;

    /// <summary>
    /// Only the open dialog exists after construction. saveFileDialog stays null until
    /// SaveFileDialogSetting, so ShowSaveFileDialog and GetSaveFileName need that call first.
    /// </summary>
    public NORRIDEX_File()
    {
        this.openFileDialog = new OpenFileDialog();
        this.fileReadIndex = 0;
    }
        
    public void OpenFileDialogSetting(string filterString,bool bManySelect = false)
    {
        this.openFileDialog.Filter = filterString;
        this.openFileDialog.Multiselect = bManySelect;
    }

    /// <summary>
    /// The two-argument settings are applied first. FilterIndex is 1-based in WinForms, so 1 picks
    /// the first filter pair.
    /// </summary>
    public void OpenFileDialogSetting(string filterString,int filterIndex,bool bManySelect,string titleName)
    {
        this.OpenFileDialogSetting(filterString, bManySelect);

        this.openFileDialog.FilterIndex = filterIndex;
        this.openFileDialog.Title = titleName;
    }

    /// <summary>
    /// Each call builds a new SaveFileDialog, replacing the one held before, and starts it in the
    /// application directory.
    /// </summary>
    public void SaveFileDialogSetting(string filterString)
    {
        this.saveFileDialog = new SaveFileDialog();
        this.saveFileDialog.InitialDirectory = NORRIDEX_GTL.GetApplicationDirectoryPath();
        this.saveFileDialog.Filter = filterString;
    }

    public void ShowSaveFileDialog()
    {
        this.dialogResult = this.saveFileDialog.ShowDialog();
    }

    public void ShowOpenFileDialog()
    {
        this.dialogResult = this.openFileDialog.ShowDialog();
    }

    /// <summary>
    /// Gives false for Cancel and also before any dialog has been shown, when dialogResult still
    /// holds DialogResult.None.
    /// </summary>
    public bool ConfirmDialogOK()
    {
        if (this.dialogResult == DialogResult.OK)
            return true;

        return false;
    }

    public string GetOpenFileName()
    {
        return this.openFileDialog.FileName;
    }

    /// <summary>
    /// Holds every selected path only when Multiselect was enabled through OpenFileDialogSetting.
    /// </summary>
    public string[] GetOpenFileNames()
    {
        return this.openFileDialog.FileNames;
    }

    public string GetSaveFileName()
    {
        return this.saveFileDialog.FileName;
    }

    public void Destroy()
    {
        NORRIDEX_GTL.CommonDisposeObject(this.openFileDialog);
        NORRIDEX_GTL.CommonDisposeObject(this.saveFileDialog);
    }

    /// <summary>
    /// Returns the number of characters read, 0 at end of stream.
    /// </summary>
    private int Read(ref char[] buffer,ref int currentReadIndex,int nRead)
    {
        // Once the caller's buffer is full, the write position wraps to 0. This lets the
        // one-character readers below go past 256 characters, and the character just read is
        // always at currentReadIndex - 1.
        if (buffer.Length == currentReadIndex) 
        {
            buffer.Initialize();
            currentReadIndex = 0;
        }

        // Slots left unread at end of stream are cleared to '\0'. fileReadIndex still advances
        // by nRead there, so ConfirmEndOfFile is reached by reads past the end.
        int nReadCount = this.reader.Read(buffer, currentReadIndex, nRead);
        Array.Clear(buffer, currentReadIndex + nReadCount, nRead - nReadCount);
        currentReadIndex += nRead;
        fileReadIndex += nRead;

        NORRIDEX_GTL.ClampMaximum(ref fileReadIndex, this.GetFileLength());

        // The real count is returned, so callers stop at end of stream on 0 even though the
        // counters above moved.
        return nReadCount;
    }

    /// <summary>
    /// Fills the start of buffer directly and leaves fileReadIndex untouched.
    /// </summary>
    private void Read_(ref char[] buffer,int nRead)
    {
        this.reader.Read(buffer,0,nRead );
    }

    private void SaveFileInfo()
    {
        // ResetReader seeks back to the start, drops StreamReader's buffer and zeroes
        // fileReadIndex.
        this.reader.BaseStream.Seek(0, SeekOrigin.End);
            
        this.ResetReader();
    }

    /// <summary>
    /// Creates or truncates the file, with the StreamWriter default encoding of UTF-8. Text reaches
    /// the disk fully only after DestroyWriter closes the writer.
    /// </summary>
    public void Save(string fileName)
    {
        this.writer = new StreamWriter(fileName);
    }

    /// <summary>
    /// Encoding.GetEncoding throws for an unknown name, and unlike Load, this method does not catch
    /// it.
    /// </summary>
    public void Save(string fileName,string encodingName)
    {
        this.writer = new StreamWriter(fileName, false, Encoding.GetEncoding(encodingName));
    }

    /// <summary>
    /// A missing file, a bad path or any other exception gives false and leaves the previous reader
    /// in place.
    /// </summary>
    public bool Load(string fileName)
    {
        try
        {
            this.reader = new StreamReader(fileName);
            
         
            return true;    
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// A failed encoding lookup is caught here as well and gives false.
    /// </summary>
    public bool Load(string fileName,string encodingName)
    {
        try
        {
            this.reader = new StreamReader(fileName, Encoding.GetEncoding(encodingName));
            
         
            return true;    
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// ResetReader and SetReadIndex seek the base stream, so they need a seekable stream.
    /// </summary>
    public bool Load(Stream stream)
    {
        try
        {
            this.reader = new StreamReader(stream);
            
         
            return true;           
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    public void ResetReader()
    {
        // Text already buffered inside the StreamReader is dropped, so the next Read starts at
        // the beginning.
        this.reader.BaseStream.Seek(0, SeekOrigin.Begin);
        this.reader.DiscardBufferedData();

        this.fileReadIndex = 0;        
    }

    /// <summary>
    /// The counter and the stream position are set to the same value. Dropping the buffered text
    /// makes the next Read start from that offset.
    /// </summary>
    public void SetReadIndex(long index)
    {
        this.fileReadIndex = index;
        this.reader.BaseStream.Seek(index, SeekOrigin.Begin);
        this.reader.DiscardBufferedData();
    }

    public long GetReadIndex()
    {
        return this.fileReadIndex;
    }

    /// <summary>
    /// Length in bytes of the underlying stream, not in characters.
    /// </summary>
    public long GetFileLength()
    {
        return this.reader.BaseStream.Length;
    }

    public bool ConfirmEndOfFile()
    {
        if (this.GetReadIndex() >= this.GetFileLength())
            return true;

        return false;
    }

    /// <summary>
    /// Consumes the rest of the reader without moving fileReadIndex, so ConfirmEndOfFile does not
    /// see this read.
    /// </summary>
    public string ReadAll()
    {
        return this.reader.ReadToEnd();
    }

    /// <summary>
    /// Bypasses the private Read as ReadAll does. StreamReader.ReadLine returns null at end of
    /// stream.
    /// </summary>
    public string ReadLine()
    {
        return this.reader.ReadLine();
    }

    /// <summary>
    /// Skips every character that is not one of "{", "}", "[" or "]" and returns the first bracket
    /// found. For example "ab 1{" gives "{". At end of file it returns "".
    /// </summary>
    public string ReadNextBrackets()
    {
        string str = "";
        char[] buffer = new char[256];
        int currentReadIndex = 0;

        while (true)
        {
            // A zero count means end of stream, which ends the search.
            if (this.Read(ref buffer, ref currentReadIndex, 1) == 0)
                break;

            // Read moved the index past the character it stored, so that character is one slot
            // back.
            string checkChar = buffer[currentReadIndex - 1].ToString();

            if (ConfirmException(checkChar))
                continue;

            if (ConfirmInteger(checkChar))
                continue;

            if (ConfirmBrackets(checkChar) == false)
                continue;

            str += buffer[currentReadIndex - 1].ToString();

            break;
        }

        return str;
    }

    /// <summary>
    /// Reads one word: leading separators and digits are skipped, a lone bracket is returned as the
    /// token, otherwise characters are collected until a separator, digit or bracket ends the word.
    /// The ending character is consumed and not part of the result. The end of file ends the word,
    /// and gives "" when no word is left.
    /// </summary>
    public string ReadString()
    {
        // For example " abc,1" gives "abc" with the comma consumed. "ab{" gives "ab", and the "{"
        // is consumed and not returned.
        string str = "";
        char[] buffer = new char[256];
        int currentReadIndex = 0;
        // Set once the first character of the word is kept, switching the loop from skipping to
        // collecting.
        bool bReadFinish = false;

        while (true)
        {
            if (this.Read(ref buffer, ref currentReadIndex, 1) == 0)
                break;

            string checkChar = buffer[currentReadIndex - 1].ToString();

            if (bReadFinish == false)
            {
                if (ConfirmException(checkChar))
                    continue;

                if (ConfirmInteger(checkChar))
                    continue;

                if (ConfirmBrackets(checkChar))
                {
                    str += buffer[currentReadIndex - 1].ToString();

                    break;
                }

                // Jumps to the shared append, which also marks the word as started.
                goto STRING_ADD;
            }
            else
            {
                if (ConfirmException(checkChar))
                    break;

                if (ConfirmInteger(checkChar))
                    break;

                if (ConfirmBrackets(checkChar))
                    break;
            }

            STRING_ADD :

                str += buffer[currentReadIndex - 1].ToString();

            bReadFinish = true;
        }

        return str;
    }

    /// <summary>
    /// Skips separators, then collects characters until one equals readByString. Separators inside
    /// the word are kept, so "a b;" read with ";" gives "a b". If the first kept character is the
    /// delimiter, it alone is returned. The delimiter is consumed either way.
    /// </summary>
    public string ReadString(string readByString)
    {
        string str = "";
        char[] buffer = new char[256];
        int currentReadIndex = 0;
        bool bReadFinish = false;

        while (true)
        {
            if (this.Read(ref buffer, ref currentReadIndex, 1) == 0)
                break;
            string checkChar = buffer[currentReadIndex - 1].ToString();

            if (bReadFinish == false)
            {
                if (ConfirmException(checkChar))
                    continue;

                if (NORRIDEX_GTL.ConfirmSameString(checkChar, readByString))
                {
                    str += buffer[currentReadIndex - 1].ToString();

                    break;
                }

                goto STRING_ADD;
            }
            else
            {
                if (NORRIDEX_GTL.ConfirmSameString(checkChar, readByString))
                    break;
            }

        STRING_ADD:

            str += buffer[currentReadIndex - 1].ToString();
            bReadFinish = true;
        }

        return str;
    }

    /// <summary>
    /// Same word rule as ReadString, except digits belong to the word. For example " ab12,x" gives
    /// "ab12".
    /// </summary>
    public string ReadString2()
    {
        string str = "";
        char[] buffer = new char[256];
        int currentReadIndex = 0;
        bool bReadFinish = false;

        while (true)
        {
            if (this.Read(ref buffer, ref currentReadIndex, 1) == 0)
                break;

            string checkChar = buffer[currentReadIndex - 1].ToString();

            if (bReadFinish == false)
            {
                if (ConfirmException(checkChar))
                    continue;

                if (ConfirmBrackets(checkChar))
                {
                    str += buffer[currentReadIndex - 1].ToString();

                    break;
                }

                goto STRING_ADD ;
            }
            else
            {
                if (ConfirmException(checkChar))
                    break;

                if (ConfirmBrackets(checkChar))
                    break;
            }

            STRING_ADD :

                str += buffer[currentReadIndex - 1].ToString();

            bReadFinish = true;
        }

        return str;
    }

    /// <summary>
    /// Scans forward until the whole searchString has been matched and leaves the reader just past
    /// it. After a mismatch, matching goes on from the characters already taken, so "aab" is found
    /// inside "aaab". An empty searchString throws in Substring.
    /// </summary>
    public bool SearchReadString(string searchString)
    {
        char[] buffer = new char[256];
        int currentReadIndex = 0;
        string strFirstChar = searchString.Substring(0, 1);
        bool bFind = false;

        while (true)
        {
            // The count is ignored here. Past the end the slot holds '\0', and the end-of-file
            // check below stops the scan.
            this.Read(ref buffer, ref currentReadIndex, 1);

            if (NORRIDEX_GTL.ConfirmSameString(buffer[currentReadIndex - 1].ToString(), strFirstChar))
            {
                bFind = true;
                for (int i = 1; i < searchString.Length; i++)
                {
                    this.Read(ref buffer, ref currentReadIndex, 1);

                    string checkChar = buffer[currentReadIndex - 1].ToString();
                    string checkString = searchString.Substring(i, 1);

                    if (NORRIDEX_GTL.ConfirmSameString(checkChar, checkString))
                        bFind = true;
                    else
                    {
                        // The longest tail of the characters taken after the first that starts
                        // searchString is kept as matched.
                        string takenString = searchString.Substring(1, i - 1) + checkChar;
                        while (takenString != "" && searchString.StartsWith(takenString, StringComparison.Ordinal) == false)
                            takenString = takenString.Substring(1);

                        // i is set to the matched length minus one so the loop's increment resumes
                        // at the next unmatched position. For "aab" in "aaab", the tail "aa" gives
                        // i = 1, then i++ makes 2, and the next character is compared with 'b'.
                        i = takenString.Length - 1;
                        if (takenString != "")
                            continue;

                        bFind = false;
                        break;
                    }
                }
            }

            // With no full match, the scan stops with false once the counter reaches the file
            // length. Otherwise it goes on to the next character.
            if (bFind == false)
            {
                if (ConfirmEndOfFile())
                    return false;
                else
                    continue;
            }

            break;
        }

        return true;
    }

    /// <summary>
    /// Skips separators and brackets, then collects characters until one is not a digit or sign.
    /// For example " 42," gives 42. Convert.ToInt32 throws on overflow or on a malformed string
    /// such as "4-2". At end of file with no number left, 0 is returned.
    /// </summary>
    public Int32 ReadInteger()
    {
        Int32 rtnInteger = 0;
        string rtnString = "";
        char[] buffer = new char[256];
        int currentReadIndex = 0;
        bool bReadFinish = false;

        while (true)
        {
            // End of stream stops the loop only before a number has started. After that, the
            // cleared '\0' slot ends the number, so "12" at the very end of the file gives 12.
            if (this.Read(ref buffer, ref currentReadIndex, 1) == 0 && bReadFinish == false)
                break;

            string checkChar = buffer[currentReadIndex - 1].ToString();

            // The first kept character is taken as it is. Only from the second character on does a
            // non-digit, non-sign character end the number.
            if (bReadFinish == false)
            {
                if (ConfirmException(checkChar))
                    continue;

                if (ConfirmBrackets(checkChar))
                    continue;
            }
            else
            {
                if (NORRIDEX_GTL.ConfirmSameString(checkChar, "-") == false &&
                    NORRIDEX_GTL.ConfirmSameString(checkChar, "+") == false &&
                    Char.IsNumber(buffer[currentReadIndex - 1]) == false)
                {
                    // The ending character has already been consumed and is not part of the
                    // number.
                    if (rtnString != "")
                        rtnInteger = Convert.ToInt32(rtnString);

                    break;
                }
            }

            rtnString += buffer[currentReadIndex - 1].ToString();

            bReadFinish = true;
        }

        return rtnInteger;
    }

    /// <summary>
    /// Same parsing as ReadInteger.
    /// </summary>
    public Int32 ReadInteger2()
    {
        Int32 rtnInteger = 0;
        string rtnString = "";
        char[] buffer = new char[256];
        int currentReadIndex = 0;
        bool bReadFinish = false;

        while (true)
        {
            // Keeps the same end-of-stream rule as ReadInteger: only before the first kept
            // character does a zero count return 0.
            if (this.Read(ref buffer, ref currentReadIndex, 1) == 0 && bReadFinish == false)
                break;

            string checkChar = buffer[currentReadIndex - 1].ToString();

            if (bReadFinish == false)
            {
                if (ConfirmException(checkChar))
                    continue;

                if (ConfirmBrackets(checkChar))
                    continue;
            }
            else
            {
                if (NORRIDEX_GTL.ConfirmSameString(checkChar, "-") == false &&
                    NORRIDEX_GTL.ConfirmSameString(checkChar, "+") == false &&
                    Char.IsNumber(buffer[currentReadIndex - 1]) == false)
                {
                    if (rtnString != "")
                        rtnInteger = Convert.ToInt32(rtnString);

                    break;
                }
            }

            rtnString += buffer[currentReadIndex - 1].ToString();

            bReadFinish = true;
        }

        return rtnInteger;
    }

    /// <summary>
    /// Everything before the first digit is skipped except '-', which sets the sign wherever it
    /// appears. After that, digits and the first '.' are kept and extra dots are dropped. For
    /// example "x -3.5;" gives -3.5, in any culture. At end of file with no number left, 0 is
    /// returned.
    /// </summary>
    public float ReadFloat()
    {
        float rtnFloat = 0.0f;
        string rtnString = "";
        char[] buffer = new char[256];
        int currentReadIndex = 0;
        bool bDot = false;
        int dotPosition = 0;
        bool bStart = false;
        bool bMinus = false;

        while (true)
        {
            // End of stream returns 0 only before the first digit. After that, the '\0' left in
            // the slot ends the number.
            if (this.Read(ref buffer, ref currentReadIndex, 1) == 0 && bStart == false)
                break;

            char character = buffer[currentReadIndex - 1];

            if (bStart)
            {
                if (character.ToString() == ".")
                {
                    if (bDot == false)
                    {
                        bDot = true;
                        // Records where the dot sits in the 256-character buffer so the character
                        // after it can be checked at the end.
                        dotPosition = currentReadIndex - 1;

                        rtnString += character;
                    }
                    else
                        continue;
                }
                else
                {
                    // Once started, any character other than a digit or the first dot ends the
                    // number, including '-'. So "3-2" gives 3.
                    if (Char.IsNumber(character) == false)
                    {
                        if (bMinus)
                            rtnString = rtnString.Insert(0, "-");

                        if (bDot)
                        {
                            // A dot with no digit after it gets a "0" appended, so "7.;" is
                            // converted as "7.0".
                            if (Char.IsNumber(buffer[dotPosition + 1]) == false)
                                rtnString += "0";
                        }

                        if (rtnString != "")
                            rtnFloat = (float)Convert.ToDouble(rtnString, CultureInfo.InvariantCulture);

                        break;
                    }

                    rtnString += character;
                }
            }
            else
            {
                if (Char.IsNumber(character))
                {
                    bStart = true;

                    rtnString += character;
                }

                if (character.ToString() == "-")
                    bMinus = true;
            }
        }

        return rtnFloat;
    }

    /// <summary>
    /// Writes Environment.NewLine, which is "\r\n" on Windows.
    /// </summary>
    public void WriteIndent()
    {
        this.writer.Write(System.Environment.NewLine);

    }

    /// <summary>
    /// An n of zero or less writes nothing.
    /// </summary>
    public void WriteIndent(int n)
    {
        for (int i = 0; i < n; i++)
            this.writer.Write(System.Environment.NewLine);
    }

    public void WriteSpace()
    {
        this.writer.Write(" ");
    }

    public void WriteSpace(int n)
    {
        for (int i = 0; i < n; i++)
            this.writer.Write(" ");
    }

    public void WriteString(string writeText)
    {
        this.writer.Write(writeText);
    }

    /// <summary>
    /// With bPutOneSpace, a space follows every string, the last one included. So { "a", "b" }
    /// writes "a b ".
    /// </summary>
    public void WriteString(string[] writeTexts,bool bPutOneSpace = true)
    {
        foreach (string str in writeTexts)
        {
            this.WriteString(str);

            if (bPutOneSpace)
                this.WriteSpace();
        }
    }

    public void WriteLine(string writeText)
    {
        this.writer.WriteLine(writeText);
    }

    /// <summary>
    /// Reads the rest of the file and tells whether searchString is in it.
    /// </summary>
    public bool SearchString_(string searchString)
    {
        if (this.ReadAll().IndexOf(searchString) != -1)
            return true;

        return false;
    }

    /// <summary>
    /// Returns the current-culture position of searchString, or -1 when it is absent. A match at
    /// the start gives 0.
    /// </summary>
    public Int32 SearchStringIndex_(string searchOriginString, string searchString)
    {
        int index = searchOriginString.IndexOf(searchString);
        if (index != -1 || index == 0)
            return index;

        return -1;
    }

    private bool ConfirmException(string compareString)
    {
        // Callers pass one character at a time, so CR and LF are each matched by their own entry.
        string[] exceptionChars = { "\0", ",", " ", "\r\n", "\n", "\r" };

        for (int i = 0; i < exceptionChars.Length; i++) 
        {
            if (compareString == exceptionChars[i])
                return true;
        }

        return false;
    }

    private bool ConfirmIndent(string compareString)
    {
        string[] exceptionChars = { "\r\n", "\n" };

        for (int i = 0; i < exceptionChars.Length; i++)
        {
            if (compareString == exceptionChars[i])
                return true;
        }

        return false;
    }

    private bool ConfirmBrackets(string compareString)
    {
        string[] exceptionChars = { "{", "}", "[", "]" };

        for (int i = 0; i < exceptionChars.Length; i++)
        {
            if (compareString == exceptionChars[i])
                return true;
        }

        return false;
    }

    /// <summary>
    /// Char.IsNumber also accepts Unicode number characters beyond '0' to '9', such as superscript
    /// digits.
    /// </summary>
    private bool ConfirmInteger(string compareString)
    {
        for (int i = 0; i < compareString.Length; i++)
        {
            if (Char.IsNumber(compareString, i))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Size in bytes of the file picked in the open dialog. FileInfo.Length throws
    /// FileNotFoundException if that file does not exist.
    /// </summary>
    public long GetOpenFileDataSize()
    {
        FileInfo fi = new FileInfo(this.openFileDialog.FileName);

        return fi.Length;
    }

    /// <summary>
    /// Closing flushes any text the StreamWriter still buffers.
    /// </summary>
    public void DestroyWriter()
    {
        this.writer.Close();
    }

    public void DestroyReader()
    {
        this.reader.Close();
    }


    /// <summary>
    /// Reads tokens from an in-memory string with a cursor. The end is reached past the last
    /// character; empty text gives fileLength 0 and an end state from the start.
    /// </summary>
    public class NORRIDEX_FileBufferReader 
    {
        const int MAX_LOOP_LIMIT = 20000;
        string bufferText;
        int currentReadIndex;
        /// <summary>
        /// A single saved position. A second BackupCurrentReadIndex overwrites the first.
        /// </summary>
        int backupReadIndex;
        long fileLength;

        public NORRIDEX_FileBufferReader(string text)
        {
            this.bufferText = text;
            this.currentReadIndex = 0;
            this.backupReadIndex  = 0;
            // A null text throws here when Length is read.
            this.fileLength = text.Length;
        }

        private string GetCurrentReadCharacterString()
        {
            return this.GetCurrentReadCharacter().ToString();
        }

        /// <summary>
        /// Returns '\0' at or past the end instead of throwing.
        /// </summary>
        private char GetCurrentReadCharacter()
        {
            if (ConfirmEndOfBuffer() == false)
                return this.bufferText[this.currentReadIndex];

            return '\0';
        }


        /// <summary>
        /// Advances first, then returns the character at the new position. Without moving, it peeks
        /// at the next character. At the end the cursor is parked past the last index and '\0' is
        /// returned.
        /// </summary>
        public char Read(bool bDontMoveReadIndex = false)
        {
            // This local shadows the backupReadIndex field and only serves to undo the move when
            // peeking.
            int backupReadIndex = this.currentReadIndex;
            this.currentReadIndex++;

            if (ConfirmEndOfBuffer())
            {
                // Parks the cursor at the length. For text "abc" with the cursor at 2, the cursor
                // goes to 3 and '\0' is returned.
                this.currentReadIndex = (int)this.fileLength;
                return '\0';
            }

            char currentReadChar = this.GetCurrentReadCharacter();
            if (bDontMoveReadIndex == true)
                this.currentReadIndex = backupReadIndex;

            return currentReadChar;
        }

        /// <summary>
        /// Takes characters from the cursor up to '\n', which is consumed and dropped. Characters
        /// that NORRIDEX_GTL.ConfirmEscapeSequence accepts are left out. At the end of the buffer
        /// it returns what was gathered, or "" if nothing was.
        /// </summary>
        public string ReadLine()
        {
            string str = "";

            while (true)
            {
                if (this.ConfirmEndOfBuffer())
                    break;

                char readCharacter = this.GetCurrentReadCharacter();
                // Read's return value is ignored. It is used only to move past the character
                // already taken.
                this.Read();

                if (readCharacter == '\n')
                    break;

                if (NORRIDEX_GTL.ConfirmEscapeSequence(readCharacter.ToString()))
                    continue;

                str += readCharacter.ToString();
            }

            return str;
        }

        /// <summary>
        /// Unlike the stream-based ReadString, the character that ends a word is not consumed. A
        /// separator or bracket stays at the cursor, so the next call skips the separator or
        /// returns the bracket.
        /// </summary>
        public string ReadString()
        {
            string str = "";
            bool bReadFinish = false;

            while (true)
            {
                if (this.ConfirmEndOfBuffer()) break;

                string checkChar = this.GetCurrentReadCharacterString();
                char checkCharacter = this.GetCurrentReadCharacter();

                if (NORRIDEX_GTL.ConfirmEscapeSequence(checkChar))
                {
                    if (bReadFinish == true)
                        break;

                    this.Read();
                    continue;
                }

                // Char.IsSeparator covers Unicode space separators, not tab or newline. Together
                // with the comma, these are skipped before a word and end it after.
                if (Char.IsSeparator(checkCharacter) || checkCharacter == ',')
                {
                    if (bReadFinish == true)
                        break;

                    this.Read();

                    continue;
                }

                if (NORRIDEX_GTL.ConfirmBrackets(checkChar) && bReadFinish == false)
                {
                    str += checkChar;
                    this.Read();
                    break;
                }

                if (bReadFinish == true)
                {
                    if ((checkCharacter == '\n') || NORRIDEX_GTL.ConfirmBrackets(checkChar))
                    {
                        break;
                    }
                }

                str += checkChar;
                bReadFinish = true;

                this.Read();
            }

            return str;
        }

        /// <summary>
        /// 어떠한 문자 전까지 읽음
        /// </summary>
        /// <param name="readByString">짜를 문자</param>
        /// <returns>읽혀진 문자열</returns>
        public string ReadStringBy(string readByString)
        {
            string str = "";

            while (true)
            {
                if (ConfirmEndOfBuffer())
                    break;

                string checkString = this.GetCurrentReadCharacterString();
                
                if (NORRIDEX_GTL.ConfirmSameString(checkString, readByString))
                    break;

                str += checkString;

                this.Read();
            }

            return str;
        }

        /// <summary>
        /// 숫자 문자열 형식만 읽음
        /// </summary>
        /// <returns>문자열에서 정수형 숫자</returns>
        public int ReadInteger()
        {
            // The next ReadString token is parsed by NORRIDEX_GTL.ConvertString2Integer.
            return NORRIDEX_GTL.ConvertString2Integer(this.ReadString());
        }

        /// <summary>
        /// 숫자 문자열 형식만 읽음
        /// </summary>
        /// <returns>문자열에서 Float형 숫자</returns>
        public float ReadFloat()
        {
            return NORRIDEX_GTL.ConvertString2Float(this.ReadString());
        }

        /// <summary>
        /// 찾을 문자열이 있는지 체크함
        /// </summary>
        /// <param name="searchStringArray">찾을 문자열</param>
        /// <returns>성공하면 true 그외 false</returns>
        public bool ReadSearchString(string[] searchStringArray, bool bReadSkipEndLine = false)
        {
            do
            {
                // prevIndex is the cursor before this character, and nextIndex the cursor one step
                // after it.
                int prevIndex = this.GetCurrentReadIndex();

                string readCharacterString = this.GetCurrentReadCharacterString();
                char readCharacter = this.GetCurrentReadCharacter();
                this.Read();

                int nextIndex = this.GetCurrentReadIndex();

                for (int i = 0; i < searchStringArray.Length; i++)
                {
                    string searchString = searchStringArray[i];

                    bool bCompareCompleted = false;
                    if (searchString.IndexOf(readCharacterString) == 0)
                    {
                        bCompareCompleted = true;

                        int searchLength = searchString.Length - 1;
                        string compareString = readCharacterString;

                        for (int c = 0; c < searchLength; c++)
                        {
                            // Past the end, '\0' is appended and Read keeps the cursor parked, so
                            // a candidate that runs off the buffer cannot match.
                            compareString += this.GetCurrentReadCharacter().ToString();
                            this.Read();
                        }

                        if (NORRIDEX_GTL.ConfirmSameString(compareString, searchString))
                        {
                            // When the character after the match is an end of line by
                            // NORRIDEX_GTL.ConfirmEndOfLine, the rest of that line is consumed as
                            // well.
                            if (bReadSkipEndLine)
                            {
                                if (NORRIDEX_GTL.ConfirmEndOfLine(this.GetCurrentReadCharacterString()))
                                    this.ReadLine();
                            }

                            return true;
                        }
                    }

                    if (bCompareCompleted)
                    {
                        this.SetCurrentReadIndex(prevIndex);
                        bCompareCompleted = false;
                    }
                }

                // Undoes any reading done by candidate comparisons, so the scan moves exactly one
                // character per pass.
                this.SetCurrentReadIndex(nextIndex);

            } while (ConfirmEndOfBuffer() == false);

            return false;
        }

        public bool ReadSearchString(string searchString,bool bReadSkipEndLine = false)
        {
            return this.ReadSearchString(new string[] { searchString },bReadSkipEndLine);
        }

        /// <summary>
        /// 중괄호 면 계속 읽기
        /// </summary>
        /// <returns></returns>
        public bool ReadNextBrackets()
        {
            // Uses the candidates in NORRIDEX_GTL.TEMPLATE_BRACKETS and stops just past the first
            // one found.
            return this.ReadSearchString(NORRIDEX_GTL.TEMPLATE_BRACKETS);
        }

        public int GetCurrentReadIndex()
        {
            return this.currentReadIndex;
        }

        /// <summary>
        /// No range check is made. Any index at or past the length reads as the end of the buffer.
        /// </summary>
        public void SetCurrentReadIndex(int seekIndex)
        {
            this.currentReadIndex = seekIndex;
        }

        public void ResetCurrentReadIndex()
        {
            this.SetCurrentReadIndex(0);
        }

        public void BackupCurrentReadIndex()
        {
            this.backupReadIndex = this.GetCurrentReadIndex();
        }

        public void RestoreCurrentReadIndex()
        {
            this.SetCurrentReadIndex(this.backupReadIndex);
        }

        public bool ConfirmEndOfBuffer()
        {
            // The end is reached past the last character, where Read parks.
            if (this.currentReadIndex >= this.fileLength)
                return true;
            return false;
        }
    }

    public class NORRIDEX_FileDataWriter : CommonFileOperationInterface
    {
        public enum enWRITETYPE
        { 
            NORMAL = 0,
            OVERRIDE,
        }

        private FileStream fileStream;
        private enWRITETYPE writeType;

        /// <summary>
        /// NORMAL truncates or creates the file. OVERRIDE keeps existing bytes and writes from
        /// offset 0, so writing 4 bytes into a 10-byte file replaces the first 4 and the length
        /// stays 10.
        /// </summary>
        public NORRIDEX_FileDataWriter(string fileName,enWRITETYPE type = enWRITETYPE.NORMAL)
        {
            switch (type)
            {
                case enWRITETYPE.NORMAL:
                    this.fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                    break;

                case enWRITETYPE.OVERRIDE:
                    this.fileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write);
                    break;
            }

            this.writeType = type;
        }

        public void WriteData(byte[] rawData)
        {
            // Writes at the stream's current position, after anything written before.
            this.fileStream.Write(rawData, 0, rawData.Length);
        }

        public void Destroyer()
        {
            // Closing flushes buffered bytes to the file.
            this.fileStream.Close();
        }
    }

    public class NORRIDEX_FileDataReader : NORRIDEX_Class.ByteReader
    {
        byte[] data;

        public NORRIDEX_FileDataReader(string fileName)
        {
            // When the file is not found, the constructor returns early and data stays null.
            if (NORRIDEX_GTL.ConfirmFile(fileName) == false)
                return;

            this.stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);

            data = ReadAllData();
        }

        /// <summary>
        /// Collects bytes from position up to and including the first one equal to byReadByte, then
        /// moves position past it. For { 0x41, 0x42, 0x00 } with terminator 0, all three bytes come
        /// back and position rises by 3. If the terminator never appears, null is returned and
        /// position does not move.
        /// </summary>
        private byte[] ReadFromCurrentPositionBy(byte byReadByte, bool bReverse)
        {
            int index = this.position;
            List<byte> bufferList = new List<byte>();

            while (true)
            {
                if (index >= data.Length)
                    return null;

                byte readData = data[index];

                if (readData == byReadByte)
                {
                    bufferList.Add(readData);
                    ++index;
                    break;
                }

                bufferList.Add(readData);

                ++index;
            }

            this.position = index;
            if (bReverse)
                bufferList.Reverse();
            return bufferList.ToArray();
        }

        private byte[] ReadFromCurrentPosition(int length, bool bReverse)
        {
            int firstByteIndex = this.position;
            // The index of the last byte is passed. With position 4 and length 2, bytes 4 and 5
            // are cut and position becomes 6.
            int secondByteIndex = firstByteIndex + (length - 1);

            byte[] bufferBytes = NORRIDEX_GTL.CutBytes(data, firstByteIndex, secondByteIndex);
            if (bReverse)
                Array.Reverse(bufferBytes);

            this.position += length;

            return bufferBytes;
        }

        public void ResetCurrentPosition()
        {
            this.position = 0;
        }

        public byte[] ReadAllData()
        {
            byte[] rawData = new byte[stream.Length];
            this.Read(rawData);

            return rawData;
        }

        /// <summary>
        /// With bReverse the bytes read are reversed, as ByteReader.Read does.
        /// </summary>
        public byte[] ReadData(int length, bool bReverse = false)
        {
            return this.ReadFromCurrentPosition(length, bReverse);
        }

        public int ReadDataAsInteger(int length, bool bReverse = false)
        {
            // bReverse flips the bytes before they reach the converter, which lets a caller swap
            // the byte order of a field.
            return NORRIDEX_GTL.ConvertByteArray2Integer(this.ReadFromCurrentPosition(length, bReverse));
        }

        public string ReadDataAsString(byte byReadBit, bool bReverse = false)
        {
            return NORRIDEX_GTL.ConvertByteArray2String(this.ReadFromCurrentPositionBy(byReadBit, bReverse));
        }

        public string ReadDataAsString(int length, bool bReverse = false)
        {
            return NORRIDEX_GTL.ConvertByteArray2String(this.ReadFromCurrentPosition(length, bReverse));
        }

        public long ReadDataAsLongInteger(int length, bool bReverse = false)
        {
            return NORRIDEX_GTL.ConvertByteArray2Long(this.ReadFromCurrentPosition(length, bReverse));
        }

        public uint ReadDataAsUnsignedInteger(int length, bool bReverse = false)
        {
            return NORRIDEX_GTL.ConvertByteArray2UnsignedInteger(this.ReadFromCurrentPosition(length, bReverse));
        }

        /// <summary>
        /// Hides the base Destroyer and forwards to it.
        /// </summary>
        public new void Destroyer()
        {
            base.Destroyer();
        }
    }

    public interface CommonFileOperationInterface
    {
        void Destroyer();
    }

    /// <summary>
    /// Returns null when the file is not found. Otherwise the array is sized from Length and filled
    /// chunk by chunk; a 12000-byte file is read as 5000, 5000 and 2000 bytes, and the next zero
    /// count ends the loop.
    /// </summary>
    static public byte[] ReadData(string fileName)
    {
        if (NORRIDEX_GTL.ConfirmFile(fileName) == false)
            return null;

        FileStream fStream = null;
        byte[] rawData = null;

        using (fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
        {
            rawData = new byte[fStream.Length];

            long readPosition = 0;

            byte[] readInfoBuffer = new byte[NORRIDEX_File.MAXREADBUFFER];
            while (true)
            {
                int readDataLength = fStream.Read(readInfoBuffer, 0, readInfoBuffer.Length);
                if (readDataLength == 0)
                    break;

                Array.Copy(readInfoBuffer, 0, rawData, readPosition, readDataLength);
                // The offset advances by the real count, because a Read may return fewer bytes
                // than asked for.
                readPosition += readDataLength;
            }

            fStream.Close();
        }

        return rawData;
    }

    /// <summary>
    /// Gives the same bytes as ReadData through File.ReadAllBytes.
    /// </summary>
    static public byte[] ReadDataEasy(string fileName)
    {
        if (NORRIDEX_GTL.ConfirmFile(fileName) == false)
            return null;

        return System.IO.File.ReadAllBytes(fileName);
    }

    /// <summary>
    /// Copies from the source stream's current position to its end, in 1024-byte chunks, into a
    /// created or truncated file. The source stream is not disposed here.
    /// </summary>
    static public void WriteData(System.IO.Stream rawData, string savePath)
    {
        using (FileStream file =
            new FileStream(savePath, FileMode.Create, FileAccess.Write))
        {
            byte[] bytes = new byte[1024];
            int length;

            while ((length = rawData.Read(bytes, 0, bytes.Length)) > 0)
            {
                file.Write(bytes, 0, length);
            }
        }
    }

    static public void WriteDataEasy(byte[] rawData, string fileName)
    {
        // Creates or overwrites fileName.
        System.IO.File.WriteAllBytes(fileName, rawData);
    }

    /*
        문자열 자료 분석 함수
     */
    static public string ConvertString(byte[] rawData)
    {
        // Encoding.GetEncoding throws if the Shift_JIS code page is not available on the platform.
        string str = Encoding.GetEncoding("Shift_JIS").GetString(rawData);

        NORRIDEX_GTL.DeleteAllString(ref str, "\0");

        return str;
    }

    static public Int32 ConvertInteger(byte[] rawData)
    {
        // Exactly 2 bytes are read as a sign-extended Int16, so { 0xFF, 0xFF } gives -1. Any other
        // length goes through the 4-byte path.
        if (rawData.Length == 2)
            return ConvertInteger2Byte(rawData);

        return ConvertInteger4Byte(rawData);
    }

    static public Int32 ConvertInteger2Byte(byte[] rawData)
    {
        try
        {
            // BitConverter uses the machine's byte order. An array shorter than 2 bytes, or a null
            // one, throws inside the try and gives 0.
            return System.BitConverter.ToInt16(rawData, 0);
        }
        catch (System.Exception)
        {
            return 0;
        }
    }

    static public Int32 ConvertInteger4Byte(byte[] rawData)
    {
        try
        {
            // Reads only the first four bytes. A 3-byte array throws and gives 0.
            return System.BitConverter.ToInt32(rawData, 0);
        }
        catch (System.Exception)
        {
            return 0;
        }
    }

    static public long ConvertLong(byte[] rawData)
    {
        try
        {
            // Needs at least eight bytes. Anything shorter gives 0.
            return System.BitConverter.ToInt64(rawData, 0);
        }
        catch (System.Exception)
        {
            return 0;
        }
    }
}
