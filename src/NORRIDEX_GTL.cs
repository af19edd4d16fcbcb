using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// 
/// どのクラスからも使う静的な関数群です。
/// 確認、変換、ファイル、フォーム、時刻、描画
/// 
/// </summary>
public class NORRIDEX_GTL
{
	#region TEMPLATE
	/// <summary>
	/// 括弧の文字　新しい配列を毎回返す
	/// </summary>
	public static string[] TEMPLATE_BRACKETS
	{
		get { return new string[] { "{", "}", "[", "]" }; }
	}

	/// <summary>
	/// FTPのLIST表記の月名　インデックス+1が月
	/// </summary>
	public static string[] TEMPLATE_FTP_STRING_MONTH
	{
		get { return new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" }; }
	}

	/// <summary>
	/// 曜日　DayOfWeekの順
	/// </summary>
	private const string STRING_WEEKDAY = "日月火水木金土";
	#endregion // TEMPLATE

	#region Confirm
	public static bool ConfirmEmptyString( string text )
	{
		return string.IsNullOrEmpty( text );
	}	// end of ConfirmEmptyString()

	public static bool ConfirmNull( object target )
	{
		return target == null;
	}	// end of ConfirmNull()

	public static bool ConfirmSameString( string a, string b )
	{
		return string.Equals( a, b );
	}	// end of ConfirmSameString()

	public static bool ConfirmSearchString( string text, string searchString )
	{
		return ( text != null ) && ( text.IndexOf( searchString, StringComparison.Ordinal ) >= 0 );
	}	// end of ConfirmSearchString()

	public static bool ConfirmFile( string fileName )
	{
		return File.Exists( fileName );
	}	// end of ConfirmFile()

	public static bool ConfirmOutOfRangeArray<T>( T[] array, int index )
	{
		return ( array == null ) || ( index < 0 ) || ( index >= array.Length );
	}	// end of ConfirmOutOfRangeArray()

	public static bool ConfirmOutOfRangeList<T>( List<T> list, int index )
	{
		return ( list == null ) || ( index < 0 ) || ( index >= list.Count );
	}	// end of ConfirmOutOfRangeList()

	public static bool ConfirmBrackets( string text )
	{
		return Array.IndexOf( TEMPLATE_BRACKETS, text ) >= 0;
	}	// end of ConfirmBrackets()

	/// <summary>
	/// 制御文字一文字（\n \r \t \0 など）ならtrue
	/// </summary>
	public static bool ConfirmEscapeSequence( string text )
	{
		return ( text.Length == 1 ) && char.IsControl( text[0] );
	}	// end of ConfirmEscapeSequence()

	public static bool ConfirmEndOfLine( string text )
	{
		return ( text == "\r" ) || ( text == "\n" ) || ( text == "\r\n" );
	}	// end of ConfirmEndOfLine()
	#endregion // Confirm

	#region Convert
	public static void ClampMinimum<T>( ref T value, T minimum ) where T : IComparable<T>
	{
		if ( value.CompareTo( minimum ) < 0 )
		{
			value = minimum;
		}
	}	// end of ClampMinimum()

	public static void ClampMaximum<T>( ref T value, T maximum ) where T : IComparable<T>
	{
		if ( value.CompareTo( maximum ) > 0 )
		{
			value = maximum;
		}
	}	// end of ClampMaximum()

	public static float Lerp( float start, float end, float rate )
	{
		return start + ( end - start ) * rate;
	}	// end of Lerp()

	public static float ConvertDegree2Radian( float degree )
	{
		return degree * ( float )Math.PI / 180.0f;
	}	// end of ConvertDegree2Radian()

	public static int ConvertEnumeration2Integer( Enum enumeration )
	{
		return Convert.ToInt32( enumeration );
	}	// end of ConvertEnumeration2Integer()

	/// <summary>
	/// 数字でない文字列は0
	/// </summary>
	public static int ConvertString2Integer( string text )
	{
		int result;
		int.TryParse( text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result );
		return result;
	}	// end of ConvertString2Integer()

	public static long ConvertString2Long( string text )
	{
		long result;
		long.TryParse( text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result );
		return result;
	}	// end of ConvertString2Long()

	public static float ConvertString2Float( string text )
	{
		float result;
		float.TryParse( text, NumberStyles.Float, CultureInfo.InvariantCulture, out result );
		return result;
	}	// end of ConvertString2Float()

	/// <summary>
	/// リトルエンディアン　足りないバイトは0、余ったバイトは読まない
	/// </summary>
	public static int ConvertByteArray2Integer( byte[] rawData )
	{
		return BitConverter.ToInt32( FitBytes( rawData, sizeof( int ) ), 0 );
	}	// end of ConvertByteArray2Integer()

	public static long ConvertByteArray2Long( byte[] rawData )
	{
		return BitConverter.ToInt64( FitBytes( rawData, sizeof( long ) ), 0 );
	}	// end of ConvertByteArray2Long()

	public static uint ConvertByteArray2UnsignedInteger( byte[] rawData )
	{
		return BitConverter.ToUInt32( FitBytes( rawData, sizeof( uint ) ), 0 );
	}	// end of ConvertByteArray2UnsignedInteger()

	/// <summary>
	/// Shift_JISで読む（NORRIDEX_File.ConvertStringと同じ）　nullはnull
	/// </summary>
	public static string ConvertByteArray2String( byte[] rawData )
	{
		return ( rawData == null ) ? null : NORRIDEX_File.ConvertString( rawData );
	}	// end of ConvertByteArray2String()

	private static byte[] FitBytes( byte[] rawData, int size )
	{
		byte[] result = new byte[size];
		Array.Copy( rawData, result, Math.Min( rawData.Length, size ) );
		return result;
	}	// end of FitBytes()

	/// <summary>
	/// firstIndexからlastIndexまで（両端を含む）を切り出す
	/// </summary>
	public static byte[] CutBytes( byte[] rawData, int firstIndex, int lastIndex )
	{
		byte[] result = new byte[lastIndex - firstIndex + 1];
		Array.Copy( rawData, firstIndex, result, 0, result.Length );
		return result;
	}	// end of CutBytes()

	/// <summary>
	/// 区切りで分ける。空の要素は残さず、各要素の前後の空白（CR LFのCRなど）は落とす
	/// </summary>
	public static string[] DivideString( string text, string separator )
	{
		List<string> resultList = new List<string>();
		foreach ( string part in text.Split( new string[] { separator }, StringSplitOptions.None ) )
		{
			string trimmedPart = part.Trim();
			if ( trimmedPart.Length > 0 )
			{
				resultList.Add( trimmedPart );
			}
		}
		return resultList.ToArray();
	}	// end of DivideString()

	public static void DeleteAllString( ref string text, string deleteString )
	{
		text = text.Replace( deleteString, string.Empty );
	}	// end of DeleteAllString()

	/// <summary>
	/// 配列をつなげる　nullの配列は飛ばす
	/// </summary>
	public static T[] ConnectArray<T>( T[][] arrays )
	{
		List<T> resultList = new List<T>();
		foreach ( T[] array in arrays )
		{
			if ( array != null )
			{
				resultList.AddRange( array );
			}
		}
		return resultList.ToArray();
	}	// end of ConnectArray()

	/// <summary>
	/// 無いキーは既定値（null）
	/// </summary>
	public static TValue GetSafeDictionary<TKey, TValue>( Dictionary<TKey, TValue> dictionary, TKey key )
	{
		TValue value;
		dictionary.TryGetValue( key, out value );
		return value;
	}	// end of GetSafeDictionary()
	#endregion // Convert

	#region File
	public static void GenerateDirectory( string directoryPath )
	{
		Directory.CreateDirectory( directoryPath );
	}	// end of GenerateDirectory()

	public static string GetApplicationDirectoryPath()
	{
		return AppDomain.CurrentDomain.BaseDirectory;
	}	// end of GetApplicationDirectoryPath()

	public static string GetApplicationName( Form own )
	{
		return own.GetType().Assembly.GetName().Name;
	}	// end of GetApplicationName()

	/// <summary>
	/// "Alert/Bell/ring.wav" -> "ring.wav"
	/// </summary>
	public static string GetFileNameFromFilePath( string filePath )
	{
		return filePath.Substring( filePath.LastIndexOfAny( new char[] { '/', '\\' } ) + 1 );
	}	// end of GetFileNameFromFilePath()

	/// <summary>
	/// "Alert/Bell/ring.wav" -> "ring"
	/// </summary>
	public static string GetDataNameFromFileName( string fileName )
	{
		string name = GetFileNameFromFilePath( fileName );
		return name.Substring( 0, name.Length - GetFormatFromFileName( name ).Length );
	}	// end of GetDataNameFromFileName()

	/// <summary>
	/// "Alert/Bell/ring.wav" -> ".wav"　拡張子が無ければ ""（フォルダーのURLなど）
	/// </summary>
	public static string GetFormatFromFileName( string fileName )
	{
		string name = GetFileNameFromFilePath( fileName );
		int dotIndex = name.LastIndexOf( '.' );
		return ( dotIndex < 0 ) ? string.Empty : name.Substring( dotIndex );
	}	// end of GetFormatFromFileName()

	/// <summary>
	/// 拡張子を小文字で "RING.WAV" -> ".wav"
	/// </summary>
	public static string GetFormatFromFileNameGT( string fileName )
	{
		return GetFormatFromFileName( fileName ).ToLowerInvariant();
	}	// end of GetFormatFromFileNameGT()

	/// <summary>
	/// パスのindex番目の名前 ("Alert/Bell/ring.wav", 1) -> "Bell"
	/// </summary>
	public static string GetPath( string filePath, int index )
	{
		return DividePath( filePath )[index];
	}	// end of GetPath()

	/// <summary>
	/// 各パスの最初の名前を落とす "Alert/Bell" -> "Bell"
	/// </summary>
	public static void DeleteFirstPath( ref string[] pathArray )
	{
		if ( pathArray == null )
		{
			return;
		}
		for ( int i = 0; i < pathArray.Length; i++ )
		{
			string[] names = DividePath( pathArray[i] );
			pathArray[i] = string.Join( "/", names, 1, names.Length - 1 );
		}
	}	// end of DeleteFirstPath()

	private static string[] DividePath( string path )
	{
		return path.Split( new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries );
	}	// end of DividePath()

	/// <summary>
	/// フォルダー直下のファイル　フォルダーが無ければnull
	/// </summary>
	public static string[] GetAllFileNameFromOnlyDirectoryPath( string directoryPath )
	{
		return Directory.Exists( directoryPath ) ? SortPath( Directory.GetFiles( directoryPath ) ) : null;
	}	// end of GetAllFileNameFromOnlyDirectoryPath()

	/// <summary>
	/// サブフォルダーも含めて拡張子formatのファイル　フォルダーが無ければnull
	/// </summary>
	public static string[] GetAllFileNameFromDirectoryPath( string directoryPath, string format )
	{
		return Directory.Exists( directoryPath ) ? SortPath( Directory.GetFiles( directoryPath, "*" + format, SearchOption.AllDirectories ) ) : null;
	}	// end of GetAllFileNameFromDirectoryPath()

	/// <summary>
	/// フォルダー直下のフォルダー　フォルダーが無ければnull
	/// </summary>
	public static string[] GetAllFolderNameFromOnlyDirectoryPath( string directoryPath )
	{
		return Directory.Exists( directoryPath ) ? SortPath( Directory.GetDirectories( directoryPath ) ) : null;
	}	// end of GetAllFolderNameFromOnlyDirectoryPath()

	private static string[] SortPath( string[] pathArray )
	{
		Array.Sort( pathArray, StringComparer.Ordinal );
		return pathArray;
	}	// end of SortPath()

	/// <summary>
	/// 埋め込みリソース　own名前空間.フォルダー.ファイル名　無ければnull
	/// </summary>
	public static Stream GetResourceStream( Form own, string folderName, string fileName )
	{
		Type ownType = own.GetType();
		string resourceName = ownType.Namespace + "." + folderName.Trim( '/' ).Replace( '/', '.' ) + "." + fileName;
		return ownType.Assembly.GetManifestResourceStream( resourceName );
	}	// end of GetResourceStream()

	/// <summary>
	/// 読めない画像はnull
	/// </summary>
	public static Bitmap LoadImage( string fileName )
	{
		try
		{
			using ( Image image = Image.FromFile( fileName ) )
			{
				return new Bitmap( image );
			}
		}
		catch ( Exception )
		{
			return null;
		}
	}	// end of LoadImage()

	public static Bitmap LoadImageFromResource( Form own, string folderName, string fileName )
	{
		using ( Stream stream = GetResourceStream( own, folderName, fileName ) )
		{
			if ( stream == null )
			{
				return null;
			}
			using ( Image image = Image.FromStream( stream ) )
			{
				return new Bitmap( image );
			}
		}
	}	// end of LoadImageFromResource()
	#endregion // File

	#region Form
	public static void Caution( string text, string title )
	{
		MessageBox.Show( text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning );
	}	// end of Caution()

	public static void CommonSettingControlText( Control control, string text )
	{
		control.Text = text;
	}	// end of CommonSettingControlText()

	public static void CommonDisposeObject( IDisposable disposeObject )
	{
		if ( disposeObject != null )
		{
			disposeObject.Dispose();
		}
	}	// end of CommonDisposeObject()

	public static void InitializeListBox( ListBox listBox, string[] items )
	{
		listBox.Items.Clear();
		AddItemListBox( listBox, items );
	}	// end of InitializeListBox()

	public static void AddItemListBox( ListBox listBox, string item )
	{
		listBox.Items.Add( item );
	}	// end of AddItemListBox()

	public static void AddItemListBox( ListBox listBox, string[] items )
	{
		listBox.Items.AddRange( items );
	}	// end of AddItemListBox()

	/// <summary>
	/// selectNumber番目（1から数える）を選んでおく　範囲外なら選ばない
	/// </summary>
	public static void InitializeComboBox( ComboBox comboBox, string[] items, int selectNumber )
	{
		comboBox.Items.Clear();
		if ( items == null )
		{
			return;
		}
		comboBox.Items.AddRange( items );
		if ( ConfirmOutOfRangeArray( items, selectNumber - 1 ) == false )
		{
			comboBox.SelectedIndex = selectNumber - 1;
		}
	}	// end of InitializeComboBox()

	public static void ShutDown()
	{
		Application.Exit();
	}	// end of ShutDown()
	#endregion // Form

	#region Time
	/// <summary>
	/// "2026/12/13(日)"
	/// </summary>
	public static string GetYearDayWeekString( DateTime dateTime )
	{
		return dateTime.ToString( "yyyy/MM/dd", CultureInfo.InvariantCulture ) + "(" + STRING_WEEKDAY[( int )dateTime.DayOfWeek] + ")";
	}	// end of GetYearDayWeekString()

	/// <summary>
	/// "09:05:07"
	/// </summary>
	public static string GetTimeBySecondsString( DateTime dateTime )
	{
		return dateTime.ToString( "HH:mm:ss", CultureInfo.InvariantCulture );
	}	// end of GetTimeBySecondsString()
	#endregion // Time

	#region Render
	public static void InitializeRender( ref Bitmap canvas, ref Graphics graphics, int width, int height )
	{
		canvas = new Bitmap( width, height );
		graphics = Graphics.FromImage( canvas );
	}	// end of InitializeRender()

	public static void ClearRender( Graphics graphics, Color color )
	{
		graphics.Clear( color );
	}	// end of ClearRender()

	/// <summary>
	/// ピクチャーボックスはキャンバスそのものを表示する　2回目からは再描画だけ
	/// </summary>
	public static void ReflectRender( Bitmap canvas, PictureBox pictureBox )
	{
		if ( pictureBox.Image != canvas )
		{
			pictureBox.Image = canvas;
			return;
		}
		pictureBox.Invalidate();
	}	// end of ReflectRender()

	/// <summary>
	/// キャンバスの写しに差し替える　前の画像は破棄
	/// </summary>
	public static void ReflectRender( Bitmap canvas, ref Image targetImage )
	{
		Image pastImage = targetImage;
		targetImage = ( Image )canvas.Clone();
		CommonDisposeObject( pastImage );
	}	// end of ReflectRender()

	public static void RenderString( Graphics graphics, Font font, Brush brush, string text, float x, float y )
	{
		RenderString( graphics, font, brush, text, x, y, StringAlignment.Near );
	}	// end of RenderString()

	public static void RenderStringRight( Graphics graphics, Font font, Brush brush, string text, float x, float y )
	{
		RenderString( graphics, font, brush, text, x, y, StringAlignment.Far );
	}	// end of RenderStringRight()

	public static void RenderStringCenter( Graphics graphics, Font font, Brush brush, string text, float x, float y )
	{
		RenderString( graphics, font, brush, text, x, y, StringAlignment.Center );
	}	// end of RenderStringCenter()

	/// <summary>
	/// xが左端、右端、中央のどれになるかをalignmentで決める　フォントが無ければ既定のフォント
	/// </summary>
	private static void RenderString( Graphics graphics, Font font, Brush brush, string text, float x, float y, StringAlignment alignment )
	{
		using ( StringFormat format = new StringFormat() )
		{
			format.Alignment = alignment;
			graphics.DrawString( text, font ?? SystemFonts.DefaultFont, brush, x, y, format );
		}
	}	// end of RenderString()

	// 画像の描画　bitmapがnullなら何も描かない
	// 座標(x, y)には画像（切り抜き）の中心が来る。拡縮と回転（度、時計回り）はその点を中心に行う

	public static void RenderImage( Graphics graphics, Bitmap bitmap, float x, float y )
	{
		RenderImage( graphics, bitmap, x, y, 1.0f, 0.0f );
	}	// end of RenderImage()

	public static void RenderImage( Graphics graphics, Bitmap bitmap, Rectangle rect )
	{
		if ( bitmap != null )
		{
			graphics.DrawImage( bitmap, rect );
		}
	}	// end of RenderImage()

	public static void RenderImage( Graphics graphics, Bitmap bitmap, Rectangle rect, int cutImageID, int cutPixelSize )
	{
		if ( bitmap != null )
		{
			graphics.DrawImage( bitmap, rect, GetCutRectangle( bitmap, cutImageID, cutPixelSize ), GraphicsUnit.Pixel );
		}
	}	// end of RenderImage()

	public static void RenderImage( Graphics graphics, Bitmap bitmap, float x, float y, float scale, float angle )
	{
		if ( bitmap != null )
		{
			RenderCutImage( graphics, bitmap, x, y, 0, 0, new Rectangle( 0, 0, bitmap.Width, bitmap.Height ), scale, angle, null );
		}
	}	// end of RenderImage()

	public static void RenderImage( Graphics graphics, Bitmap bitmap, float x, float y, float scale, float angle, int cutImageID, int cutPixelSize )
	{
		if ( bitmap != null )
		{
			RenderCutImage( graphics, bitmap, x, y, 0, 0, GetCutRectangle( bitmap, cutImageID, cutPixelSize ), scale, angle, null );
		}
	}	// end of RenderImage()

	/// <summary>
	/// 各チャンネルにa, r, g, bを掛けて描く
	/// </summary>
	public static void RenderImage( Graphics graphics, Bitmap bitmap, float x, float y, float scale, float angle, float a, float r, float g, float b )
	{
		if ( bitmap == null )
		{
			return;
		}
		using ( ImageAttributes attributes = new ImageAttributes() )
		{
			ColorMatrix colorMatrix = new ColorMatrix();
			colorMatrix.Matrix00 = r;
			colorMatrix.Matrix11 = g;
			colorMatrix.Matrix22 = b;
			colorMatrix.Matrix33 = a;
			attributes.SetColorMatrix( colorMatrix );
			RenderCutImage( graphics, bitmap, x, y, 0, 0, new Rectangle( 0, 0, bitmap.Width, bitmap.Height ), scale, angle, attributes );
		}
	}	// end of RenderImage()

	public static void RenderImage( Graphics graphics, Bitmap bitmap, int x, int y, int cutX, int cutY, int cutWidth, int cutHeight, float scale, float angle )
	{
		RenderImage( graphics, bitmap, x, y, 0, 0, cutX, cutY, cutWidth, cutHeight, scale, angle );
	}	// end of RenderImage()

	/// <summary>
	/// 切り抜きの中心をoffsetPointだけずらした点が(x, y)に来て、その点を軸に回る
	/// </summary>
	public static void RenderImage( Graphics graphics, Bitmap bitmap, int x, int y, int offsetPointX, int offsetPointY, int cutX, int cutY, int cutWidth, int cutHeight, float scale, float angle )
	{
		if ( bitmap != null )
		{
			RenderCutImage( graphics, bitmap, x, y, offsetPointX, offsetPointY, new Rectangle( cutX, cutY, cutWidth, cutHeight ), scale, angle, null );
		}
	}	// end of RenderImage()

	private static void RenderCutImage( Graphics graphics, Bitmap bitmap, float x, float y, int offsetPointX, int offsetPointY, Rectangle cutRect, float scale, float angle, ImageAttributes attributes )
	{
		GraphicsState state = graphics.Save();
		graphics.TranslateTransform( x, y );
		graphics.RotateTransform( angle );
		graphics.ScaleTransform( scale, scale );

		Rectangle drawRect = new Rectangle( -cutRect.Width / 2 - offsetPointX, -cutRect.Height / 2 - offsetPointY, cutRect.Width, cutRect.Height );
		graphics.DrawImage( bitmap, drawRect, cutRect.X, cutRect.Y, cutRect.Width, cutRect.Height, GraphicsUnit.Pixel, attributes );
		graphics.Restore( state );
	}	// end of RenderCutImage()

	/// <summary>
	/// cutPixelSize四方のマスを左上から横に数えてcutImageID番目
	/// </summary>
	private static Rectangle GetCutRectangle( Bitmap bitmap, int cutImageID, int cutPixelSize )
	{
		int columns = Math.Max( 1, bitmap.Width / cutPixelSize );
		return new Rectangle( cutImageID % columns * cutPixelSize, cutImageID / columns * cutPixelSize, cutPixelSize, cutPixelSize );
	}	// end of GetCutRectangle()
	#endregion // Render
}   // end of NORRIDEX_GTL
