using System;
using System.Net;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

/// <summary>
/// 
/// クラス部分をかき集めた関数群です。
/// 基礎的に増設する　もしくは修正するかもしれない感じです
/// 
/// </summary>
public class NORRIDEX_Class
{
	#region 静的関係
	/// <summary>
	/// 配列でリリースオブジェクトをすべて解き放ちます。
	/// </summary>
	/// <param name="releaserArray"></param>
	public static void SafeRelinquish( GTCS_ReleaseInterface[] releaserArray )
	{
		for ( int i = 0; i < releaserArray.Length; i++ )
		{
			SafeRelinquish( ref releaserArray[i] );
			releaserArray[i] = null;
		}
		// This assigns only the local parameter. The caller's reference to the array is left as it
		// was.
		releaserArray = null;
	}	// end of SafeRelinquish()

	/// <summary>
	/// releasoerオブジェクトを放棄させておきます。
	/// </summary>
	/// <param name="releaser"></param>
	public static void SafeRelinquish( ref GTCS_ReleaseInterface releaser )
	{
		// A null releaser is a no-op. The ref lets callers pass an array slot directly, but this
		// overload never clears that slot; the array overload does it afterwards.
		if ( releaser != null )
		{
			releaser.Relinquish();
		}
	}	// end of SafeRelinquish()

	#endregion	// 静的関係

	#region AudioMasterClass
	/// <summary>
	/// 
	/// オーディオクラスの基本事項を定義づけるすべてのクラス
	/// 
	/// </summary>
	public class AudioMasterClass
	{
		/// <summary>
		/// ファイル名を設定する
		/// </summary>
		protected string fileName;
		/// <summary>
		/// 
		/// コンストラクタ
		/// 
		/// </summary>
		protected AudioMasterClass()
		{
			// Starts as an empty string rather than null, so GetFileName never returns null until
			// a subclass sets one.
			this.fileName = "";
		}
		/// <summary>
		/// 保存しているファイル名を取得する
		/// </summary>
		/// <returns>保存されているファイル名</returns>
		public string GetFileName()
		{
			return this.fileName;
		}
		/// <summary>
		/// ファイル名を設定する
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		protected void SetFileName( string fileName )
		{
			this.fileName = fileName;
		}
	} // end of AudioMasterClass
	#endregion // AudioMasterClass

	#region ByteReader
	/// <summary>
	/// 
	/// バイト情報を読み込む用のクラス
	/// 
	/// 
	/// </summary>
	public class ByteReader : NORRIDEX_File.CommonFileOperationInterface
	{
		/// <summary>
		/// 
		/// 
		/// 現在いる場所の情報　プロパティに入っています。
		/// </summary>
		protected int position;
		/// <summary>
		/// インターフェイス　ファイルストリーム
		/// </summary>
		protected System.IO.Stream stream;
		/// <summary>
		/// 
		/// バイトデータ読み込み処理
		/// 
		/// </summary>
		/// <param name="rawData">生の配列データ</param>
		public void Read( byte[] rawData )
		{
			// Stream.Read may return fewer bytes than requested, and the count is discarded. A
			// short read near the end of the stream leaves the tail of rawData holding whatever it
			// held before.
			this.stream.Read( rawData, 0, rawData.Length );

		}	// end of Read

		/// <summary>
		/// 
		/// バイトデータ読み込み処理　反転可能ver
		/// 
		/// </summary>
		/// <param name="rawData">生の配列データ</param>
		/// <param name="bReverse">反転させるか　リトルエンディアンは本来反転させるのでw</param>
		public void Read( byte[] rawData, bool bReverse )
		{
			// Reversal happens after the read, so the whole buffer is flipped, including any bytes
			// a short read left untouched.
			Read( rawData );

			if ( bReverse )
			{
				Array.Reverse( rawData );
			}

		}	// end of Read

		/// <summary>
		/// 
		/// バイトデータ読み込み処理　反転可能ver
		/// 
		/// </summary>
		/// <param name="rawData">生の配列データ</param>
		/// <param name="length">読み込み幅</param>
		/// <param name="bReverse">反転させるか　リトルエンディアンは本来反転させるのでw</param>
		public void ReadContinuity( byte[] rawData, int length,  bool bReverse )
		{
			// GetPosition is used as the offset into rawData, not as a position in the stream.
			// rawData must satisfy position + length <= rawData.Length, or Stream.Read throws.
			this.stream.Read( rawData, this.GetPosition(), length );


			if ( bReverse )
			{
				// The whole array is reversed, not just the length bytes just read. With a buffer
				// longer than length, the new bytes move to the end of the array.
				Array.Reverse( rawData );
			}

		}   // end of Read

		/// <summary>
		/// ストリームを取得する
		/// </summary>
		/// <returns>ストリーム</returns>
		public System.IO.Stream GetStream()
		{
			return stream;
		}	// end of GetStream()

		/// <summary>
		/// ポジションを取得する
		/// </summary>
		/// <returns>ポジション</returns>
		public int GetPosition()
		{
			return position;
		}	// end of GetPosition()


		/// <summary>
		/// 
		/// リードポジションを取得する
		/// 
		/// </summary>
		/// <returns></returns>
		public long GetReadPosition()
		{
			// Unlike GetPosition, this is the stream's own cursor, and it advances with every
			// Read.
			return stream.Position;
		}	// end of GetPosition


		/// <summary>
		/// 終了処理　ストリーム解放
		/// </summary>
		public void Destroyer()
		{
			// Throws NullReferenceException if no stream was ever assigned.
			this.stream.Close();
		}	// end of Destory

	}   // end of ByteReader


	/// <summary>
	/// 
	/// 
	/// Flac読み込む用のクラス
	/// 
	/// </summary>
	public class FlacReader : ByteReader
	{
		/// <summary>
		/// Reads the header fields in a fixed order, and each Read advances the stream. Reordering
		/// these blocks changes which bytes land in which buffer.
		/// </summary>
		public FlacReader( string fileName )
		{


			// The stream field is assigned and disposed by the using block together. After the
			// constructor returns, GetStream and GetReadPosition see a closed stream, and
			// Destroyer closes it a second time. FileMode.Open throws if the file does not exist.
			using ( System.IO.Stream fileStream = stream = new System.IO.FileStream( fileName, System.IO.FileMode.Open ) )
			{
				// マーカーの取得
				byte[] marker = new byte[32];
				// Each array size is the number of bytes taken from the stream. For example, the
				// 32-byte marker plus 16+16+24+24+20+3 bytes consume 135 bytes in total.
				Read( marker );

				
				byte[] maximumDataFrame = new byte[16];
				Read( maximumDataFrame );

				byte[] minimumDataFrame = new byte[16];
				Read( minimumDataFrame );

				
				byte[] maximumFrame = new byte[24];
				Read( maximumFrame );

				byte[] minimumFrame = new byte[24];
				Read( minimumFrame );

				byte[] sampling = new byte[20];
				Read( sampling );

				byte[] channel = new byte[3];
				Read( channel );
				

				// コンバートを区別->自動で分ける仕様にしています //

				// フラグ
				NORRIDEX_File.ConvertString( marker );

				// 残り
				NORRIDEX_File.ConvertInteger( channel );

			}	// end of using
		}	// end of FlacReader()




	}   // end of FlacReader




	#endregion // ByteReader

	#region M3UFiler
	/// <summary>
	/// 
	/// M3Uフォーマットファイル　再生リストファイルのファイル操作用クラス
	/// 
	/// </summary>
	public class M3UFiler
	{
		/// <summary>
		/// 情報を保持するためだけの構造体
		/// </summary>
		private struct stEXTINFO
		{
			/// <summary>
			/// プレイ時間
			/// </summary>
			public int extInfLength;
			/// <summary>
			/// 曲名
			/// </summary>
			public string extInfTitle;
			/// <summary>
			/// 読み込むファイル名
			/// </summary>
			public string extInfFileName;
		}	// end of stEXTINFO

		/// <summary>
		/// ファイラー
		/// </summary>
		NORRIDEX_File filer = null;
		/// <summary>
		/// 格納用リスト
		/// </summary>
		List<stEXTINFO> extInfoList = null;
		/// <summary>
		/// 正常に読み込めたかどうか
		/// </summary>
		bool bLoad = false;

		/// <summary>
		/// 
		/// M3Uフォーマットファイル読み込み、解析を行うコンストラクタ
		/// ビルダー的な
		/// 
		/// </summary>
		/// <param name="fileName">M3U再生リストファイルのファイルネーム</param>
		public M3UFiler( string fileName )
		{
			// The list is created before any parsing, so the Get*Array methods return empty arrays
			// rather than throwing when the header check fails.
			this.extInfoList = new List<stEXTINFO>();

			this.filer = new NORRIDEX_File();
			// The playlist text is read as Shift_JIS. Files in another encoding will have mangled
			// titles and paths.
			this.filer.Load( fileName, "Shift_JIS" );

			// ReadInfo runs only if "#EXTM3U" was found. Otherwise the object stays valid with
			// zero entries.
			this.ReadHeaderInfo();

			// 読み込みが正常に行われていない
			if ( this.bLoad == false )
			{
				return;
			}

			// 問題ない・情報を読み込む
			this.ReadInfo();
		}	// end of M3UFiler

		/// <summary>
		/// ヘッダー情報を読み込み判定、処理を行う
		/// </summary>
		private void ReadHeaderInfo()
		{
			// 先頭のマークタグか確認
			if ( this.filer.SearchReadString( "#EXTM3U" ) )
			{
				this.bLoad = true;
			}

			// 存在情報は　今は無視する

		}	// end of ReadHeaderInfo()

