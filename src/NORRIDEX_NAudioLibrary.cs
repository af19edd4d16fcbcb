/*
 * Wraps NAudio so callers can load a sound from a file path or a resource stream, then play,
 * pause, stop, loop, seek and change its volume. Each load goes through CommonLoad, which picks a
 * reader by format, wraps it in a WaveChannel32 and binds a WaveOut player to it. From then on,
 * waveStream holds the channel, so every position, length and volume call works on that one
 * object. The static helpers do nothing on a null Music, so callers can hold unloaded sounds.
 */
using System;
using System.IO;
using System.Windows.Forms;

using NAudio.Wave;
using NAudio.Vorbis;

class NORRIDEX_NAudioLibrary
{
	public static void SafePlay(NORRIDEX_NAudioLibrary.Music music)
	{
		if (music != null)
		{
			music.PlayAsBGM();
		}
	}
	public static void SafeStop(NORRIDEX_NAudioLibrary.Music music)
	{
		if (music != null)
		{
			music.Stop();
		}
	}
	public static void SafePause(NORRIDEX_NAudioLibrary.Music music)
	{
		if (music != null)
		{
			music.Pause();
		}
	}
	/// <summary>
	/// The ref parameter lets the caller's own variable be set to null after its players and
	/// streams are disposed.
	/// </summary>
	public static void SafeInvalidateMusic(ref NORRIDEX_NAudioLibrary.Music music)
	{
		if (music != null)
		{
			music.Invalidate();
			music = null;
		}
	}
	/// <summary>
	/// Each non-null element is invalidated and cleared, and then the caller's array reference
	/// itself is set to null.
	/// </summary>
	public static void SafeInvalidateMusic(ref NORRIDEX_NAudioLibrary.Music[] musicArray)
	{
		if (musicArray == null)
		{
			return;
		}
		int count = musicArray.Length;
		for (int i = 0; i < count; i++)
		{
			if (musicArray[i] != null)
			{
				musicArray[i].Invalidate();
				musicArray[i] = null;
			}
		}
		musicArray = null;
	}
	public class Music : NORRIDEX_Class.AudioMasterClass
	{
		/// <summary>
		/// Player and stream are both null until a load succeeds; most methods return early in that
		/// state.
		/// </summary>
		WaveOut wavePlayer;
		WaveStream waveStream;
		WaveChannel32 waveChannel;
		/// <summary>
		/// Captured once at load, in bytes of the channel's output format.
		/// </summary>
		long waveLength;

		const int DEFAULT_VOLUME = 100; //Max=100,Min=0
		const long ERROR_LENGTH = 0L;

		public Music()
		{
			this.wavePlayer = null;
			this.waveStream = null;
			this.waveLength = 0L;
		}

		public void Invalidate()
		{
			this.Stop();
			if (this.wavePlayer != null)
			{
				this.wavePlayer.Dispose();
				this.wavePlayer = null;
			}
			if (this.waveStream != null)
			{
				this.waveStream.Dispose();
				this.waveStream = null;
			}
		}

