/*
 * Collects the timer's shared constants: image cut coordinates, clock scale values, relative
 * folder and file names, dialog filters, display texts and setting section names. Each array
 * property builds a new array on every read, so changing one returned array leaves the others
 * untouched.
 */
namespace UltimaKitchenTimer
{
	public class ConstantValue
	{
		#region CLOCKPARTS
		/// <summary>
		/// The hour, minute and second needles share this Y, width and height and differ only in X
		/// (80, 96, 112), spaced 16 apart, the same as the common width.
		/// </summary>
		public const int CLOCKPARTS_NEEDLE_COMMON_CUT_Y = 16;
		public const int CLOCKPARTS_NEEDLE_COMMON_CUT_WIDTH = 16; 
		public const int CLOCKPARTS_NEEDLE_COMMON_CUT_HEIGHT = 112;
		public const int CLOCKPARTS_NEEDLE_COMMON_CENTEROFFSET_Y = 16;
		public const int CLOCKPARTS_NEEDLE_HOUR_CUT_X = 80;
		public const int CLOCKPARTS_NEEDLE_MINUTE_CUT_X = 96;
		public const int CLOCKPARTS_NEEDLE_SECOND_CUT_X = 112;
		public const int CLOCKPARTS_CENTER_DOT_CUT_X = 8;
		public const int CLOCKPARTS_CENTER_DOT_CUT_Y = 8;
		public const int CLOCKPARTS_CENTER_DOT_SIZE = 64; 
		public const int CLOCKPARTS_TIMEDOT_COMMON_CUT_Y = 80;
		public const int CLOCKPARTS_TIMEDOT_COMMON_CUT_WIDTH = 16;
		public const int CLOCKPARTS_TIMEDOT_COMMON_CUT_HEIGHT = 16;
		/// <summary>
		/// Small, medium and large dots step X by 16, the common dot width, so their regions sit
		/// side by side.
		/// </summary>
		public const int CLOCKPARTS_TIMEDOT_SMALL_CUTX = 0;
		public const int CLOCKPARTS_TIMEDOT_MEDIUM_CUTX = 16;
		public const int CLOCKPARTS_TIMEDOT_LARGE_CUTX = 32; 
		#endregion

		#region CLOCK
		public const float CLOCK_SCALE = 90;
		public const float CLOCK_TIMEDOT_POSITION_ANGLEBIAS = 180;
		public const int MAX_CLOCKTIMEDOT_POSITION = 60;
		#endregion

		#region STRING
		/// <summary>
		/// Folder constants end in a slash so a file name can be appended, as
		/// STRING_SETTING_FILEPATH does; the clock default-contents folder does not.
		/// </summary>
		public const string STRING_SETTING_DIRECTORY = "Setting/";
		public const string STRING_ALERT_DIRECTORY = "Alert/";
		public const string STRING_THEME_CLOCK_DIRECTORY = "Theme/";
		public const string STRING_DEFAULTCONTENTS_DIRECTORY = "DefaultContents/";
		public const string STRING_DEFAULTCONTENTS_CLOCK_DIRECTORY = "DefaultContents/Clock";
		public const string STRING_SETTING_FILE = "setting.ini";
		public const string STRING_DEFAULTCONTENTS_CLOCKTHEME1_FILE = "DefaultClockParts.png";
		public const string STRING_DEFAULTCONTENTS_CLOCKTHEME2_FILE = "ClockPartsSimple2.png";
		public const string STRING_DEFAULTCONTENTS_CLOCKTHEME3_FILE = "ClockPartsSimple3.png";
		public const string STRING_DEFAULTCONTENTS_CLOCKTHEME4_FILE = "ClockPartsSimple4.png";
		public const string STRING_DEFAULTCONTENTS_CLOCKTHEME_SUN_FILE = "ClockPartsSun.png";
		public const string STRING_DEFAULTCONTENTS_CLOCKPICTUREBLIND_FILE = "ClockPictureBlind.png";
		public static string[] TEMPLATE_DEFAULTCONTENTS_CLOCKTHEME
		{
			// Same order and count (five) as TEMPLATE_CLOCKTHEME_NAMES, so index i of one names
			// the theme file at index i of the other.
			get { return new string[] { STRING_DEFAULTCONTENTS_CLOCKTHEME1_FILE, STRING_DEFAULTCONTENTS_CLOCKTHEME2_FILE, STRING_DEFAULTCONTENTS_CLOCKTHEME3_FILE, STRING_DEFAULTCONTENTS_CLOCKTHEME4_FILE, STRING_DEFAULTCONTENTS_CLOCKTHEME_SUN_FILE }; }
		}
		public static string[] TEMPLATE_CLOCKTHEME_NAMES
		{
			get { return new string[] {"でふぉるとて～ま", "シンプルテーマ2", "シンプルテーマ3", "シンプルテーマ4", "太陽のテーマ"}; }
		}
		/// <summary>
		/// Folded at compile time to "Setting/setting.ini".
		/// </summary>
		public const string STRING_SETTING_FILEPATH = STRING_SETTING_DIRECTORY + STRING_SETTING_FILE;
		/// <summary>
		/// Uses the file dialog filter format: display text, a bar, then patterns joined by
		/// semicolons.
		/// </summary>
		public const string STRING_ALERTSOUND_FILE_FILTER = "音楽ファイル(*.wav, *.mp3, *.ogg)|*.wav;*.mp3;*.ogg";
		public const string STRING_CLOCKPICTURE_FILE_FILTER = "画像ファイル(*.jpg, *.png)|*.jpg;*.png";
		public const string STRING_TEXT_TIMERSTOP = "タイマー停止";
		public const string STRING_TEXT_TIMEROUT = "タイマー中断";
		public const string STRING_SETTINGFILE_CLOCKPICTURE_SECTOR = "clockpicture";
		public const string STRING_SETTINGFILE_CLOCKTHEME_SECTOR = "clocktheme";
		#endregion
		public static int[] TEMPLATE_TIMEPOINT_LARGE
		{
			// Four values 15 apart, each below MAX_CLOCKTIMEDOT_POSITION (60).
			get { return new int[] {0, 15, 30, 45}; }
		}
	}
}