		/// <summary>
		/// ヘッダーに続く音楽再生情報読み込み用関数
		/// 規則的に記載されているであろう
		/// </summary>
		private void ReadInfo()
		{
			// Stops after six failed searches for "#EXTINF:", counting 0 through 5 inclusive.
			// Misses are cumulative, not consecutive, so a file with gaps between entries can end
			// early. Without the counter, the loop would never end once the markers ran out.
			int errorCount = 0;
			// 楽曲情報分を回す
			do
			{
				// 音楽再生情報マーカーが存在しているか
				if ( this.filer.SearchReadString( "#EXTINF:" ) )
				{
					// Each entry consumes the number after the marker, then the rest of that line
					// as the title, then the next line as the file name. The order matches the
					// layout "#EXTINF:len,title" followed by a path line.
					stEXTINFO buffer = new stEXTINFO();

					buffer.extInfLength = filer.ReadInteger();
					buffer.extInfTitle = filer.ReadLine();
					buffer.extInfFileName = filer.ReadLine();
					this.extInfoList.Add( buffer );
				}
				else
				{
					errorCount++;
				}

				// マーカーが見つからない・落ちると無限ループだ
			} while ( errorCount <= 5 );
		}	// end of ReadInfo()

		/// <summary>
		/// プレイ時間数値情報を得る
		/// </summary>
		/// <returns>プレイ時間数値</returns>
		public int[] GetExtNumberArray()
		{
			// All three getters walk the same list, so equal indices across their results describe
			// the same entry.
			List<int> resultList = new List<int>();

			// プレイ時間数後尾
			foreach ( stEXTINFO stInfo in this.extInfoList )
			{
				resultList.Add( stInfo.extInfLength );
			}

			return resultList.ToArray();
		}	// end of GetExtNumberArray()

		/// <summary>
		/// プレイ時間曲名情報を得る
		/// </summary>
		/// <returns>プレイ時間曲名</returns>
		public string[] GetExtTitleArray()
		{
			List<string> resultList = new List<string>();

			// プレイ時間数後尾
			foreach ( stEXTINFO stInfo in this.extInfoList )
			{
				resultList.Add( stInfo.extInfTitle );
			}

			return resultList.ToArray();
		}	// end of GetExtTitleArray()

		/// <summary>
		/// ファイル名を中ほどを得る
		/// </summary>
		/// <returns>ファイル名</returns>
		public string[] GetExtFileNameArray()
		{
			List<string> resultList = new List<string>();

			// プレイ時間数後尾
			foreach ( stEXTINFO stInfo in this.extInfoList )
			{
				resultList.Add( stInfo.extInfFileName );
			}

			return resultList.ToArray();
		}	// end of GetExtFileNameArray()



	}   // end of M3UFiler

	#endregion // M3UFiler

	#region SortMasterClass
	/// <summary>
	/// 
	/// ソート処理を詰め出した
	/// 鬼締め、
	/// Iコンパレータ、Yコンパレータ
	/// 
	/// </summary>
	public class SortMasterClass
	{
		/// <summary>
		/// ソート判別ダミー
		/// </summary>
		const int RESULT_DUMMY = -5000;
		/// <summary>
		/// a＜bだった
		/// x＝eturnなら-1
		/// </summary>
		const int RESULT_LESSER = -1;
		/// <summary>
		/// a＝bだった
		/// x＝eturnなら0
		/// </summary>
		const int RESULT_SAME = 0;
		/// <summary>
		/// a＞bだった
		/// x＝eturnなら1
		/// </summary>
		const int RESULT_BIGGER = 1;



		/// <summary>
		/// 
		/// フォーマットを元にソートさせるイベント
		/// 
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static int SortFileByFormat( string a, string b )
		{
			// Equal when both names are empty. If only one is empty, the method goes on to compare
			// extensions.
			bool bEmptyA = NORRIDEX_GTL.ConfirmEmptyString( a );
			bool bEmptyB = NORRIDEX_GTL.ConfirmEmptyString( b );
			bool bResultEmpty = bEmptyA & bEmptyB;

			if ( bResultEmpty )
			{
				return RESULT_SAME;
			}


			string formatA = NORRIDEX_GTL.GetFormatFromFileName( a );
			string formatB = NORRIDEX_GTL.GetFormatFromFileName( b );
			bool bFormatEmptyA = NORRIDEX_GTL.ConfirmEmptyString( formatA );
			bool bFormatEmptyB = NORRIDEX_GTL.ConfirmEmptyString( formatB );
			// True only when neither name has an extension.
			bool bFormatResultEmpty = bFormatEmptyA & bFormatEmptyB;

			if ( bFormatResultEmpty )
			{
				return RESULT_SAME;
			}

			// When both names have an extension, the extensions decide the order. Otherwise the
			// name without one goes after the other.
			if ( ( bFormatEmptyA | bFormatEmptyB ) == false )
			{
				return string.Compare( formatA, formatB, StringComparison.OrdinalIgnoreCase );
			}


			if ( bFormatEmptyA == true )
			{
				return RESULT_BIGGER;
			}
			else
			{
				return RESULT_LESSER;
			}

		}	// end of SortFileByFormat()
	}	// end of SortMasterClass


	#endregion // SortMasterClass

	#region GTCOLOR
	/// <summary>
	/// 
	/// カラーをintのビットで確保する
	/// 
	/// </summary>
	public class GTCOLOR
	{
	} // end of GTCOLOR


	#endregion // GTCOLOR
	#region BitmapRenderer
	/// <summary>
	/// 
	/// Bitmap描画に特化したクラス
	/// 
	/// </summary>
	public class BitmapRenderer
	{

		/// <summary>
		/// The off-screen canvas, created once at the construction size. All drawing goes here, and
		/// Render copies it to the picture box or image.
		/// </summary>
		private System.Drawing.Bitmap canvas;
		private System.Drawing.Graphics graphics;
		private System.Drawing.Size renderTargetSize = System.Drawing.Size.Empty;

		/// <summary>
		/// Holds clones of registered bitmaps keyed by name. The renderer owns these clones and
		/// disposes them in Invalidate or when a key is replaced.
		/// </summary>
		private Dictionary<string, System.Drawing.Bitmap> renderImageDictionary;

#region Target


		/// <summary>
		/// ターゲットの設定がPictureBoxのとき
		/// 描画先のピクチャボックス
		/// </summary>
		private System.Windows.Forms.PictureBox targetPictureBox;
		/// <summary>
		/// ターゲットの設定がイメージのとき
		/// </summary>
		private System.Drawing.Image[] targetImage;
		/// <summary>
		/// 現在レンダリングしている対象のインデックス
		/// </summary>
		private int bufferIndex;
#endregion	// Target


#region Font

		/// <summary>
		/// フォント情報
		/// </summary>
		private System.Drawing.Font fontCache;

#endregion	// Font


#region Constructor

		/// <summary>
		/// 
		/// コンストラクタ
		/// 
		/// </summary>
		/// <param name="pictureBox">描画先のピクチャーボックス</param>
		/// <param name="size">コントロールサイズ</param>
		public BitmapRenderer( System.Windows.Forms.PictureBox pictureBox, System.Drawing.Size size )
		{
			// The canvas uses the size passed here, which can differ from the picture box size.
			// ClockBitmapRenderer relies on this to draw at a fixed 200x200 and let the box
			// stretch it.
			this.Initialize( pictureBox, size, null );
		}


		/// <summary>
		/// 
		/// コンストラクタ
		/// 
		/// </summary>
		/// <param name="pictureBox">描画先のピクチャーボックス</param>
		/// <param name="font">フォント情報</param>
		public BitmapRenderer( System.Windows.Forms.PictureBox pictureBox, System.Drawing.Font font )
		{
			// The canvas is sized from the picture box at construction time. Later resizes of the
			// box are not followed.
			this.Initialize( pictureBox, pictureBox.Size, font );
		}


		/// <summary>
		/// 
		/// コンストラクタ
		/// 
		/// </summary>
		/// <param name="pictureBox">描画先のピクチャーボックス</param>
		public BitmapRenderer( System.Windows.Forms.PictureBox pictureBox )
		{
			this.Initialize( pictureBox, pictureBox.Size, null );
		}


		/// <summary>
		/// 
		/// コンストラクタ
		/// 
		/// </summary>
		/// <param name="size">コントロールサイズ</param>
		public BitmapRenderer( System.Drawing.Size size )
		{
			// Image-target mode. targetPictureBox stays null, which sends Render and
			// GetRenderImage down the image branch, and fontCache also stays null.
			this.Initialize( new System.Drawing.Bitmap( size.Width, size.Height ), size );
		}
#endregion	// Constructor


		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="pictureBox">描画先のピクチャーボックス</param>
		/// <param name="renderControlSize">コントロールサイズ</param>
		/// <param name="font">フォント情報</param>
		private void Initialize( System.Windows.Forms.PictureBox pictureBox, System.Drawing.Size renderControlSize, System.Drawing.Font font )
		{
			NORRIDEX_GTL.InitializeRender( ref this.canvas, ref this.graphics, renderControlSize.Width, renderControlSize.Height );

			this.targetPictureBox = pictureBox;
			this.renderTargetSize = renderControlSize;

			this.fontCache = font;

			this.renderImageDictionary = new Dictionary<string, System.Drawing.Bitmap>();
		}


		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="imageTarget">描画先のイメージ</param>
		/// <param name="renderControlSize">コントロールサイズ</param>
		private void Initialize( System.Drawing.Image imageTarget, System.Drawing.Size renderControlSize )
		{
			NORRIDEX_GTL.InitializeRender( ref this.canvas, ref this.graphics, renderControlSize.Width, renderControlSize.Height );

			// Two slots exist, but only slot 0 is ever read or written. Slot 1 stays null.
			this.targetImage = new System.Drawing.Image[2];
			this.targetImage[0] = imageTarget;
			this.targetImage[1] = null;
			this.renderTargetSize = renderControlSize;

			this.renderImageDictionary = new Dictionary<string, System.Drawing.Bitmap>();
		}


