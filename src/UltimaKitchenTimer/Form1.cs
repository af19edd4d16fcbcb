/*
 * Runs a countdown kitchen timer in a Windows Forms window, which also shows the current date and
 * time and draws an analog clock through two ClockBitmapRenderer objects: the main clock and a
 * preview on the settings tab. GlobalTimer drives the time label, the alert check and the main
 * clock redraw. AnimationTimer watches for second changes and briefly shakes the second hand by
 * rewriting currentClockTime. SettingTabTimer redraws the preview only while the settings tab is
 * selected. Form1_Load runs Initialize, which must create the renderers before the settings file
 * is read, and closing saves the clock picture path and theme index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UltimaKitchenTimer
{
    public class Form1 : Form
    {
        /* Member Variable *************/

        // System
        private NORRIDEX_NAudioLibrary.Music alermSound = null;

        // Application
        private bool bTimer = false;
        /// <summary>
        /// Holds DateTime.Now at the moment TimerSet runs, and is the base that alertTime is
        /// computed from.
        /// </summary>
        private System.DateTime setTime = System.DateTime.MinValue;
        /// <summary>
        /// Holds the moment after which ConfirmTimerAlert reports true. It is compared with
        /// DateTime.Now on every GlobalTimer tick while bTimer is set.
        /// </summary>
        private System.DateTime alertTime = System.DateTime.MinValue;
        /// <summary>
        /// Counts milliseconds by adding GlobalTimer.Interval while the alert sound is idle, and
        /// the sound replays once the count reaches 1000. It is not reset by TimerStop, so a
        /// partial count carries into the next alert.
        /// </summary>
        private int alermWaitCounter = 0;
        /// <summary>
        /// Holds the time the main clock draws. While a shake runs, its seconds are overwritten
        /// with shifted values, so it can differ from the real time by a few seconds.
        /// </summary>
        private System.DateTime currentClockTime = System.DateTime.Now;
        /// <summary>
        /// Holds the value currentClockTime had on the previous AnimationTimer tick, and is used
        /// only to detect a change of second.
        /// </summary>
        private System.DateTime pastClockTime = System.DateTime.Now;
        /// <summary>
        /// Holds the shake state: the on/off flag, a frame counter, the frame limit set in
        /// InitializeClock, and the current amplitude in seconds.
        /// </summary>
        private ClockNeedleAnimationInfo clockNeedleAnimation;

        // System.Drawing.
        private System.Drawing.Bitmap clockBlindPicture = null;
        /// <summary>
        /// Holds the path of the last background image that was applied, which is written to the
        /// settings file on close. It stays empty until a non-empty path is set.
        /// </summary>
        private string clockPictureFileName = string.Empty;

        // 3rd-Class Renderer
        private NORRIDEX_Class.ClockBitmapRenderer clock = null;
        /// <summary>
        /// Renders the preview on the settings tab, always at 7:00 with the live second, so only
        /// the theme parts matter there.
        /// </summary>
        private NORRIDEX_Class.ClockBitmapRenderer sampleClock = null;
        /// <summary>
        /// Splits list box indices: values below MAX_CLOCKPICTURE_THEME pick built-in theme images,
        /// and higher values pick files from addedClockThemeList.
        /// </summary>
        private enum enCLOCKPICTURETHEME
        {
            DEFAULT_THEME = 0,

            SIMPLE_THEME2 = 1,
            SIMPLE_THEME3 = 2,
            SIMPLE_THEME4 = 3,

            SUN_THEME = 4,

            /// <summary>
            /// Serves as both the count of built-in themes and the offset GetClockThemePicture
            /// subtracts; for example, list index 6 maps to addedClockThemeList[1].
            /// </summary>
            MAX_CLOCKPICTURE_THEME = 5
        };
        /// <summary>
        /// Holds the selected list box index, which is saved on close and restored by
        /// LoadSettingFile.
        /// </summary>
        private int currentClockThemeIndex = 0;
        /// <summary>
        /// Holds the full paths of theme images found on disk, in the same order their display
        /// names are appended to ClockThemeListBox.
        /// </summary>
        private List<string> addedClockThemeList = null;

        // Control
        private UltimaKitchenTimer.SourceCode.AlertSettingListForm alertSettingListForm = null;
        /// <summary>
        /// Holds a MemberwiseClone copy taken in InitializeControl, whose Size is read back on
        /// every resize to pin the window at that size.
        /// </summary>
        private Control initMainFormControl = null;

        // 警告、エラー
        List<Timer> timerList = new List<Timer>();


        public Form1()
        {
            InitializeComponent();
        }


        /* Event **************/

        private void AlermSettingButton_Click(object sender, EventArgs e)
        {
            // Opens a file dialog, and a sound is loaded only when the user confirms with OK.
            NORRIDEX_File file = new NORRIDEX_File();
            file.OpenFileDialogSetting(ConstantValue.STRING_ALERTSOUND_FILE_FILTER);
            file.ShowOpenFileDialog();

            if (file.ConfirmDialogOK()) {
                string soundFileName = file.GetOpenFileName();
                SettingAlermSound(soundFileName);
            }

            // Destroy runs on both the OK and cancel paths.
            file.Destroy();
        }


        private void TimerSetButton_Click(object sender, EventArgs e)
        {
            // Toggles the button: while a countdown is set, including after it has expired, a
            // click stops it and clears the alert; otherwise it starts a new countdown.
            if (this.bTimer) { 
                TimerStop();
                return; 
            }

            TimerSet();
        }


        private void GlobalTimer_Tick(object sender, EventArgs e)
        {
            // GlobalTimer has no Interval set, so it uses the Windows Forms default of 100 ms.
            ObserverProcess();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves settings before releasing the sound object.
            SaveSettingFile();

            RelinquishAll();
        }

        private void ClockPictureSettingButton_Click(object sender, EventArgs e)
        {
            // Follows the same dialog pattern as the alarm button, but applies the chosen file as
            // the main clock background.
            NORRIDEX_File file = new NORRIDEX_File();
            file.OpenFileDialogSetting(ConstantValue.STRING_CLOCKPICTURE_FILE_FILTER);
            file.ShowOpenFileDialog();

            if (file.ConfirmDialogOK()) {
                string clockImageFileName = file.GetOpenFileName();
                SettingClockBackPicture(clockImageFileName);
            }

            file.Destroy();
        }

        private void ClockThemeListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Access
            this.currentClockThemeIndex = this.ClockThemeListBox.SelectedIndex;

            // Process
            LoadAllClockThemePicture(this.currentClockThemeIndex);
            // Redraws the preview at once, so the new theme shows without waiting for
            // SettingTabTimer.
            RenderSampleClock();
        }

        private void ClockBrightnessTrackBar_Scroll(object sender, EventArgs e)
        {
            // Reads the track bar value divided by ten; for example, a value of 2 gives 0.2. Only
            // the main clock receives it, not the preview.
            float brightness = GetClockBrightness();
            clock.SettingBrightness(brightness);
            this.ClockBrightnessLabel.Text = brightness.ToString();
        }



        private void Form1_Load(object sender, EventArgs e)
        {
            Initialize();
        }

        private void Form1_Activated(object sender, EventArgs e)
        {
        }


        private void AppMainTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early if the sender is not a TabControl.
            TabControl tab = sender as TabControl;
            if (null == tab) {
                return;
            }

            // 設定タブ　参照
            if (NORRIDEX_GTL.ConfirmSameString(tab.SelectedTab.Text, "設定")) {
                // Runs the preview timer only while the tab whose text is "設定" is selected, and
                // stops it on any other tab.
                this.SettingTabTimer.Start();
            }
            else {
                this.SettingTabTimer.Stop();
            }

            // 再描画
            RenderSampleClock();
            RenderClock();
        }

        private void SettingTabTimer_Tick(object sender, EventArgs e)
        {
            // 再描画
            RenderSampleClock();
        }

        private void AlertListSettingButton_Click(object sender, EventArgs e)
        {
            // Allows one list form at a time: the field is non-null while the form is open and is
            // cleared in its FormClosed handler.
            if (null != this.alertSettingListForm) {
                return;
            }

            // Shows the form modeless, so the main form's timers and countdown keep running while
            // it is open.
            this.alertSettingListForm = new SourceCode.AlertSettingListForm();

            // Initialize
            this.alertSettingListForm.Initialize();

            // Event
            this.alertSettingListForm.FormClosed += alertSettingListForm_FormClosed;

            // Show...
            this.alertSettingListForm.Show();
        }

        private void alertSettingListForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // If a selection exists, its keyFileName becomes the alert sound. The field is reset
            // on both paths, so the button can open a new form afterwards.
            AlertListInfo alertInfo = this.alertSettingListForm.GetSelectAlertList();
            if (null == alertInfo) {
                this.alertSettingListForm = null;

                return;
            }

            SettingAlermSound(alertInfo.keyFileName);

            this.alertSettingListForm = null;
        }


        // 固定
        private void Form1_Resize(object sender, EventArgs e)
        {
            // Forces every resize back to the size captured during initialization.
            this.Size = this.initMainFormControl.Size;
        }

        // clockのanimation
        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            // Must run before ConfirmTickedClock, so the comparison is between this tick and the
            // previous one. Because pastClockTime may hold a shaken second from the previous
            // frame, a nonzero shake offset also counts as a change and sets the amplitude back to
            // 3.
            UpdateClockTime();


            // Needle animation trigger
            if (ConfirmTickedClock()) {
                // Starts a shake with an amplitude of 3 seconds. animationTimer is not reset here,
                // so a shake that is already running still ends on schedule.
                this.clockNeedleAnimation.vibrateLevel = 3;
                this.clockNeedleAnimation.bAnimation = true;
            }

            // One frame of the shake runs on every animation tick.
            AnimationVibrationClockNeedle();
        }



        /**** Confirm ********/

        private bool ConfirmTickedClock()
        {
            // Compares only the Second component; for example, 10:00:05 against 10:00:04 gives
            // true.
            if (this.currentClockTime.Second == this.pastClockTime.Second) return false;

            return true;
        }

        private bool ConfirmTimerAlert()
        {
            // Returns true only when the current time is strictly later than alertTime.
            if(System.DateTime.Compare(System.DateTime.Now, this.alertTime) > 0) {
                return true;
            }

            return false;
        }




        /**** Get ********/

        private bool GetClockShapeCircleFlag()
        {
            return this.ClockShapeSettingCheckBox.Checked;
        }

        private float GetClockBrightness()
        {
            // The track bar keeps its default 0 to 10 range, so the result runs from 0.0 to 1.0.
            return (float)(this.ClockBrightnessTrackBar.Value / 10.0);
        }



        private System.Drawing.Bitmap GetDefaultContentsClockThemePicture(int defaultContentsIndex)
        {
            // Returns null for indices outside the built-in template array, and the renderers are
            // then given null.
            if (NORRIDEX_GTL.ConfirmOutOfRangeArray(ConstantValue.TEMPLATE_DEFAULTCONTENTS_CLOCKTHEME, defaultContentsIndex)) {
                return null;
            }

            return NORRIDEX_GTL.LoadImageFromResource(this, ConstantValue.STRING_DEFAULTCONTENTS_CLOCK_DIRECTORY, ConstantValue.TEMPLATE_DEFAULTCONTENTS_CLOCKTHEME[defaultContentsIndex]);
        }

        private System.Drawing.Bitmap GetClockThemePicture(int themeContentsIndex)
        {
            // Subtracts the built-in count; for example, 5 - 5 gives 0, the first file-based
            // theme. A negative result or an index past the list end gives null.
            int offsetIndex = themeContentsIndex -
                NORRIDEX_GTL.ConvertEnumeration2Integer(enCLOCKPICTURETHEME.MAX_CLOCKPICTURE_THEME);
            if (offsetIndex < 0) {
                return null;
            }

            if (NORRIDEX_GTL.ConfirmOutOfRangeList(this.addedClockThemeList, offsetIndex)) {
                return null;
            }

            return NORRIDEX_GTL.LoadImage(this.addedClockThemeList[offsetIndex]);
        }




        /**** Error & Caution ********/

        private void MaybeSafeErrorCautionSectorStart()
        {
            // Disable Timer
            this.timerList.Clear();
            // Timers are components, not controls: the running ones are disabled and recorded.
            // MaybeSafeErrorCautionSectorEnd re-enables exactly that recorded set.
            foreach( object component in this.components.Components ) {
                if(component is Timer && (component as Timer).Enabled) {
                    Timer timer = component as Timer;
                    timer.Enabled = false;
                    this.timerList.Add(timer);
                }
            }
        }
        private void MaybeSafeErrorCautionSectorEnd()
        {
            // Enable Timer
            foreach (Timer timer in this.timerList) {
                timer.Enabled = true;
            }
        }

        // エラー発生の可能性のある警告メッセージ。
        private void MaybeSafeErrorCaution( string text, string title = "" )
        {
            // Pauses the enabled form timers while Caution runs, so no clock or alert handler
            // fires during it, then re-enables them.
            MaybeSafeErrorCautionSectorStart();

            NORRIDEX_GTL.Caution(text, title);

            MaybeSafeErrorCautionSectorEnd();
        }

        // エラー警告
        private void ErrorCaution( string text, string title = "" )
        {
            // Unlike MaybeSafeErrorCaution, this leaves all timers running.
            NORRIDEX_GTL.Caution(text, title);
        }

        // 初期失敗検知
        private bool ErrorConfirmation()
        {
            // Always returns false, so Initialize always proceeds.
            return false;
        }




        /**** SettingFile ********/

        private void SaveSettingFile()
        {   
            NORRIDEX_File settingFile = new NORRIDEX_File();
            // Opens the settings file for writing in Shift_JIS, the same encoding LoadSettingFile
            // reads with.
            settingFile.Save(ConstantValue.STRING_SETTING_FILEPATH, "Shift_JIS");

            // WriteAll...
            this.WriteSettingInfo(settingFile, ConstantValue.STRING_SETTINGFILE_CLOCKPICTURE_SECTOR, this.clockPictureFileName);
            this.WriteSettingInfo(settingFile, ConstantValue.STRING_SETTINGFILE_CLOCKTHEME_SECTOR, this.currentClockThemeIndex.ToString());

            settingFile.DestroyWriter();
        }
        private void WriteSettingInfo(NORRIDEX_File writer, string sectorString, string infoString)
        {
            // Writes one "KEY = VALUE" line, which is read back as three tokens: the key, "=", and
            // the value.
            writer.WriteLine(sectorString + " = " + infoString);
        }



        private void LoadSettingFile()
        {
            NORRIDEX_File settingFile = new NORRIDEX_File();
            // Returns when Load reports false, leaving the theme loaded by InitializeClock and the
            // default background in place.
            if (false == settingFile.Load(ConstantValue.STRING_SETTING_FILEPATH, "Shift_JIS")) {
                return;
            }

            string settingString = settingFile.ReadAll();
            settingFile.DestroyReader();

            NORRIDEX_File.NORRIDEX_FileBufferReader settingReader = new NORRIDEX_File.NORRIDEX_FileBufferReader(settingString);
            string clockPicture = string.Empty;
            // Uses the last built-in template index as the theme when the file has no theme key.
            int clockTheme = ConstantValue.TEMPLATE_DEFAULTCONTENTS_CLOCKTHEME.Length - 1;         
            while (true) {
                string sectorString = settingReader.ReadString();
                // Treats an empty token as the end of the buffer.
                if (NORRIDEX_GTL.ConfirmEmptyString(sectorString)) break;    // EOF...

                // Consumes unknown tokens one at a time and ignores them.
                switch (sectorString) {
                    case ConstantValue.STRING_SETTINGFILE_CLOCKPICTURE_SECTOR: clockPicture = ReadSettingInfoToString(settingReader); break;
                    case ConstantValue.STRING_SETTINGFILE_CLOCKTHEME_SECTOR: clockTheme = ReadSettingInfoToInteger(settingReader); break;

                    default: break;
                }
            }

            // ReloadAll...
            this.currentClockThemeIndex = clockTheme;
            // Applies the picture before the theme. An empty path is ignored by
            // SettingClockBackPicture, so a missing key keeps the current background.
            this.SettingClockBackPicture(clockPicture);    
            this.LoadAllClockThemePicture(clockTheme);
        }
        private string ReadSettingInfoToString(NORRIDEX_File.NORRIDEX_FileBufferReader reader)
        {
            // Skips the "=" token, then saves the position before reading the candidate value.
            reader.ReadString();
            reader.BackupCurrentReadIndex();

            string info = reader.ReadString();

            // Prevent the information of next line.
            if (NORRIDEX_GTL.ConfirmEmptyString(NORRIDEX_GTL.GetFormatFromFileName(info))) {
                info = string.Empty;
                reader.RestoreCurrentReadIndex();
            }

            return info;
        }

        private int ReadSettingInfoToInteger(NORRIDEX_File.NORRIDEX_FileBufferReader reader)
        {
            // Skips "=" and parses the next token as the theme index.
            reader.ReadString();
            return reader.ReadInteger();
        }



        /**** Clock ********/

        // 自動更新
        private void ObserverProcess()
        {
            // Each GlobalTimer tick does three things in order: it refreshes the date label,
            // handles an expired countdown, and redraws the main clock.
            SettingTimeLabel();

            // Time over...
            if (this.bTimer && ConfirmTimerAlert()) {
                // Runs on every tick after alertTime passes while bTimer stays true, not only
                // once. It only sets the button text, so repeating it changes nothing further.
                TimerAlertOnceProcess();
                TimerAlert();
            }
            
            // Draws currentClockTime, which may carry a shaken second set by AnimationTimer.
            RenderClock();
        }

        private void UpdateClockTime()
        {
            this.pastClockTime = this.currentClockTime;
            this.currentClockTime = System.DateTime.Now;
        }


        private void SettingTimeLabel()
        {
            // Date and time come from two separate reads of DateTime.Now.
            string dateText = NORRIDEX_GTL.GetYearDayWeekString(System.DateTime.Now);
            string timeText = NORRIDEX_GTL.GetTimeBySecondsString(System.DateTime.Now);
            string currentTimeText = dateText + " " + timeText;

            NORRIDEX_GTL.CommonSettingControlText(CurrentTimeLabel, currentTimeText);
        }


        private void TimerAlertOnceProcess()
        {
            this.TimerSetButton.Text = ConstantValue.STRING_TEXT_TIMERSTOP;
        }
        private void TimerAlert()
        {
            // With no sound loaded, the alert is only the changed button text.
            if (null == this.alermSound) return;
            // Replays only after the sound has ended or stopped, and only once the counter reaches
            // 1000. With a 100 ms interval, that takes about ten idle ticks.
            if (alermSound.ConfirmEndMusic() || alermSound.ConfirmNowStopping()) {
                if(this.alermWaitCounter >= 1000) {
                    alermSound.PlayAsSE();
                    this.alermWaitCounter = 0;
                }
                else {
                    this.alermWaitCounter += GlobalTimer.Interval;
                }
            }
        }

        private void AlertStop()
        {
            // Stops playback only if a sound is loaded.
            if (null != this.alermSound) alermSound.Stop();
        }

        private void TimerStop()
        {
            this.bTimer = false;
            // Restores the button text from its Tag, which InitializeComponent sets to the idle
            // label.
            NORRIDEX_GTL.CommonSettingControlText(this.TimerSetButton, this.TimerSetButton.Tag.ToString());

            AlertStop();
            
            // Clears the displayed alert time.
            TextSettingTimeTextBox(string.Empty);
        }

        private void TimerSet()
        {
            // alertTime starts from the same instant, so the added minutes are measured from the
            // button press.
            this.setTime = System.DateTime.Now;
            this.alertTime = this.setTime;

            try {
                int minutes = System.Convert.ToInt32(this.MinutesNumericUpDown.Value);
                // Adds whole minutes from the up-down control, whose range is 1 to 60; for
                // example, 14:05:30 plus 10 gives 14:15:30.
                this.alertTime = this.alertTime.Add(new System.TimeSpan(0, minutes, 0));

                TextSettingTimeTextBox(this.alertTime.ToShortTimeString());

                this.TimerSetButton.Text = ConstantValue.STRING_TEXT_TIMEROUT;
                // Sets bTimer last, so a failure in the try block leaves the countdown off.
                this.bTimer = true;
            }
            catch(Exception) {
                MaybeSafeErrorCaution("タイマー設定失敗", "エラー");
            }
        }


        /**** Clock Animation ********/

        private void AnimationVibrationClockNeedle()
        {
            // Does nothing when no shake is active.
            if (false == this.clockNeedleAnimation.bAnimation) return;


            // 終了時
            if(clockNeedleAnimation.animationTimer > clockNeedleAnimation.animationInterval) {
                // IsEnd...
                this.currentClockTime = new System.DateTime(this.currentClockTime.Year,
                                                            this.currentClockTime.Month,
                                                            this.currentClockTime.Day,
                                                            this.currentClockTime.Hour,
                                                            this.currentClockTime.Minute,
                                                            System.DateTime.Now.Second);
                // Parameter >> Stop
                this.clockNeedleAnimation.bAnimation = false; 
                // The code below still runs once more after the flags are cleared here: with
                // vibrateLevel 0, Random.Next(0, 0) returns 0, so the last frame shows the real
                // second. With animationInterval 10, this ending happens on the eleventh frame.
                this.clockNeedleAnimation.animationTimer = 0;
                this.clockNeedleAnimation.vibrateLevel = 0;
            }

            // Vibration
            System.Random random = new System.Random();
            int siteRange = clockNeedleAnimation.vibrateLevel;
            // Random.Next has an exclusive upper bound, so with amplitude 3 the offset ranges from
            // -3 to 2.
            int vibrateOffset = random.Next(0 - siteRange, siteRange);
            int seconds = System.DateTime.Now.Second + vibrateOffset;
             // Wraps within the minute without changing the hour or minute; for example, 58 + 3 =
             // 61 becomes 1, and 1 - 3 = -2 becomes 58.
             if (seconds >= 60) {
                seconds -= 60;
            }
            else if (seconds < 0) {
                int reverseSeconds = 0 - seconds;
                seconds = 60 - reverseSeconds;
            }

            // Keeps the year through minute of currentClockTime and replaces only the second with
            // the shifted value.
            this.currentClockTime = new System.DateTime(this.currentClockTime.Year,
                                                        this.currentClockTime.Month,
                                                        this.currentClockTime.Day,
                                                        this.currentClockTime.Hour, 
                                                        this.currentClockTime.Minute,
                                                        seconds);

            clockNeedleAnimation.animationTimer++;
            // Lowers the amplitude 3, 2, 1, 0 and clamps it at 0, so only the first frames after a
            // trigger move the hand.
            clockNeedleAnimation.vibrateLevel--;
            NORRIDEX_GTL.ClampMinimum(ref this.clockNeedleAnimation.vibrateLevel, 0);
        }


        /**** Clock Renderer ********/

        private void RenderSampleClock()
        {
            // Set the time is current.
            this.sampleClock.RenderClock(System.Drawing.Color.Transparent,
                                            7,
                                            0,
                                            System.DateTime.Now.Second);
        }

        /// <summary>
        /// Reads the clipping choice from the check box on every render, so toggling it takes
        /// effect on the next GlobalTimer tick.
        /// </summary>
        private void RenderClock()
        {
            // ClipSetting
            if (GetClockShapeCircleFlag()) {
                this.clock.ClippingOn();
            }
            else {
                this.clock.ClippingOff();
            }

            // Render...
            clock.RenderClock(System.Drawing.Color.Transparent,
                                            currentClockTime.Hour,
                                            currentClockTime.Minute,
                                            currentClockTime.Second);
        }



        /* alarmSound ********/

        private void LoadAlermSoundFile(string soundFileName)
        {
            // Relinquish...
            RelinquishAlermSound();   

            // Releases any previous sound first, so only one Music object is held.
            this.alermSound = new NORRIDEX_NAudioLibrary.Music();
            NORRIDEX_NAudioLibrary.Music.enERROR error = alermSound.LoadAnything(soundFileName);
            // NOT_LOAD stands for both: CommonLoad gives it for a failed load and an unknown format.
            if (NORRIDEX_NAudioLibrary.Music.enERROR.NOT_LOAD == error) {
                // Failure...
                this.MaybeSafeErrorCaution("音源ファイル読み込み失敗しました(音が鳴らない可能性があります)");
                RelinquishAlermSound();    
            }
        }

        private void SettingAlermSound( string soundFileName )
        {
            // LoadSoundFile...
            LoadAlermSoundFile(soundFileName);

            // Update...
            string fileName = NORRIDEX_GTL.GetDataNameFromFileName(soundFileName);
            // Shows the data name derived from the path, not the full path.
            NORRIDEX_GTL.CommonSettingControlText(this.SettingAlertTextBox, fileName);
        }


        /* ClockPicture ********/

        private void SettingClockBackPicture(string clockImageFileName)
        {
            // Ignores an empty path and leaves clockPictureFileName unchanged.
            if (NORRIDEX_GTL.ConfirmEmptyString(clockImageFileName)) {
                return;
            }

            LoadClockBackPicture(clockImageFileName);
            // Records the path only after the load call, then redraws the main clock.
            this.clockPictureFileName = clockImageFileName;
            RenderClock();
        }



        private void LoadClockBackPicture(string clockImageFileName)
        {
            System.Drawing.Bitmap LoadedImage = NORRIDEX_GTL.LoadImage(clockImageFileName);

            clock.InitializeOnlyBackPicture(LoadedImage);

            // The bitmap is disposed right after InitializeOnlyBackPicture returns, so the
            // renderer can use it only during that call.
            NORRIDEX_GTL.CommonDisposeObject(LoadedImage);
        }

        private void LoadSampleClockThemePicture(int defaultContentsIndex)
        {
            System.Drawing.Bitmap LoadedImage = GetDefaultContentsClockThemePicture(defaultContentsIndex);

            sampleClock.InitializeOnlyPartsPicture(LoadedImage);

            NORRIDEX_GTL.CommonDisposeObject(LoadedImage);
        }

        private void LoadAllClockThemePicture(int defaultContentsIndex)
        {
            System.Drawing.Bitmap LoadedImage = null;
            // Chooses the image source by index; for example, 2 reads a built-in resource, and 7
            // reads addedClockThemeList[2]. The result may be null.
            LoadedImage = defaultContentsIndex < NORRIDEX_GTL.ConvertEnumeration2Integer(enCLOCKPICTURETHEME.MAX_CLOCKPICTURE_THEME) ?
                                                                                    GetDefaultContentsClockThemePicture(defaultContentsIndex) :
                                                                                    GetClockThemePicture(defaultContentsIndex);
            // Gives the same image to both renderers before disposing it, which keeps the main
            // clock and the preview on the same theme.
            clock.InitializeOnlyPartsPicture(LoadedImage);
            sampleClock.InitializeOnlyPartsPicture(LoadedImage);

            NORRIDEX_GTL.CommonDisposeObject(LoadedImage);
        }


        /* TimerText ********/

        private void TextSettingTimeTextBox(string timeText)
        {
            this.SettingTimeTextBox.Text = timeText;
        }




        /**** Initial Release ********/

        // Initialize...
        private void Initialize()
        {
            // Initialization runs in a fixed order: the settings directory first, then the
            // renderers, then the controls and the settings file, which need the renderers.
            if(ErrorConfirmation()) {
                NORRIDEX_GTL.ShutDown();
                return;
            }

            InitializeSystem();
            InitializeClock();
            InitializeControl();
        }
        /// <summary>
        /// Creates the settings directory, which SaveSettingFile writes into on close.
        /// </summary>
        private void InitializeSystem()
        {
            // Directory生成
            NORRIDEX_GTL.GenerateDirectory(ConstantValue.STRING_SETTING_DIRECTORY);
        }
        
        private void InitializeClock()
        {
            // Binds each renderer to its picture box. The renderers must exist before
            // LoadSettingFile or any render call runs.
            this.clock = new NORRIDEX_Class.ClockBitmapRenderer(this.ClockPictureBox);
            this.sampleClock = new NORRIDEX_Class.ClockBitmapRenderer(this.SampleClockPictureBox);
            this.clock.Initialize();
            this.sampleClock.Initialize();

            // Animation...
            this.clockNeedleAnimation = new ClockNeedleAnimationInfo();
            // Sets the shake to ten frames, about 160 ms at the 16 ms AnimationTimer interval.
            clockNeedleAnimation.animationInterval = 10;

            // Picture...
            LoadAllClockThemePicture(0);
            this.clockBlindPicture = NORRIDEX_GTL.LoadImageFromResource(this, ConstantValue.STRING_DEFAULTCONTENTS_CLOCK_DIRECTORY, ConstantValue.STRING_DEFAULTCONTENTS_CLOCKPICTUREBLIND_FILE);
            this.clock.InitializeOnlyBlindPicture(this.clockBlindPicture);
            // The blind bitmap is disposed right after InitializeOnlyBlindPicture, as with the
            // other pictures here.
            NORRIDEX_GTL.CommonDisposeObject(this.clockBlindPicture);

            // Applies the designer track bar value as the starting brightness, 2 giving 0.2.
            this.clock.SettingBrightness(GetClockBrightness());
        }

        private void InitializeControl()
        {
            this.Text = NORRIDEX_GTL.GetApplicationName(this);

            // The copy is taken after InitializeComponent, so it captures the designed size, and
            // the Resize handler is attached only after the copy exists.
            this.initMainFormControl = this.MemberwiseClone() as Control;
            this.Resize += new System.EventHandler(this.Form1_Resize);

            // Fills addedClockThemeList before LoadSettingFile, because a saved index of 5 or more
            // looks up that list.
            InitializeClockTheme();
            LoadSettingFile();
        }
        private void InitializeClockTheme()
        {
            // The list is created before the early return, so it is never null later.
            this.addedClockThemeList = new List<string>();

            // Template...
            NORRIDEX_GTL.InitializeListBox(ClockThemeListBox, ConstantValue.TEMPLATE_CLOCKTHEME_NAMES);

            // Themeに所属するファイル名を取得する。
            string[] themeFileNameArray = NORRIDEX_GTL.GetAllFileNameFromOnlyDirectoryPath(ConstantValue.STRING_THEME_CLOCK_DIRECTORY);
            // When no theme files are found, the list box shows only the built-in names.
            if (null == themeFileNameArray) {
                return;
            }

            for( int fileCount = 0; fileCount < themeFileNameArray.Length; ++fileCount ) {
                string filePath = themeFileNameArray[fileCount];
                // Replaces each array entry with its display name in place, while the full path is
                // kept in the list at the same index.
                themeFileNameArray[fileCount] = NORRIDEX_GTL.GetDataNameFromFileName(filePath);
                this.addedClockThemeList.Add(filePath);   // Copy filePathList
            }

            // 時計テーマを追加する
            NORRIDEX_GTL.AddItemListBox(this.ClockThemeListBox, themeFileNameArray);
        }


        /************/

        private void RelinquishAlermSound()
        {
            if (null != alermSound) {
                // Invalidates the sound before dropping the reference, and null marks it as
                // unloaded for TimerAlert and AlertStop.
                alermSound.Invalidate();
                alermSound = null;
            }
        }

        private void RelinquishAll()
        {
            RelinquishAlermSound();
        }


        /**** Designer ********/

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                // Disposing the components container also disposes the three timers created with
                // it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// GlobalTimer and AnimationTimer start enabled here, while SettingTabTimer starts disabled
        /// until the settings tab is selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.TimerSetButton = new System.Windows.Forms.Button();
            this.MinutesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.AlermSettingButton = new System.Windows.Forms.Button();
            this.ClockPictureBox = new System.Windows.Forms.PictureBox();
            this.CurrentTimeLabel = new System.Windows.Forms.Label();
            this.GlobalTimer = new System.Windows.Forms.Timer(this.components);
            this.AppMainTabControl = new System.Windows.Forms.TabControl();
            this.TimerTabPage = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.ClockPictureSettingButton = new System.Windows.Forms.Button();
            this.SettingTabPage = new System.Windows.Forms.TabPage();
            this.AlertListSettingButton = new System.Windows.Forms.Button();
            this.SampleClockPictureBox = new System.Windows.Forms.PictureBox();
            this.SettingAlertTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ClockBrightnessLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ClockBrightnessTrackBar = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.ClockThemeListBox = new System.Windows.Forms.ListBox();
            this.ClockShapeSettingCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SettingTimeTextBox = new System.Windows.Forms.TextBox();
            this.SettingTabTimer = new System.Windows.Forms.Timer(this.components);
            this.AnimationTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.MinutesNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClockPictureBox)).BeginInit();
            this.AppMainTabControl.SuspendLayout();
            this.TimerTabPage.SuspendLayout();
            this.SettingTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SampleClockPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClockBrightnessTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // TimerSetButton
            // 
            this.TimerSetButton.Location = new System.Drawing.Point(182, 270);
            this.TimerSetButton.Margin = new System.Windows.Forms.Padding(5);
            this.TimerSetButton.Name = "TimerSetButton";
            this.TimerSetButton.Size = new System.Drawing.Size(184, 49);
            this.TimerSetButton.TabIndex = 0;
            this.TimerSetButton.Tag = "タイマーセット";
            this.TimerSetButton.Text = "タイマーセット";
            this.TimerSetButton.UseVisualStyleBackColor = true;
            this.TimerSetButton.Click += new System.EventHandler(this.TimerSetButton_Click);
            // 
            // MinutesNumericUpDown
            // 
            this.MinutesNumericUpDown.Location = new System.Drawing.Point(16, 16);
            this.MinutesNumericUpDown.Margin = new System.Windows.Forms.Padding(5);
            this.MinutesNumericUpDown.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.MinutesNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.MinutesNumericUpDown.Name = "MinutesNumericUpDown";
            this.MinutesNumericUpDown.Size = new System.Drawing.Size(65, 29);
            this.MinutesNumericUpDown.TabIndex = 1;
            this.MinutesNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MinutesNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(91, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 24);
            this.label1.TabIndex = 2;
            this.label1.Text = "分後";
            // 
            // AlermSettingButton
            // 
            this.AlermSettingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AlermSettingButton.Location = new System.Drawing.Point(10, 270);
            this.AlermSettingButton.Margin = new System.Windows.Forms.Padding(5);
            this.AlermSettingButton.Name = "AlermSettingButton";
            this.AlermSettingButton.Size = new System.Drawing.Size(71, 49);
            this.AlermSettingButton.TabIndex = 3;
            this.AlermSettingButton.Text = "アラーム音源設定";
            this.AlermSettingButton.UseVisualStyleBackColor = true;
            this.AlermSettingButton.Click += new System.EventHandler(this.AlermSettingButton_Click);
            // 
            // ClockPictureBox
            // 
            this.ClockPictureBox.Location = new System.Drawing.Point(85, 55);
            this.ClockPictureBox.Name = "ClockPictureBox";
            this.ClockPictureBox.Size = new System.Drawing.Size(200, 200);
            this.ClockPictureBox.TabIndex = 4;
            this.ClockPictureBox.TabStop = false;
            // 
            // CurrentTimeLabel
            // 
            this.CurrentTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.CurrentTimeLabel.AutoSize = true;
            this.CurrentTimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CurrentTimeLabel.Location = new System.Drawing.Point(229, 29);
            this.CurrentTimeLabel.Name = "CurrentTimeLabel";
            this.CurrentTimeLabel.Size = new System.Drawing.Size(63, 15);
            this.CurrentTimeLabel.TabIndex = 5;
            this.CurrentTimeLabel.Text = "日付\u3000時間";
            // 
            // GlobalTimer
            // 
            this.GlobalTimer.Enabled = true;
            this.GlobalTimer.Tick += new System.EventHandler(this.GlobalTimer_Tick);
            // 
            // AppMainTabControl
            // 
            this.AppMainTabControl.Controls.Add(this.TimerTabPage);
            this.AppMainTabControl.Controls.Add(this.SettingTabPage);
            this.AppMainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AppMainTabControl.Location = new System.Drawing.Point(0, 0);
            this.AppMainTabControl.Name = "AppMainTabControl";
            this.AppMainTabControl.SelectedIndex = 0;
            this.AppMainTabControl.Size = new System.Drawing.Size(384, 362);
            this.AppMainTabControl.TabIndex = 7;
            this.AppMainTabControl.SelectedIndexChanged += new System.EventHandler(this.AppMainTabControl_SelectedIndexChanged);
            // 
            // TimerTabPage
            // 
            this.TimerTabPage.Controls.Add(this.label7);
            this.TimerTabPage.Controls.Add(this.ClockPictureSettingButton);
            this.TimerTabPage.Controls.Add(this.MinutesNumericUpDown);
            this.TimerTabPage.Controls.Add(this.TimerSetButton);
            this.TimerTabPage.Controls.Add(this.CurrentTimeLabel);
            this.TimerTabPage.Controls.Add(this.label1);
            this.TimerTabPage.Controls.Add(this.ClockPictureBox);
            this.TimerTabPage.Controls.Add(this.AlermSettingButton);
            this.TimerTabPage.Location = new System.Drawing.Point(4, 33);
            this.TimerTabPage.Name = "TimerTabPage";
            this.TimerTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.TimerTabPage.Size = new System.Drawing.Size(376, 325);
            this.TimerTabPage.TabIndex = 0;
            this.TimerTabPage.Text = "タイマー";
            this.TimerTabPage.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(257, 3);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(102, 24);
            this.label7.TabIndex = 7;
            this.label7.Text = "現在の時刻";
            // 
            // ClockPictureSettingButton
            // 
            this.ClockPictureSettingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ClockPictureSettingButton.Location = new System.Drawing.Point(91, 270);
            this.ClockPictureSettingButton.Margin = new System.Windows.Forms.Padding(5);
            this.ClockPictureSettingButton.Name = "ClockPictureSettingButton";
            this.ClockPictureSettingButton.Size = new System.Drawing.Size(81, 49);
            this.ClockPictureSettingButton.TabIndex = 6;
            this.ClockPictureSettingButton.Text = "時計の背景画像設定";
            this.ClockPictureSettingButton.UseVisualStyleBackColor = true;
            this.ClockPictureSettingButton.Click += new System.EventHandler(this.ClockPictureSettingButton_Click);
            // 
            // SettingTabPage
            // 
            this.SettingTabPage.Controls.Add(this.AlertListSettingButton);
            this.SettingTabPage.Controls.Add(this.SampleClockPictureBox);
            this.SettingTabPage.Controls.Add(this.SettingAlertTextBox);
            this.SettingTabPage.Controls.Add(this.label6);
            this.SettingTabPage.Controls.Add(this.ClockBrightnessLabel);
            this.SettingTabPage.Controls.Add(this.label5);
            this.SettingTabPage.Controls.Add(this.ClockBrightnessTrackBar);
            this.SettingTabPage.Controls.Add(this.label4);
            this.SettingTabPage.Controls.Add(this.ClockThemeListBox);
            this.SettingTabPage.Controls.Add(this.ClockShapeSettingCheckBox);
            this.SettingTabPage.Controls.Add(this.label3);
            this.SettingTabPage.Controls.Add(this.SettingTimeTextBox);
            this.SettingTabPage.Location = new System.Drawing.Point(4, 33);
            this.SettingTabPage.Name = "SettingTabPage";
            this.SettingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.SettingTabPage.Size = new System.Drawing.Size(376, 325);
            this.SettingTabPage.TabIndex = 1;
            this.SettingTabPage.Text = "設定";
            this.SettingTabPage.UseVisualStyleBackColor = true;
            // 
            // AlertListSettingButton
            // 
            this.AlertListSettingButton.AutoSize = true;
            this.AlertListSettingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AlertListSettingButton.Location = new System.Drawing.Point(243, 93);
            this.AlertListSettingButton.Name = "AlertListSettingButton";
            this.AlertListSettingButton.Size = new System.Drawing.Size(33, 25);
            this.AlertListSettingButton.TabIndex = 19;
            this.AlertListSettingButton.Text = "...";
            this.AlertListSettingButton.UseVisualStyleBackColor = true;
            this.AlertListSettingButton.Click += new System.EventHandler(this.AlertListSettingButton_Click);
            // 
            // SampleClockPictureBox
            // 
            this.SampleClockPictureBox.Location = new System.Drawing.Point(243, 241);
            this.SampleClockPictureBox.Name = "SampleClockPictureBox";
            this.SampleClockPictureBox.Size = new System.Drawing.Size(125, 80);
            this.SampleClockPictureBox.TabIndex = 18;
            this.SampleClockPictureBox.TabStop = false;
            // 
            // SettingAlertTextBox
            // 
            this.SettingAlertTextBox.Enabled = false;
            this.SettingAlertTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SettingAlertTextBox.Location = new System.Drawing.Point(12, 93);
            this.SettingAlertTextBox.Multiline = true;
            this.SettingAlertTextBox.Name = "SettingAlertTextBox";
            this.SettingAlertTextBox.Size = new System.Drawing.Size(224, 24);
            this.SettingAlertTextBox.TabIndex = 17;
            this.SettingAlertTextBox.Tag = "設定時刻";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 24);
            this.label6.TabIndex = 16;
            this.label6.Text = "アラート音";
            // 
            // ClockBrightnessLabel
            // 
            this.ClockBrightnessLabel.AutoSize = true;
            this.ClockBrightnessLabel.Location = new System.Drawing.Point(163, 185);
            this.ClockBrightnessLabel.Name = "ClockBrightnessLabel";
            this.ClockBrightnessLabel.Size = new System.Drawing.Size(48, 24);
            this.ClockBrightnessLabel.TabIndex = 14;
            this.ClockBrightnessLabel.Text = "明度";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 149);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 24);
            this.label5.TabIndex = 13;
            this.label5.Text = "時計画像の明暗";
            // 
            // ClockBrightnessTrackBar
            // 
            this.ClockBrightnessTrackBar.Location = new System.Drawing.Point(12, 171);
            this.ClockBrightnessTrackBar.Name = "ClockBrightnessTrackBar";
            this.ClockBrightnessTrackBar.Size = new System.Drawing.Size(145, 45);
            this.ClockBrightnessTrackBar.TabIndex = 12;
            this.ClockBrightnessTrackBar.Value = 2;
            this.ClockBrightnessTrackBar.Scroll += new System.EventHandler(this.ClockBrightnessTrackBar_Scroll);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 219);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 24);
            this.label4.TabIndex = 11;
            this.label4.Text = "時計のテーマ";
            // 
            // ClockThemeListBox
            // 
            this.ClockThemeListBox.FormattingEnabled = true;
            this.ClockThemeListBox.ItemHeight = 24;
            this.ClockThemeListBox.Location = new System.Drawing.Point(12, 241);
            this.ClockThemeListBox.Name = "ClockThemeListBox";
            this.ClockThemeListBox.Size = new System.Drawing.Size(224, 76);
            this.ClockThemeListBox.TabIndex = 10;
            this.ClockThemeListBox.SelectedIndexChanged += new System.EventHandler(this.ClockThemeListBox_SelectedIndexChanged);
            // 
            // ClockShapeSettingCheckBox
            // 
            this.ClockShapeSettingCheckBox.AutoSize = true;
            this.ClockShapeSettingCheckBox.Checked = true;
            this.ClockShapeSettingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ClockShapeSettingCheckBox.Location = new System.Drawing.Point(12, 123);
            this.ClockShapeSettingCheckBox.Name = "ClockShapeSettingCheckBox";
            this.ClockShapeSettingCheckBox.Size = new System.Drawing.Size(175, 28);
            this.ClockShapeSettingCheckBox.TabIndex = 9;
            this.ClockShapeSettingCheckBox.Text = "時計の形を丸くする";
            this.ClockShapeSettingCheckBox.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 24);
            this.label3.TabIndex = 8;
            this.label3.Text = "設定時刻";
            // 
            // SettingTimeTextBox
            // 
            this.SettingTimeTextBox.Enabled = false;
            this.SettingTimeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SettingTimeTextBox.Location = new System.Drawing.Point(12, 40);
            this.SettingTimeTextBox.Multiline = true;
            this.SettingTimeTextBox.Name = "SettingTimeTextBox";
            this.SettingTimeTextBox.Size = new System.Drawing.Size(224, 24);
            this.SettingTimeTextBox.TabIndex = 7;
            this.SettingTimeTextBox.Tag = "設定時刻";
            // 
            // SettingTabTimer
            // 
            this.SettingTabTimer.Tick += new System.EventHandler(this.SettingTabTimer_Tick);
            // 
            // AnimationTimer
            // 
            this.AnimationTimer.Enabled = true;
            this.AnimationTimer.Interval = 16;
            this.AnimationTimer.Tick += new System.EventHandler(this.AnimationTimer_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 362);
            this.Controls.Add(this.AppMainTabControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Form1";
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MinutesNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClockPictureBox)).EndInit();
            this.AppMainTabControl.ResumeLayout(false);
            this.TimerTabPage.ResumeLayout(false);
            this.TimerTabPage.PerformLayout();
            this.SettingTabPage.ResumeLayout(false);
            this.SettingTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SampleClockPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClockBrightnessTrackBar)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button TimerSetButton;
        private System.Windows.Forms.NumericUpDown MinutesNumericUpDown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button AlermSettingButton;
        private System.Windows.Forms.PictureBox ClockPictureBox;
        private System.Windows.Forms.Label CurrentTimeLabel;
        /// <summary>
        /// Drives ObserverProcess at the default 100 ms interval, which is also the step TimerAlert
        /// adds to its counter.
        /// </summary>
        private System.Windows.Forms.Timer GlobalTimer;
        private System.Windows.Forms.TabControl AppMainTabControl;
        private System.Windows.Forms.TabPage TimerTabPage;
        private System.Windows.Forms.TabPage SettingTabPage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox SettingTimeTextBox;
        private System.Windows.Forms.Button ClockPictureSettingButton;
        private System.Windows.Forms.CheckBox ClockShapeSettingCheckBox;
        private System.Windows.Forms.ListBox ClockThemeListBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label ClockBrightnessLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TrackBar ClockBrightnessTrackBar;
        private System.Windows.Forms.TextBox SettingAlertTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox SampleClockPictureBox;
        /// <summary>
        /// Redraws the preview while the settings tab is selected.
        /// </summary>
        private System.Windows.Forms.Timer SettingTabTimer;
        private System.Windows.Forms.Button AlertListSettingButton;
        /// <summary>
        /// Ticks every 16 ms to detect second changes and step the needle shake.
        /// </summary>
        private System.Windows.Forms.Timer AnimationTimer;
    }
}