		public bool ConfirmEndMusic()
		{
			if (this.waveStream == null)
			{
				//Waveオブジェクトが無いため終了
				return true;
			}

			// Position stops at Length at the end of data; >= also covers a position set past it.
			if (this.waveStream.Position >= this.waveStream.Length)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Only NOT_LOAD and NOT_ERROR are returned by the load methods shown here.
		/// </summary>
		public enum enERROR
		{
			NOT_LOAD = -50,
			NOT_FOUND_DIRECTORY = -49,
			NOT_ERROR = 0,
		}
		/// <summary>
		/// The source is a Stream or a path string. A path takes priority when choosing which
		/// reader constructor to call. Only Vorbis and WaveChannel32 failures become NOT_LOAD;
		/// exceptions from the mp3, wav and m4a readers reach the caller.
		/// </summary>
		enERROR CommonLoad(object source, string format)
		{
			System.IO.Stream stream = source as System.IO.Stream;
			String smallFileName = source as String;

			if ((NORRIDEX_GTL.ConfirmNull(stream)) &&
			   (NORRIDEX_GTL.ConfirmNull(smallFileName)))
			{
				//両方NULLなのでロード失敗
				return enERROR.NOT_LOAD;
			}

			switch (format)
			{
				case ".mp3":

					this.waveStream = (smallFileName == null) ? new Mp3FileReader(stream) : new Mp3FileReader(smallFileName);
					break;
				case ".wav":
					this.waveStream = (smallFileName == null) ? new WaveFileReader(stream) : new WaveFileReader(smallFileName);
					break;
				case ".ogg":
					try
					{
						this.waveStream = (smallFileName == null) ? new VorbisWaveReader(stream) : new VorbisWaveReader(smallFileName);//原因は分からないが、たまにここで落ちる
					}
					catch (Exception)
					{
						return enERROR.NOT_LOAD;
					}
					break;
				case ".m4a":
					// For streams this uses StreamMediaFoundationReader; for paths it uses the
					// file-based MediaFoundationReader.
					this.waveStream = (smallFileName == null) ? new StreamMediaFoundationReader(stream) : new MediaFoundationReader(smallFileName);
					break;
				case ".flac":
				default:
					return enERROR.NOT_LOAD;
			}
			try
			{
				// Not padded with silence, so the player stops at the end of the sound.
				this.waveChannel = new WaveChannel32(this.waveStream) { PadWithZeroes = false };
			}
			catch (Exception)
			{
				return enERROR.NOT_LOAD;
			}

			// Once this line runs, the raw reader is reachable only through the channel, so Stop,
			// seeking and Length all act on the converted stream.
			this.waveStream = this.waveChannel;
			this.waveLength = this.waveStream.Length;
			this.wavePlayer = new WaveOut();

			// Init must follow the reassignment above, so that the player reads through the
			// channel and its volume.
			this.wavePlayer.Init(this.waveStream);
			SetFileName(smallFileName);

			return enERROR.NOT_ERROR;
		}
		public enERROR LoadMp3(String fileName)
		{
			return this.CommonLoad(fileName, ".mp3");
		}
		public enERROR LoadOgg(String fileName)
		{
			return this.CommonLoad(fileName, ".ogg");
		}
		public enERROR LoadAnything(String fileName)
		{
			String format = NORRIDEX_GTL.GetFormatFromFileNameGT(fileName);
			return this.CommonLoad(fileName, format);
		}
		public enERROR LoadMp3FromResource(Form own, String folderName, String fileName)
		{
			Stream stream = NORRIDEX_GTL.GetResourceStream(own, folderName, fileName);
			return this.CommonLoad(stream, ".mp3");
		}
		public enERROR LoadWaveFromResource(Form own, String folderName, String fileName)
		{
			Stream stream = NORRIDEX_GTL.GetResourceStream(own, folderName, fileName);
			return this.CommonLoad(stream, ".wav");
		}


		/// <summary>
		/// Always restarts from the beginning, whereas PlayAsBGM resumes from wherever Pause or a
		/// seek left the stream.
		/// </summary>
		public void PlayAsSE()
		{
			if (this.wavePlayer == null)
			{
				return;
			}
			// The float literal selects the seconds overload, so this sets CurrentTime to zero.
			SetPosition(0.0f);
			this.wavePlayer.Play();
		}

		public void PlayAsBGM()
		{
			if (this.wavePlayer == null)
			{
				return;
			}

			this.wavePlayer.Play();
		}

		/// <summary>
		/// Rewinds to 0 after stopping, so the next PlayAsBGM starts over; Pause keeps the position
		/// instead.
		/// </summary>
		public void Stop()
		{
			if (this.wavePlayer == null)
			{
				return;
			}

			if (this.waveStream == null)
			{
				return;
			}

			this.wavePlayer.Stop();
			this.waveStream.Position = 0L;
		}

		//Stopで止まらなかったものに対して、強制的にリセットを掛ける方法を記憶しておく…
		public void AbsoluteForceStop()
		{
			this.Stop();

			if (this.wavePlayer == null)
			{
				return;
			}

			// The new WaveOut has no PlaybackStopped subscription, so looping must be switched on
			// again with SetLoop.
			this.wavePlayer.Dispose();
			this.wavePlayer = null;

			this.wavePlayer = new WaveOut();
			this.wavePlayer.Init(this.waveStream);		
		}

		public void Pause()
		{
			if (this.wavePlayer == null)
			{
				return;
			}

			this.wavePlayer.Pause();
		}

		public void SetVolume(int volume)
		{
			if (this.waveChannel == null)
			{
				return;
			}

			// Maps 0 to 100 onto 0.0 to 1.0; for example, 50 becomes 0.5f.
			this.waveChannel.Volume = (float)volume / DEFAULT_VOLUME;
		}
		public int GetVolume()
		{
			if (this.waveChannel == null)
			{
				return DEFAULT_VOLUME;
			}
			// Rounded, so every value from 0 to 100 comes back as set.
			return (int)Math.Round(this.waveChannel.Volume * DEFAULT_VOLUME);
		}

		//ここから再生位置のセット・取得・取得後の計算等

		public long GetPosition()
		{
			if (this.waveStream == null)
			{
				//ウェーブがなんらかの事情でロードされてないため処理中止
				return ERROR_LENGTH;
			}


			long position = this.waveStream.Position;

			//ループによる位置情報のリセットによって、終了した状態であっても
			//ポジションが中途半端な状態で返却されるのを防ぐ
			if (this.ConfirmEndMusic() == true)
			{
				position = this.waveStream.Length;
			}

			return position;
		}

		public TimeSpan GetPositionAsTime()
		{
			if (this.waveStream == null)
			{
				//ウェーブがなんらかの事情でロードされてないため処理中止
				return new TimeSpan();
			}

			//終了判定をしてから行う・これが一番良さそうだ
			this.ConfirmEndMusic();

			return this.waveStream.CurrentTime;
		}

		public TimeSpan GetFinalPositionAsTime()
		{
			if (this.waveStream == null)
			{
				//ウェーブがなんらかの事情でロードされてないため処理中止
				return new TimeSpan();
			}

			//終了判定をしてから行う・これが一番良さそうだ
			this.ConfirmEndMusic();

			//最終位置を取得
			return this.waveStream.TotalTime;
		}

		//割合で移動させる //0.00f～1.00f
		public void SetPosition(double rate)
		{
			if (this.waveStream == null)
			{
				//ウェーブがなんらかの事情でロードされてないため処理中止
				return;
			}

			//現在の総音源再生位置
			long position = (long)(this.waveStream.Length * rate);
			this.waveStream.Position = position;
		}

		public void SetPosition(float timeSeconds)
		{
			if (this.waveStream == null)
			{
				//ウェーブがなんらかの事情でロードされてないため処理中止
				return;
			}

			//今回はfloatで行いたい（フレーム単位でセットするため）
			this.waveStream.CurrentTime = TimeSpan.FromSeconds(timeSeconds);
		}

		public long GetFinalPosition()
		{
			if (this.waveStream == null)
			{
				//ウェーブがなんらかの事情でロードされてないため処理中止
				return 0L;
			}

			return this.waveStream.Length;
		}

		public void SetLoop(Boolean bLoop)
		{
			if (waveStream == null)
			{
				return;
			}

			// Removing before adding keeps the handler from being subscribed twice when
			// SetLoop(true) is repeated; removing a handler that was never added does nothing.
			if (bLoop == true)
			{
				wavePlayer.PlaybackStopped -= new EventHandler<StoppedEventArgs>(LoopPlayCallback);
				wavePlayer.PlaybackStopped += new EventHandler<StoppedEventArgs>(LoopPlayCallback);
			}
			else
			{
				wavePlayer.PlaybackStopped -= new EventHandler<StoppedEventArgs>(LoopPlayCallback);
			}
		}

		void LoopPlayCallback(Object sender, StoppedEventArgs e)
		{
			// PlaybackStopped also fires after an explicit Stop, so while looping is on, a stopped
			// sound starts again from its beginning.
			this.PlayAsSE();
		}

		/// <summary>
		/// A paused player is reported as neither playing here nor stopping below.
		/// </summary>
		public bool ConfirmNowPlaying()
		{
			if (this.wavePlayer == null)
			{
				return false;
			}

			if (this.wavePlayer.PlaybackState == PlaybackState.Playing)
			{
				return true;
			}
			return false;
		}

		public bool ConfirmNowStopping()
		{
			if (this.wavePlayer == null)
			{
				return true;
			}

			if (this.wavePlayer.PlaybackState == PlaybackState.Stopped)
			{
				return true;
			}
			return false;
		}
	}
}