		#region get

		/// <summary>
		/// A missing key yields null instead of throwing. Each RegistRender passes that null
		/// straight on to NORRIDEX_GTL.RenderImage.
		/// </summary>
		private System.Drawing.Bitmap GetSafeRegistedImage( string key )
		{
			if ( this.renderImageDictionary.ContainsKey( key ) )
			{
				return this.renderImageDictionary[key];
			}

			return null;
		}   // end of GetSafeRegistedImage


		public System.Drawing.Point GetTargetCenterPosition()
		{
			// Halving by right shift rounds down. A 200x200 target gives a centre of (100, 100),
			// and a 201-wide target gives 100.
			int centerX = this.renderTargetSize.Width >> 1;
			int centerY = this.renderTargetSize.Height >> 1;

			return new System.Drawing.Point( centerX, centerY );
		}   // end of GetTargetCenterPosition
		#endregion // ゲッターメソッド



		/// <summary>
		/// レンダリングした画像を無効にするメソッド
		/// </summary>
		public void Invalidate()
		{
			// The disposed bitmaps leave the dictionary, so a key not registered again draws
			// nothing.
			foreach ( KeyValuePair<string, System.Drawing.Bitmap> pair in this.renderImageDictionary )
			{
				NORRIDEX_GTL.CommonDisposeObject( pair.Value );
			}
			this.renderImageDictionary.Clear();
		}   // end of Invalidate()


		public void RegistImage( string key, System.Drawing.Bitmap bitmap )
		{
			// A null bitmap is ignored, and any existing image under the key is kept.
			if ( bitmap == null )
			{
				return;
			}

			// Any existing image under the key is disposed before it is replaced, so repeated
			// registration does not leak.
			if ( this.renderImageDictionary.ContainsKey( key ) == true )
			{
				NORRIDEX_GTL.CommonDisposeObject( this.renderImageDictionary[key] );
				// A clone is stored, so the caller may dispose its own bitmap right after
				// registering.
				this.renderImageDictionary[key] = ( System.Drawing.Bitmap )bitmap.Clone();
			}
			else
			{
				this.renderImageDictionary.Add( key, ( System.Drawing.Bitmap )bitmap.Clone() );
			}

		}   // end of RegistImage()

		/// <summary>
		/// 画像を登録するメソッド
		/// </summary>
		/// <param name="imageKey">呼び込むための登録キー名</param>
		/// <param name="x">描画先の座標　Ｘ軸</param>
		/// <param name="y">描画先の座標　Ｙ軸</param>
		public void RegistRender( string imageKey, float x, float y )
		{
			System.Drawing.Bitmap bitmap = this.GetSafeRegistedImage( imageKey );
			NORRIDEX_GTL.RenderImage( this.graphics, bitmap, x, y );
		}   // end of RegistRender()

		/// <summary>
		/// 画像を登録するメソッド
		/// </summary>
		/// <param name="imageKey">呼び込むための登録キー名</param>
		/// <param name="rect">描画先の矩形</param>
		public void RegistRender( string imageKey, System.Drawing.Rectangle rect )
		{
			System.Drawing.Bitmap bitmap = this.GetSafeRegistedImage( imageKey );
			NORRIDEX_GTL.RenderImage( this.graphics, bitmap, rect );
		}   // end of RegistRender()

		/// <summary>
		/// 画像を登録するメソッド
		/// </summary>
		/// <param name="imageKey">呼び込むための登録キー名</param>
		/// <param name="rect">描画先の矩形</param>
		/// <param name="cutImageID">描画切り抜きするイメージID</param>
		/// <param name="cutPixelSize">ブレを軽減するための補正サイズ</param>
		public void RegistRender( string imageKey, System.Drawing.Rectangle rect, int cutImageID, int cutPixelSize )
		{
			System.Drawing.Bitmap bitmap = this.GetSafeRegistedImage( imageKey );
			NORRIDEX_GTL.RenderImage( this.graphics, bitmap, rect, cutImageID, cutPixelSize );
		}   // end of RegistRender()


		/// <summary>
		/// 画像を登録するメソッド
		/// </summary>
		/// <param name="imageKey">呼び込むための登録キー名</param>
		/// <param name="x">描画先の座標　Ｘ軸</param>
		/// <param name="y">描画先の座標　Ｙ軸</param>
		/// <param name="scale">拡縮</param>
		/// <param name="angle">角度</param>
		public void RegistRender( string imageKey, float x, float y, float scale, float angle )
		{
			System.Drawing.Bitmap bitmap = this.GetSafeRegistedImage( imageKey );
			NORRIDEX_GTL.RenderImage( this.graphics, bitmap, x, y, scale, angle );
		}   // end of RegistRender()


		/// <summary>
		/// 画像を登録するメソッド
		/// </summary>
		/// <param name="imageKey">呼び込むための登録キー名</param>
		/// <param name="x">描画先の座標　Ｘ軸</param>
		/// <param name="y">描画先の座標　Ｙ軸</param>
		/// <param name="cutImageID">描画切り抜きするイメージID</param>
		/// <param name="cutPixelSize">ブレを軽減するための補正サイズ</param>
		/// <param name="scale">拡縮</param>
		/// <param name="angle">角度</param>
		public void RegistRender( string imageKey, float x, float y, int cutImageID, int cutPixelSize, float scale, float angle )
		{
			System.Drawing.Bitmap bitmap = this.GetSafeRegistedImage( imageKey );
			NORRIDEX_GTL.RenderImage( this.graphics, bitmap, x, y, scale, angle, cutImageID, cutPixelSize );
		}   // end of RegistRender()


		/// <summary>
		/// 画像を登録するメソッド
		/// </summary>
		/// <param name="imageKey">呼び込むための登録キー名</param>
		/// <param name="x">描画先の座標　Ｘ軸</param>
		/// <param name="y">描画先の座標　Ｙ軸</param>
		/// <param name="scale">拡縮</param>
		/// <param name="angle">角度</param>
		/// <param name="a">描画適用α</param>
		/// <param name="r">描画適用レッド</param>
		/// <param name="g">描画適用グリーン</param>
		/// <param name="b">描画適用青</param>
		public void RegistRender( string imageKey, float x, float y, float scale, float angle, float a, float r, float g, float b )
		{
			System.Drawing.Bitmap bitmap = this.GetSafeRegistedImage( imageKey );
			NORRIDEX_GTL.RenderImage( this.graphics, bitmap, x, y, scale, angle, a, r, g, b );
		}   // end of RegistRender


		/// <summary>
		/// 画像を登録するメソッド
		/// </summary>
		/// <param name="imageKey">呼び込むための登録キー名</param>
		/// <param name="x">描画先の座標　Ｘ軸</param>
		/// <param name="y">描画先の座標　Ｙ軸</param>
		/// <param name="cutX">切り抜き座標　Ｘ軸</param>
		/// <param name="cutY">切り抜き座標　Ｙ軸</param>
		/// <param name="cutWidth">切り取りウィズ</param>
		/// <param name="cutHeight">切り取りハイト</param>
		/// <param name="scale">拡縮(矩形ウィズハイトは加味しない)</param>
		/// <param name="angle">角度</param>
		public void RegistRender( string imageKey, int x, int y, int cutX, int cutY, int cutWidth, int cutHeight, float scale, float angle )
		{
			System.Drawing.Bitmap bitmap = this.GetSafeRegistedImage( imageKey );
			NORRIDEX_GTL.RenderImage( this.graphics, bitmap, x, y, cutX, cutY, cutWidth, cutHeight, scale, angle );
		}



		/// <summary>
		/// 画像を登録するメソッド
		/// </summary>
		/// <param name="imageKey">呼び出し名</param>
		/// <param name="x">描画先の座標　Ｘ軸</param>
		/// <param name="y">描画先の座標　Ｙ軸</param>
		/// <param name="offsetPointX">描画中心のずらし　Ｘ軸</param>
		/// <param name="offsetPointY">描画中心のずらし　Ｙ軸</param>
		/// <param name="cutX">切り抜き座標　Ｘ軸</param>
		/// <param name="cutY">切り抜き座標　Ｙ軸</param>
		/// <param name="cutWidth">切り取りウィズ</param>
		/// <param name="cutHeight">切り取りハイト</param>
		/// <param name="scale">拡縮(矩形ウィズハイトは加味しない)</param>
		/// <param name="angle">角度</param>
		public void RegistRender( string imageKey, int x, int y, int offsetPointX, int offsetPointY, int cutX, int cutY, int cutWidth, int cutHeight, float scale, float angle )
		{
			System.Drawing.Bitmap bitmap = this.GetSafeRegistedImage( imageKey );
			NORRIDEX_GTL.RenderImage( this.graphics, bitmap, x, y, offsetPointX, offsetPointY, cutX, cutY, cutWidth, cutHeight, scale, angle );
		}



		/// <summary>
		/// 文字を登録するメソッド
		/// </summary>
		/// <param name="text">描画する文字列</param>
		/// <param name="x">描画先の座標　Ｘ軸</param>
		/// <param name="y">描画先の座標　Ｙ軸</param>
		/// <param name="brushesColor">テキストの色</param>
		public void RegistRenderTextLeftAlign( string text, float x, float y, System.Drawing.Brush brushesColor )
		{
			// The font is null for instances built without one, so text drawing depends on how
			// RenderString handles a null font.
			NORRIDEX_GTL.RenderString( this.graphics, this.fontCache, brushesColor, text, x, y );
		}   // end of RegistRenderTextLeftAlign()


		/// <summary>
		/// 文字を登録するメソッド
		/// </summary>
		/// <param name="text">描画する文字列</param>
		/// <param name="x">描画先の座標　Ｘ軸</param>
		/// <param name="y">描画先の座標　Ｙ軸</param>
		/// <param name="brushesColor">テキストの色</param>
		public void RegistRenderTextRightAlign( string text, float x, float y, System.Drawing.Brush brushesColor )
		{
			NORRIDEX_GTL.RenderStringRight( this.graphics, this.fontCache, brushesColor, text, x, y );
		}   // end of RegistRenderTextRightAlign


		/// <summary>
		/// 文字を登録するメソッド
		/// </summary>
		/// <param name="text">描画する文字列</param>
		/// <param name="x">描画先の座標　Ｘ軸</param>
		/// <param name="y">描画先の座標　Ｙ軸</param>
		/// <param name="brushesColor">テキストの色</param>
		public void RegistRenderTextCenterAlign( string text, float x, float y, System.Drawing.Brush brushesColor )
		{
			NORRIDEX_GTL.RenderStringCenter( this.graphics, this.fontCache, brushesColor, text, x, y );
		}   // end of RegistRenderTextRightAlign


		/// <summary>
		/// 
		/// レンダリングメソッド
		/// 
		/// </summary>
		public void Render()
		{

			// コントロールに表示させているイメージに上書きさせる
			if ( this.targetPictureBox != null )
			{
				// In picture box mode, bufferIndex is never toggled.
				NORRIDEX_GTL.ReflectRender( this.canvas, targetPictureBox );
				return;
			}


			// 画像に情報を展開させる
			NORRIDEX_GTL.ReflectRender( this.canvas, ref targetImage[0] );
			// bufferIndex alternates between 0 and 1 on each image-mode render, but nothing here
			// reads it. The copy always goes to slot 0.
			this.bufferIndex ^= 1;

		}   // end of Render


		/// <summary>
		/// 引数の色で塗りつぶす処理
		/// </summary>
		/// <param name="color">ぬる色</param>
		public void Clean( System.Drawing.Color color )
		{
			NORRIDEX_GTL.ClearRender( this.graphics, color );
		}   // end of Clean


		/// <summary>
		/// 現在の描画情報を返すメソッド
		/// </summary>
		/// <returns></returns>
		public System.Drawing.Image GetRenderImage( )
		{
			// Returns null in picture box mode. Callers get an image only from the Size
			// constructor.
			if ( this.targetPictureBox == null )
			{
				return targetImage[0];
			}

			return null;
		}



#region 図形扱い処理



		/// <summary>
		/// 
		/// 円で入力部分をクリッピングする
		/// 
		/// </summary>
		public void ClippingCircle()
		{
			// The ellipse fills the whole target, so a square target clips to a circle touching
			// all four edges.
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			path.AddEllipse( 0, 0, this.renderTargetSize.Width, this.renderTargetSize.Height );
			System.Drawing.Region region = new System.Drawing.Region( path );

			//パスで範囲を設定する
			this.graphics.ResetTransform();
			// Graphics keeps its own copy of the region, so the path and the region are disposed
			// here.
			this.graphics.Clip = region;
			region.Dispose();
			path.Dispose();

		}	// end of ClippingCircle()

		/// <summary>
		/// 
		/// クリッピング設定を元にもどす
		/// 
		/// </summary>
		public void ResetClipping()
		{
			// Clears the circular clip for every later draw until ClippingCircle runs again.
			this.graphics.ResetClip();
		}	// end of ResetClipping();

		#endregion // 図形扱い処理


	}   // end of BitmapRenderer
	#endregion // renderer

	#region ClockBitmapRenderer
	/// <summary>
	/// 
	/// 時計アナログ表示特化したクラス
	/// 
	/// 
	/// </summary>
	public class ClockBitmapRenderer
	{
		/// <summary>
		/// The renderer draws onto a fixed 200x200 canvas. The picture box is set to StretchImage
		/// so that canvas scales to fill the control.
		/// </summary>
		private BitmapRenderer renderer;
		private ClockTimePointInfo[] clockTimePointInfoArray;
		private float brightness;


		#region static

		/// <summary>
		/// Precomputed offset from the clock centre, plus a rotation, for one of the 60 dot
		/// positions.
		/// </summary>
		private class ClockTimePointInfo
		{
			public System.Drawing.Point position = System.Drawing.Point.Empty;
			public float angle = 0f;
		}

		#endregion // static

		// クロックパーツ切り抜き用座標変数 //
		// absolute値から、後ろの数値は何倍しているか //
		#region CLOCKPARTS_VALUE

		private const int CLOCKPARTS_NEEDLE_COMMON_CUT_Y = 16;
		/// <summary>
		/// Every hand sprite is cut as a 16x112 strip starting at y=16 in the parts image. Only the
		/// x offset differs between the hands.
		/// </summary>
		private const int CLOCKPARTS_NEEDLE_COMMON_CUT_WIDTH = 16;
		private const int CLOCKPARTS_NEEDLE_COMMON_CUT_HEIGHT = 112;
		/// <summary>
		/// Shifts the hand's pivot 16 pixels along its length, so the hand rotates about a point
		/// near its base rather than its middle.
		/// </summary>
		private const int CLOCKPARTS_NEEDLE_COMMON_CENTEROFFSET_Y = 16;

		private const int CLOCKPARTS_NEEDLE_HOUR_CUT_X = 80;

		/// <summary>
		/// The hour, minute and second hands sit side by side at x=80, 96 and 112. Each strip is 16
		/// wide, so they do not overlap.
		/// </summary>
		private const int CLOCKPARTS_NEEDLE_MINUTE_CUT_X = 32 * 3;

		private const int CLOCKPARTS_NEEDLE_SECOND_CUT_X = 32 * 3 + 16;




		private const int CLOCKPARTS_CENTER_DOT_CUT_X = 8;
		private const int CLOCKPARTS_CENTER_DOT_CUT_Y = 8;
		/// <summary>
		/// The centre dot is a 64x64 cut at (8, 8), drawn last so it covers where the hands meet.
		/// </summary>
		private const int CLOCKPARTS_CENTER_DOT_SIZE = 64;




		/// <summary>
		/// 
		/// 時間を言い表すドット
		/// 今の場合　最も小さい時刻情報を表示させあげるのには
		/// 60点表示させればいいだろ　的な
		/// 
		/// </summary>
		private const int CLOCKPARTS_TIMEDOT_COMMON_CUT_Y = 16 * 5;
		/// <summary>
		/// Dots are 16x16 cells on row y=80. The small, medium and large sizes sit at x=0, 16 and
		/// 32.
		/// </summary>
		private const int CLOCKPARTS_TIMEDOT_COMMON_CUT_WIDTH = 16 * 1;
		private const int CLOCKPARTS_TIMEDOT_COMMON_CUT_HEIGHT = 16 * 1;
		private const int CLOCKPARTS_TIMEDOT_SMALL_CUTX = 16 * 0;
		private const int CLOCKPARTS_TIMEDOT_MEDIUM_CUTX = 16 * 1;
		private const int CLOCKPARTS_TIMEDOT_LARGE_CUTX = 16 * 2;
		#endregion


		#region value
		/// <summary>
		/// 
		/// 反映先サイズ
		/// 
		/// </summary>
		private static System.Drawing.Size CLOCK_SIZE
		{
			get
			{
				// A new Size is built on every read. Changing it changes both the canvas size and
				// the centre used for every part.
				return new System.Drawing.Size( 200, 200 );
			}
		}

		private bool bClipping = true;


		/// <summary>
		/// Radius in canvas pixels for the dot ring. With the 200x200 canvas, the dots sit 90
		/// pixels from the centre at (100, 100).
		/// </summary>
		private const float CLOCK_SCALE = 90f;
		/// <summary>
		/// Adds 180 degrees so index 0 lands at the top. With sin for x and cos for y, 180 degrees
		/// gives (0, -90), which is above the centre on screen.
		/// </summary>
		private const float CLOCK_TIMEDOT_POSITION_ANGLEBIAS = 180f;


		/// <summary>
		/// Sets both the number of dot positions and the divisor for minutes and seconds, so one
		/// dot equals one minute or second.
		/// </summary>
		private const int MAX_CLOCKTIMEDOT_POSITION = 60;

		#endregion // value



		/// <summary>
		/// 
		/// 常時キー情報を置いておく
		/// 
		/// </summary>
		private const string KEY_PARTS_PICTURE = "parts";
		private const string KEY_BACK_PICTURE = "back";
		private const string KEY_BLIND_PICTURE = "blind";

		/// <summary>
		/// 大きいマーカーだけ見置かせる時間
		/// </summary>
		private static int[] TEMPLATE_TIMEPOINT_LARGE
		{
			get
			{
				// Minutes that get the large marker. A new array is built on every read.
				return new int[] { 0, 15, 30, 45, };
			}
		}

		/// <summary>
		/// 
		/// コンストラクタ
		/// 
		/// </summary>
		/// <param name="pictureBox"></param>
		public ClockBitmapRenderer( PictureBox pictureBox )
		{

			// Passing an explicit size makes the canvas 200x200 regardless of the picture box
			// size.
			this.renderer = new BitmapRenderer( pictureBox, ClockBitmapRenderer.CLOCK_SIZE );
			pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
		}   // end of ClockBitmapRenderer


/// <summary>
/// 
/// 個別登録
/// 
/// </summary>
/// <param name="blindPicture"></param>
		public void InitializeOnlyBlindPicture( Bitmap blindPicture )
		{
			this.renderer.RegistImage( KEY_BLIND_PICTURE, blindPicture );
		}   // end of InitializeOnlyBlindPicture()


		/// <summary>
		/// 
		/// 個別登録
		/// 
		/// </summary>
		/// <param name="backPicture"></param>
		public void InitializeOnlyBackPicture( Bitmap backPicture )
		{
			this.renderer.RegistImage( KEY_BACK_PICTURE, backPicture );
		}   // end of Initialize()


		/// <summary>
		/// 
		/// 個別登録
		/// 
		/// </summary>
		/// <param name="partsPicture"></param>
		public void InitializeOnlyPartsPicture( Bitmap partsPicture )
		{
			this.renderer.RegistImage( KEY_PARTS_PICTURE, partsPicture );
		}   // end of Initialize()


		/// <summary>
		/// 
		/// 別途画像情報を用意する場合
		/// 
		/// </summary>
		public void Initialize()
		{
			// Must run before RenderClock. Both RenderAllClockTimeDot and RenderAsClockTimeDot
			// index this array without a null check.
			this.clockTimePointInfoArray = new ClockTimePointInfo[MAX_CLOCKTIMEDOT_POSITION];

			for ( int i = 0; i < this.clockTimePointInfoArray.Length; i++ )
			{
				this.clockTimePointInfoArray[i] = new ClockTimePointInfo();

				// Fraction of a full turn, from 0 up to 59/60. It never reaches 1, so the last dot
				// does not overlap the first.
				float value = ( float )i / this.clockTimePointInfoArray.Length;

				// The position angle runs counter to the lerp, 0 down to -360, plus the 180 bias.
				// For i=15, value is 0.25 and the angle is -90+180=90 degrees, which gives sin=1
				// and cos=0, placing the dot at (+90, 0), the 3 o'clock side.
				float angle = NORRIDEX_GTL.ConvertDegree2Radian( NORRIDEX_GTL.Lerp( 0f, -360f, value ) + CLOCK_TIMEDOT_POSITION_ANGLEBIAS );
				// The sprite rotation is kept in degrees, from 0 to 354 in steps of 6. The
				// conversion on the next line discards its result, so angle2 stays in degrees.
				float angle2 = NORRIDEX_GTL.Lerp( 0f, 360f, value );
				NORRIDEX_GTL.ConvertDegree2Radian( angle2 );

				// 時計に表示させるイメージの座標
				int xPos = ( int )( Math.Sin( angle ) * CLOCK_SCALE );
				int yPos = ( int )( Math.Cos( angle ) * CLOCK_SCALE );

				this.clockTimePointInfoArray[i].position = new System.Drawing.Point( xPos, yPos );
				this.clockTimePointInfoArray[i].angle = angle2;

			}


		}   // end of Initialize()



		/// <summary>
		/// 
		/// 一括登録
		/// 
		/// </summary>
		/// <param name="backPicture"></param>
		/// <param name="partsPicture"></param>
		public void Initialize( Bitmap backPicture, Bitmap partsPicture )
		{
			// Both images are registered before the dot table is built. The blind image is not
			// included here and must come from InitializeOnlyBlindPicture.
			this.InitializeOnlyBackPicture( backPicture );
			this.InitializeOnlyPartsPicture( partsPicture );
			this.Initialize( );
		}   // end of Initialize()


		/// <summary>
		/// 資源情報
		/// </summary>
		public void Invalidate()
		{
			// After this, RenderClock throws until Initialize runs again, because the dot table is
			// null. The registered bitmaps are disposed and must be registered again.
			this.renderer.Invalidate();
			this.clockTimePointInfoArray = null;
		}	// end of Invalidate()


		/// <summary>
		/// 
		/// 時計表示させる
		/// 
		/// </summary>
		public void RenderClock( Color cleanColor ,  int hour, int minute, int second )
		{
			// The center comes from the 200x200 canvas, not from the picture box.
			System.Drawing.Point centerPoint = this.renderer.GetTargetCenterPosition();


			// とりあえず書いておく //
			this.renderer.Clean( cleanColor );

			// The clip is applied or cleared before any part is drawn, so the background, dots and
			// hands all share the same clip.
			if ( this.bClipping )
			{
				this.renderer.ClippingCircle();
			}
			else
			{
				this.renderer.ResetClipping();
			}


			/// 背景描かせる.
			this.RenderBackPicture();
			/// 時刻を表す点の描画
			this.RenderAllClockTimeDot();
			/// 時刻を表す針の描画
			this.RenderAllClockNeedle( hour, minute, second );
			/// 時刻中心点の描画
			this.RenderClockParts( KEY_PARTS_PICTURE, centerPoint.X, centerPoint.Y,
							 0, 0, CLOCKPARTS_CENTER_DOT_CUT_X, CLOCKPARTS_CENTER_DOT_CUT_Y,
							 CLOCKPARTS_CENTER_DOT_SIZE, CLOCKPARTS_CENTER_DOT_SIZE,
							 0f );


			// The copy to the picture box happens only after every layer is drawn, so the control
			// never shows a half-drawn face.
			this.renderer.Render();
		}   // end of RenderClock

		/// <summary>
		/// 
		/// 描画クリッピングを行う
		/// 
		/// </summary>
		public void ClippingOn()
		{
			this.bClipping = true;
		}	// end of ClippingOn()

		/// <summary>
		/// 
		/// クリッピングを解除する
		/// 
		/// </summary>
		public void ClippingOff()
		{
			this.bClipping = false;
		} // end of ClippingOff()


		/// <summary>
		/// 
		/// 明るさの調整を行う
		/// 
		/// </summary>
		/// <param name="brightness"></param>
		public void SettingBrightness( float brightness )
		{
			this.brightness = brightness;
		}	// end of SettingBrightness()




		#region private

		/// <summary>
		/// 
		/// 背景描画用関数
		/// 
		/// </summary>
		private void RenderBackPicture()
		{
			// The background is stretched over the whole 200x200 canvas, which the picture box
			// then stretches to its own size.
			this.renderer.RegistRender( ClockBitmapRenderer.KEY_BACK_PICTURE, new System.Drawing.Rectangle( System.Drawing.Point.Empty, ClockBitmapRenderer.CLOCK_SIZE ) );

			System.Drawing.Point centerPoint = this.renderer.GetTargetCenterPosition();
			// The blind image is drawn over the background at the centre, using brightness as its
			// alpha. brightness starts at 0 until SettingBrightness is called.
			this.renderer.RegistRender( ClockBitmapRenderer.KEY_BLIND_PICTURE, centerPoint.X, centerPoint.Y,
				1.0f, 0.0f, this.brightness, 1.0f, 1.0f, 1.0f );
		}   // end of RenderBackPicture


		/// <summary>
		/// 
		/// 時計パーツ描画関数 基礎
		/// 
		/// </summary>
		/// <param name="imageKey"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="offsetX"></param>
		/// <param name="offsetY"></param>
		/// <param name="cutX"></param>
		/// <param name="cutY"></param>
		/// <param name="cutWidth"></param>
		/// <param name="cutHeight"></param>
		/// <param name="angle"></param>
		private void RenderClockParts( string imageKey, int x, int y, int offsetX, int offsetY, int cutX, int cutY, int cutWidth, int cutHeight, float angle )
		{
			// Scale is always 1.0, so sprites are drawn at the cut size on the canvas.
			this.renderer.RegistRender( imageKey, x, y, offsetX, offsetY, cutX, cutY, cutWidth, cutHeight, 1.0f, angle );
		}	// end of RenderClockParts()

		/// <summary>
		/// 
		/// 時刻ドット専用
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <param name="cutX"></param>
		private void RenderAsClockTimeDot( int index, int cutX )
		{
			System.Drawing.Point centerPoint = this.renderer.GetTargetCenterPosition();
			
			this.RenderClockParts( ClockBitmapRenderer.KEY_PARTS_PICTURE,
					 centerPoint.X + this.clockTimePointInfoArray[index].position.X,
					 centerPoint.Y + this.clockTimePointInfoArray[index].position.Y,
					 0, 0, cutX, CLOCKPARTS_TIMEDOT_COMMON_CUT_Y,
					 CLOCKPARTS_TIMEDOT_COMMON_CUT_WIDTH, CLOCKPARTS_TIMEDOT_COMMON_CUT_HEIGHT,
					 this.clockTimePointInfoArray[index].angle );


		}	// end of RenderAsClockTimeDot()


		/// <summary>
		/// 
		/// 時刻針専用
		/// 
		/// </summary>
		/// <param name="eitherTime"></param>
		/// <param name="maxTime"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="cutX"></param>
		private void RenderClockNeedle( int eitherTime, int maxTime, int x, int y, int cutX )
		{
			// Maps a value onto 0 to 359 degrees, not 0 to 360. For example, 30 of 60 gives 179.5,
			// which rounds to 180. The end value then falls one degree short of a full turn.
			float timeValue = ( float )eitherTime / maxTime;

			float angle = NORRIDEX_GTL.Lerp( 0, 359, timeValue );
			angle = ( float )Math.Round( angle );

			this.RenderClockParts( ClockBitmapRenderer.KEY_PARTS_PICTURE,
					 x,
					 y,
					 0, CLOCKPARTS_NEEDLE_COMMON_CENTEROFFSET_Y, cutX, CLOCKPARTS_NEEDLE_COMMON_CUT_Y,
					 CLOCKPARTS_NEEDLE_COMMON_CUT_WIDTH, CLOCKPARTS_NEEDLE_COMMON_CUT_HEIGHT,
					 angle );
		}	// end of RenderAsClockTimeDot()


		private void RenderClockNeedle( int eitherNextTime, int eitherTime, int maxTime, int nextPrecisionTime, int nextPrecisionMaxTime, int x, int y, int cutX )
		{
			// Each hand is placed by interpolating between its current and next positions using a
			// finer unit, so it creeps forward between whole steps.
			float nextTimeValue = ( float )eitherNextTime / maxTime;
			float timeValue = ( float )eitherTime / maxTime;

			// For the hour hand, the finer unit is minutes over 60. At 3:30 the fraction is 0.5.
			float nextPrecisionTimeValue = ( float )nextPrecisionTime / nextPrecisionMaxTime;
				// The result lies between eitherTime/maxTime and eitherNextTime/maxTime. It is
				// then scaled to degrees in the same way as the single-step overload.
				float lerpTimeValue = NORRIDEX_GTL.Lerp( timeValue, nextTimeValue, nextPrecisionTimeValue );

			float angle = NORRIDEX_GTL.Lerp( 0, 359, lerpTimeValue );
			angle = ( float )Math.Round( angle );


			this.RenderClockParts( ClockBitmapRenderer.KEY_PARTS_PICTURE,
					 x,
					 y,
					 0, CLOCKPARTS_NEEDLE_COMMON_CENTEROFFSET_Y, cutX, CLOCKPARTS_NEEDLE_COMMON_CUT_Y,
					 CLOCKPARTS_NEEDLE_COMMON_CUT_WIDTH, CLOCKPARTS_NEEDLE_COMMON_CUT_HEIGHT,
					 angle );
		}	// end of RenderAsClockTimeDot()


		/// <summary>
		/// 
		/// 全体の時間を表す点を描画させる
		/// 
		/// </summary>
		private void RenderAllClockTimeDot()
		{
			for ( int i = 0; i < this.clockTimePointInfoArray.Length; i++ )
			{
				// The large marker is checked first, so 0, 15, 30 and 45 get the large dot even
				// though they are also multiples of 5.
				if ( System.Array.IndexOf<int>( ClockBitmapRenderer.TEMPLATE_TIMEPOINT_LARGE, i ) >= 0 )
				{
					this.RenderAsClockTimeDot( i, CLOCKPARTS_TIMEDOT_LARGE_CUTX );
				}
				else if ( i % 5 == 0 )
				{
					this.RenderAsClockTimeDot( i, CLOCKPARTS_TIMEDOT_MEDIUM_CUTX );
				}
			}
		}   // end of RenderAllClockTimeDot


		/// <summary>
		/// 
		/// 時刻針の表示
		/// 
		/// </summary>
		/// <param name="hour"></param>
		/// <param name="minute"></param>
		/// <param name="second"></param>
		private void RenderAllClockNeedle( int hour, int minute, int second )
		{

			System.Drawing.Point centerPoint = this.renderer.GetTargetCenterPosition();


			// nextHour stays within 1 to 12, so 12 becomes 1. An hour of 0 gives 1, and an hour of
			// 23 stays 24-12=12.
			int nextHour = hour + 1;
			if ( nextHour > 12 )
			{
				nextHour -= 12;
			}
			// hourIndex is one less than nextHour, so it is in the range 0 to 11 for inputs that
			// give nextHour 1 to 12. The guard below only applies if nextHour comes out at 0 or
			// less.
			int hourIndex = nextHour - 1;

			if ( hourIndex < 0 )
			{
				hourIndex = 12;
			}

			// For 3:30, the fractions are 3/12 and 4/12 at 0.5, giving 0.2917 of a turn, or about
			// 105 degrees.
			this.RenderClockNeedle( nextHour, hourIndex, 12, minute, ClockBitmapRenderer.MAX_CLOCKTIMEDOT_POSITION, centerPoint.X, centerPoint.Y, CLOCKPARTS_NEEDLE_HOUR_CUT_X );

			// The minute and second hands move in whole steps with no carry from a finer unit, so
			// each jumps 6 degrees per tick.
			this.RenderClockNeedle( minute, ClockBitmapRenderer.MAX_CLOCKTIMEDOT_POSITION, centerPoint.X, centerPoint.Y, CLOCKPARTS_NEEDLE_MINUTE_CUT_X );

			this.RenderClockNeedle( second, ClockBitmapRenderer.MAX_CLOCKTIMEDOT_POSITION, centerPoint.X, centerPoint.Y, CLOCKPARTS_NEEDLE_SECOND_CUT_X );

		}   // end of RenderAllClockNeedle


		#endregion // private


	} // end of ClockBitmapRenderer


	#endregion // ClockBitmapRenderer

	#region FTP
	/// <summary>
	/// 
	/// FTPアクセスで情報を取得するクラス
	/// FTP関係で必要そうな情報は変数もたせた感じです
	/// プロパティもちっと用意しておきました
	/// 
	/// </summary>
	public class FTP
	{
		/// <summary>
		/// 流すメソッド
		/// </summary>
		/// <param name="ftpURL"></param>
		/// <param name="args">戻り時引数の設定</param>
		private delegate void ProcessDelegate( string ftpURL, object[] args );

		/// <summary>
		/// FTPのディレクトリ情報を格納するための構造体
		/// </summary>
		public struct stDIRECTORYINFO
		{
			/// <summary>
			/// 取得日時
			/// </summary>
			public DateTime dateTime;
			/// <summary>
			/// 名前
			/// </summary>
			public string name;
			/// <summary>
			/// パス
			/// </summary>
			public string path;
			/// <summary>
			/// 容量
			/// </summary>
			public long fileSize;
			/// <summary>
			/// ファイル表記
			/// </summary>
			public string attributeString;
			/// <summary>
			/// ファイルであるか
			/// </summary>
			public bool bFile;
		}	// end of stDIECTORYINFO

		/// <summary>
		/// LISTを元にした文字列分割
		/// 基本的に、要素数は固定的に取得できると思うので、
		/// 変更に備えて可視化しておきたい
		/// </summary>
		private enum enINFOSTRINGID
		{
			/// <summary>
			/// 属性を取得するID
			/// </summary>
			ATTRIBUTE_ID = 1,
			/// <summary>
			/// サイズを取得するID
			/// </summary>
			SIZE_ID = 4,
			/// <summary>
			/// 月を取得するID
			/// </summary>
			MONTH_ID = 5,
			/// <summary>
			/// 日を取得するID
			/// </summary>
			DAY_ID = 6,
			/// <summary>
			/// 時刻を取得するID
			/// </summary>
			TIME_ID = 7,
			/// <summary>
			/// 名前を取得するID
			/// </summary>
			NAME_ID = 8,
		}	// end of enINFOSTRINGID

		/// <summary>
		/// URI情報 ftpアドレスでその後取得できる情報変数等もつ
		/// </summary>
		private System.Uri uri;
		/// <summary>
		/// ユーザー情報 基本的に必要になると思われるので持たせたい
		/// </summary>
		private string userName = string.Empty;
		/// <summary>
		/// パスワード情報 基本的に必要になると思われるので持たせたい
		/// </summary>
		private string password = string.Empty;
		/// <summary>
		/// フォルダー参照用 アクセス履歴　
		/// </summary>
		private int browseIndex;
		/// <summary>
		/// 
		/// ディレクトリ情報格納リスト
		/// 
		/// </summary>
		private List<stDIRECTORYINFO> directoryInfoList;
		/// <summary>
		/// アクセス履歴格納リスト
		/// </summary>
		private List<string> accessHistory;
		/// <summary>
		/// FTPリクエスト情報 本来アクセスしてきたリクエストを受理した後に　DB返すお仕事
		/// </summary>
		private System.Net.FtpWebRequest ftpWebRequest;
		/// <summary>
		/// FTPリスポンス情報 DBに書かれた情報を受け取る本来は
		/// </summary>
		private System.Net.FtpWebResponse ftpWebResponse;
		/// <summary>
		/// 受け取ったURLレスポンスから　BYTE単位読み込むよう対応できる変数
		///　ダウンロードなら　byte単位読み込んだので、切り出せば完成という状態
		/// </summary>
		private System.IO.Stream responseStream;
		/// <summary>
		/// 生のバイトデータ
		/// </summary>
		private byte[] rawData;
		/// <summary>
		/// 受け取ったページソースの文字列情報
		/// </summary>
		private string response = string.Empty;
		/// <summary>
		/// 表示属性情報
		/// </summary>
		private const string STRING_ATTRIBUTE_FILE = "ファイル";
		/// <summary>
		/// 表示属性情報
		/// </summary>
		private const string STRING_ATTRIBUTE_FOLDER = "フォルダー";
		/// <summary>
		/// 年の最小値
		/// </summary>
		private const int ERROR_YEAR = 1000;
		/// <summary>
		/// 現在のアクセスURL
		/// </summary>
		private string accessURL = string.Empty;

		/// <summary>
		/// 一つ前のアクセスURL
		/// </summary>
		private string pastAccessURL = string.Empty;

		/// <summary>
		/// 
		/// ダウンロード用実行属性変数モード
		/// これ途中でフォルダ検索とか行ける感じ
		/// 世代を区別させたい場合はココです
		/// 
		/// </summary>
		public static string MODE_DOWNLOAD
		{
			get
			{
				// Standard FTP command strings assigned to FtpWebRequest.Method. Changing them
				// changes the server operation performed.
				return "RETR";
			}
		}   // end of MODE_DOWNLOAD

		/// <summary>
		/// 
		/// アップロード用実行属性変数モード
		/// これ途中でフォルダ検索とか行ける感じ
		/// 世代を区別させたい場合はココです
		/// 
		/// </summary>
		public static string MODE_UPLOAD
		{
			get
			{
				return "STOR";
			}
		}   // end of MODE_UPLOAD

		/// <summary>
		/// 
		/// ディレクトリ取得用実行属性変数モード
		/// こちらを用いるとデータそのものの読み込みをしないので
		/// </summary>
		public static string MODE_ACQUIRE
		{
			get
			{
				return "LIST";
			}
		}   // end of MODE_ACQUIRE

		/// <summary>
		/// 
		/// FTPクラスの文字列判断群の用意
		/// 
		/// </summary>
		public FTP()
		{
			this.directoryInfoList = new List<stDIRECTORYINFO>();
			this.accessHistory = new List<string>();
		}   // end of FTP();

		/// <summary>
		/// 
		/// リスト形式で表式した文字列で情報を持たせる
		/// 
		/// </summary>
		/// <param name="directoryInfo"></param>
		/// <param name="responseString"></param>
		private void BuildDirectoryInfo( ref stDIRECTORYINFO directoryInfo, string responseString )
		{
			directoryInfo.name = responseString;


			// 今回はダウンロードサイトの書かれ方なので一番最後が名前である
			// 名前は余裕をもって、文章取得可能みない
			string[] splitStringArray = NORRIDEX_GTL.DivideString( responseString, " " );


			// Each field is picked by a fixed token index after splitting on single spaces. This
			// assumes a UNIX-style LIST line with no runs of spaces. Padded columns produce empty
			// tokens and shift every index.
			string attributeStringInfo = splitStringArray[NORRIDEX_GTL.ConvertEnumeration2Integer( enINFOSTRINGID.ATTRIBUTE_ID )];
			string sizeString = splitStringArray[NORRIDEX_GTL.ConvertEnumeration2Integer( enINFOSTRINGID.SIZE_ID )];
			string month = splitStringArray[NORRIDEX_GTL.ConvertEnumeration2Integer( enINFOSTRINGID.MONTH_ID )];
			string day = splitStringArray[NORRIDEX_GTL.ConvertEnumeration2Integer( enINFOSTRINGID.DAY_ID )];
			string time = splitStringArray[NORRIDEX_GTL.ConvertEnumeration2Integer( enINFOSTRINGID.TIME_ID )];
			int nameIndex = NORRIDEX_GTL.ConvertEnumeration2Integer( enINFOSTRINGID.NAME_ID );
			
			// Names containing spaces split into several tokens. Everything from NAME_ID onward is
			// rejoined with single spaces. A line with fewer than nine tokens throws at the index.
			bool bMutipleName = ( splitStringArray.Length - nameIndex ) > 1;

			string parsedFileName = splitStringArray[nameIndex];
			if ( bMutipleName )
			{
				parsedFileName = string.Empty;
				
				for ( int i = nameIndex; i < splitStringArray.Length; i++ )
				{
					parsedFileName += splitStringArray[i];
					if ( i < splitStringArray.Length - 1  )
					{
						parsedFileName += " ";
					}
				}
			}


			/// 年が取得できない場合は現在の年を用いる
			int year = DateTime.Now.Year;
			// The month is looked up in a name table. An unknown name gives IndexOf -1, then 0,
			// which is clamped to 1 (January).
			int parsedMonth = System.Array.IndexOf<string>( NORRIDEX_GTL.TEMPLATE_FTP_STRING_MONTH, month ) + 1;
			NORRIDEX_GTL.ClampMinimum( ref parsedMonth, 1 );
			int parsedDay = NORRIDEX_GTL.ConvertString2Integer( day );

			/// 時は年代でけている。
			/// 年が小さすぎた場合　：　表記で扱えない値がそこで存在している
			/// ：は存在しない　：　値が存在する・年に格上げされている
			int parsedHour = 1;
			int parsedMinute = 0;
			int parsedSecond = 0;
			// A LIST time field holds either "HH:MM" for recent entries or a year for older ones.
			// Only the second case overrides the current-year default.
			if ( NORRIDEX_GTL.ConfirmSearchString( time, ":" ) )
			{
				string[] splitTimeString = NORRIDEX_GTL.DivideString( time, ":" );

				parsedHour = NORRIDEX_GTL.ConvertString2Integer( splitTimeString[0] );
				parsedMinute = NORRIDEX_GTL.ConvertString2Integer( splitTimeString[1] );
			}
			else
			{
				year = NORRIDEX_GTL.ConvertString2Integer( time );
				// The year is clamped to at least 1000 so that an unparsable year token cannot
				// reach DateTime's lower limit.
				NORRIDEX_GTL.ClampMinimum( ref year, ERROR_YEAR );
			}

			directoryInfo.name = parsedFileName;
			// The constructor throws if parsedDay is 0 or out of range for the month, or if the
			// hour is above 23.
			directoryInfo.dateTime = new DateTime( year, parsedMonth, parsedDay, parsedHour, parsedMinute, parsedSecond );


			bool bFile = false;
			// Any attribute token other than "1" is treated as a folder.
			if ( attributeStringInfo == "3" )
			{
				bFile = false;
			}
			else if ( attributeStringInfo == "1" )
			{
				bFile = true;
			}

			directoryInfo.bFile = bFile;
			directoryInfo.attributeString = bFile ? STRING_ATTRIBUTE_FILE : STRING_ATTRIBUTE_FOLDER;
			directoryInfo.fileSize = NORRIDEX_GTL.ConvertString2Long( sizeString );
		}   // end of BuildDirectoryInfo()



		/// <summary>
		/// 
		/// FTPリクエストの設定を行う。
		/// 
		/// </summary>
		/// <param name="ftpWebRequest"></param>
		/// <param name="bCloseAfterConnect"></param>
		/// <param name="bPassiveMode"></param>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		/// <param name="mode"></param>
		private void SettingFTPWebRequest( ref System.Net.FtpWebRequest ftpWebRequest, bool bCloseAfterConnect, bool bPassiveMode, string userName, string password, string mode )
		{
			ftpWebRequest.Method = mode;

			// Credentials are set only when both the name and the password are non-empty.
			// Otherwise FtpWebRequest uses its default.
			if ( ( NORRIDEX_GTL.ConfirmEmptyString( userName ) || NORRIDEX_GTL.ConfirmEmptyString( password ) ) == false )
			{
				ftpWebRequest.Credentials = new System.Net.NetworkCredential( userName, password );
			}


			// KeepAlive is the inverse of bCloseAfterConnect, so each request here closes its
			// control connection.
			ftpWebRequest.KeepAlive = ( bCloseAfterConnect ) ? false : true;
			ftpWebRequest.UsePassive = bPassiveMode;

		}   // end of SettingFTPWebRequest()

		/// <summary>
		/// 再接続メソッド
		/// </summary>
		private void ReConnect()
		{

		}   // end of ReConnect()


		/// <summary>
		/// 
		/// FTPクラスの機能になっている処理、接続処理
		/// mode
		///     STOR = upload モード DATAを書き足していく性質、アップロードに用いる
		///     RETR = download モード DATAを読み込んでいく性質、ダウンロードに用いる
		///     LIST = search モード ファイル一覧を読み込む性質、サイト情報を取得できる
		/// 
		/// </summary>
		/// <param name="ftpURL">FTP URL文字列</param>
		/// <param name="userName">ユーザー名</param>
		/// <param name="password">パスワード</param>
		/// <param name="mode">属性操作モード</param>
		/// <param name="bAddHistory"></param>
		/// <param name="processMethod"></param>
		/// <returns></returns>
		private bool Connect( string ftpURL, string userName, string password, string mode, bool bAddHistory, ProcessDelegate processMethod )
		{
			try
			{
				// A malformed URL returns false before any request is made, but uri keeps its
				// previous value.
				this.uri = new Uri( ftpURL );
			}
			catch ( Exception )
			{
				return false;
			}

			/// FTPのURLであることを確認する
			if ( this.uri.Scheme != Uri.UriSchemeFtp )
			{
				return false;
			}


			this.ftpWebRequest = System.Net.WebRequest.Create( uri ) as System.Net.FtpWebRequest;
			// Always closes after connecting and always uses active mode (UsePassive false).
			// Connections through NAT or firewalls may fail.
			this.SettingFTPWebRequest( ref this.ftpWebRequest, true, false, userName, password, mode );



			/// FTPレスポンス情報を得る
			/// エラーが帰ってとくる 例 アクセスタイムアウト or 指定したファイルは存在しない
			try
			{
				// Only WebException is caught here. Other exceptions propagate to the caller.
				this.ftpWebResponse = this.ftpWebRequest.GetResponse() as System.Net.FtpWebResponse;
			}
			catch ( WebException )
			{
				return false;
			}



			// 待ち受けバイトの整理
			try
			{
				this.responseStream = this.ftpWebResponse.GetResponseStream();
			}
			catch ( Exception )
			{
				return false;
			}


			if ( processMethod != null )
			{
				// The callback runs while the response is still open. Browse closes it afterwards
				// through Disconnect.
				processMethod( ftpURL, new object[] { bAddHistory } );
			}

			return true;
		}	// end of Connect()

		/// <summary>
		/// 
		/// FTPクラスの機能になっている処理、切断処理
		/// 
		/// </summary>
		private void Disconnect()
		{
			// 解法を宣言する
			this.ftpWebResponse.Close();

		}   // end of Disconnect()

		/// <summary>
		/// 読み取り用メソッド
		/// </summary>
		/// <param name="ftpURL"></param>
		/// <param name="args"></param>

		private void BrowseProcess( string ftpURL, object[] args )
		{
			// The listing is read only for URLs with no file extension. Otherwise response keeps
			// the previous listing.
			if ( NORRIDEX_GTL.ConfirmEmptyString( NORRIDEX_GTL.GetFormatFromFileName( ftpURL ) ) )
			{
				// リクエストに対するレスポンスの取得とかなわけ
				// ReadToEnd -> Stream.Position ポインタをEnd値までの指定距離飛ばす
				using ( StreamReader streamReader = new System.IO.StreamReader( this.responseStream ) )
				{
					// Disposing the reader also closes responseStream.
					this.response = streamReader.ReadToEnd();
				}

				// 今回の取得情報を保持しておく
				this.pastAccessURL = this.accessURL;
				this.accessURL = uri.AbsoluteUri;

				// URL履歴（今入力してきたアクセス場所を保存しておく）
				if ( ( bool )args[0] )
				{
					this.accessHistory.Add( this.accessURL );


					// URL参照ポインタから後方のアクセス感じになっていた場合
					int eraseStartIndex = this.browseIndex + 1;
					int eraseLength = this.accessHistory.Count - 1 - eraseStartIndex;
					if ( eraseLength > 0 )
					{

						this.accessHistory.RemoveRange( eraseStartIndex, eraseLength );
					}

					// After an add, the browse position always points to the newest entry.
					this.browseIndex = this.accessHistory.Count - 1;
				}

			}   // end of if
		}   // end of BrowseProcess()



		/// <summary>
		/// ダウンロード用メソッド
		/// </summary>
		/// <param name="ftpURL"></param>
		/// <param name="args"></param>
		private void DownloadProcess( string ftpURL, object[] args )
		{

		}   // end of DownloadProcess()




#region method



		/// <summary>
		/// 
		/// FTPのディレクトリ一覧を取得するメソッド
		/// 
		/// </summary>
		/// <param name="ftpURL">FTP URL</param>
		/// <param name="bAddHistory">履歴追加指定</param>
		/// <returns>処理結果</returns>
		public bool Browse( string ftpURL, bool bAddHistory )
		{
			// Null credentials lead to anonymous or default credentials, per SettingFTPWebRequest.
			return this.Browse( ftpURL, null, null, bAddHistory );
		}	// end of Browse()


		/// <summary>
		/// 
		/// FTPのディレクトリ一覧を取得するメソッド
		/// 
		/// </summary>
		/// <param name="ftpURL">FTP URL</param>
		/// <param name="userName">ユーザ名</param>
		/// <param name="password">パスワード</param>
		/// <param name="bAddHistory">履歴追加指定</param>
		/// <returns>処理結果</returns>
		public bool Browse( string ftpURL, string userName, string password, bool bAddHistory )
		{
			if ( this.Connect( ftpURL, userName, password, FTP.MODE_ACQUIRE, bAddHistory, new ProcessDelegate( this.BrowseProcess ) ) )
			{
				this.Disconnect();
				return true;
			}


			return false;
		}	// end of Browse()


		/// <summary>
		/// 
		/// ファイルにダウンロードで送り込むメソッド
		/// 
		/// </summary>
		/// <param name="ftpDownloadURL">FTPダウンロードURL</param>
		/// <param name="downloadPath">ダウンロードファイル格納先</param>
		/// <returns>処理結果</returns>
		public bool Download( string ftpDownloadURL, string downloadPath )
		{
			return this.Download( ftpDownloadURL, null, null, downloadPath );
		}	// end of Download()


		/// <summary>
		/// 
		/// ファイルにダウンロードで送り込むメソッド
		/// 
		/// </summary>
		/// <param name="ftpDownloadURL">FTPダウンロードURL</param>
		/// <param name="userName">ユーザ名</param>
		/// <param name="password">パスワード</param>
		/// <param name="downloadPath">ダウンロードファイル格納先</param>
		/// <returns></returns>
		public bool Download( string ftpDownloadURL, string userName, string password, string downloadPath )
		{
			if ( this.Connect( ftpDownloadURL, userName, password, FTP.MODE_DOWNLOAD, false, null ) )
			{
				// The file is written from the open response stream before the connection is
				// closed, which it is even when the write throws.
				try
				{
					NORRIDEX_File.WriteData( this.responseStream, downloadPath );
				}
				finally
				{
					this.Disconnect();
				}
				return true;
			}


			return false;
		}	// end of Download()


		/// <summary>
		/// 
		/// ファイルをアップロードするメソッド
		/// 
		/// </summary>
		/// <param name="ftpUploadURL">アップロード先FTPのURL</param>
		/// <param name="userName">ユーザ名</param>
		/// <param name="password">パスワード</param>
		/// <returns></returns>
		public bool Upload( string ftpUploadURL, string userName, string password )
		{
			// STOR with no request stream written, so no file data is sent.
			if ( this.Connect( ftpUploadURL, userName, password, FTP.MODE_UPLOAD, false, null ) )
			{
				this.Disconnect();
				return true;
			}


			return false;
		}	// end of Upload()

		/// <summary>
		/// 
		/// 直近のアクセスURLに戻る。
		/// 
		/// </summary>
		/// <returns></returns>
		public bool Redirect()
		{
			// 1つ前に戻る
			int index = this.browseIndex - 1;
			// Going back from index 0, or with empty history, returns false without a request.
			if ( index < 0 )
			{
				return false;
			}



			/// そこに前あったアドレスが入っていたらそこに戻る
			if ( this.Browse( this.accessHistory[index], false ) )
			{
				// The position moves only after a successful Browse. Passing false keeps the
				// history unchanged.
				this.browseIndex--;
				return true;
			}


			return false;
		}   // end of Redirect()


		/// <summary>
		/// 
		/// 直近のアクセスURLから、進む
		/// Redirect関数実行時のみ反映される。
		/// 
		/// </summary>
		/// <returns></returns>
		public bool Go()
		{
			// 1つ先に進む
			int index = this.browseIndex + 1;
			// Forward moves are possible only while entries exist after the current position,
			// which happens after Redirect.
			if ( NORRIDEX_GTL.ConfirmOutOfRangeList( this.accessHistory, index ) )
			{
				return false;
			}



			/// そこにあったアドレスが入っていたらそこに進む
			if ( this.Browse( this.accessHistory[index], false ) )
			{
				this.browseIndex++;
				return true;
			}


			return false;
		}   // end of Go()

		/// <summary>
		/// 
		/// 現在のアクセスで一覧から情報が閲覧できるようにする
		/// 
		/// </summary>
		/// <returns></returns>
		public List<stDIRECTORYINFO> GetCurrentBrowseInfoesForList()
		{
			// シェルよろしくの表記　比較的シンプルに書かれるよ・データベースからの返信は改行ごとに情報が記載
			string[] response1Line = NORRIDEX_GTL.DivideString( this.response, Environment.NewLine );



			// 実行
			this.directoryInfoList.Clear();

			// Each line is parsed by BuildDirectoryInfo. A blank line, for example a trailing
			// newline, has too few tokens and throws.
			foreach ( string frame in response1Line )
			{
				stDIRECTORYINFO directoryInfo = new stDIRECTORYINFO();
				this.BuildDirectoryInfo( ref directoryInfo, frame );


				// 要素を保持する
				this.directoryInfoList.Add( directoryInfo );
			}

			// Returns the internal list. Callers see it cleared and refilled on the next call.
			return this.directoryInfoList;
		}   // end of GetCurrentBrowseInfoesForList


		/// <summary>
		/// 
		/// 現在のアクセスで一覧から情報が閲覧できるようにする
		/// 
		/// </summary>
		/// <returns></returns>
		public stDIRECTORYINFO[] GetCurrentBrowseInfoesForArray()
		{
			return this.GetCurrentBrowseInfoesForList().ToArray();
		}   // end of GetCurrentBrowseInfoesForArray


		/// <summary>
		/// 
		/// 現在のアクセスURLを返却する
		/// 
		/// </summary>
		/// <returns></returns>
		public string GetCurrentAccessURL()
		{
			// Empty only before the first Connect. After a failed connect this returns the last
			// successful URL.
			if ( this.uri != null )
			{
				return this.accessURL;
			}

			return string.Empty;
		}   // end of GetCurrentAccessURL


		/// <summary>
		/// 
		/// 一つ前にアクセスしたURLを返却する
		/// 
		/// </summary>
		/// <returns></returns>
		public string GetPastAccessURL()
		{
			return this.pastAccessURL;
		}   // end of GetPastAccessURL()
		#endregion // method
	}   // end of FTP
	#endregion // FTP

}   // end of NORRIDEX_Class
