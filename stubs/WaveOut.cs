// Stand-in for NAudio's WaveOut, which plays through winmm.dll, Windows' sound device. There is no
// such device here: like a sound card, this pulls the provider given to Init on a background thread
// at the real-time rate of its format, and lets the sound go nowhere.
using System;
using System.Diagnostics;
using System.Threading;

namespace NAudio.Wave
{
	public class WaveOut : IWavePlayer
	{
		IWaveProvider waveProvider;
		Thread playThread;
		PlaybackState playbackState = PlaybackState.Stopped;
		bool bDisposed;
		// Like the device, PlaybackStopped is raised on the context that made the player.
		readonly SynchronizationContext syncContext = SynchronizationContext.Current;

		public event EventHandler<StoppedEventArgs> PlaybackStopped;

		public PlaybackState PlaybackState { get { return this.playbackState; } }
		public float Volume { get; set; } = 1.0f;
		public WaveFormat OutputWaveFormat { get { return this.waveProvider.WaveFormat; } }

		public void Init( IWaveProvider waveProvider )
		{
			this.waveProvider = waveProvider;
		}

		public void Play()
		{
			lock ( this )
			{
				if ( this.bDisposed || this.playbackState == PlaybackState.Playing )
				{
					return;
				}
				// The new thread first waits for the one that played before, so only one reads.
				Thread pastThread = this.playThread;
				this.playbackState = PlaybackState.Playing;
				this.playThread = new Thread( this.PlayThread ) { IsBackground = true };
				this.playThread.Start( pastThread );
			}
		}

		public void Stop()
		{
			if ( this.ChangeState( PlaybackState.Stopped, PlaybackState.Playing, PlaybackState.Paused ) )
			{
				this.RaisePlaybackStopped();
			}
		}

		public void Pause()
		{
			this.ChangeState( PlaybackState.Paused, PlaybackState.Playing );
		}

		public void Dispose()
		{
			this.bDisposed = true;
			this.ChangeState( PlaybackState.Stopped, PlaybackState.Playing, PlaybackState.Paused );
		}

		// From one of fromStates to state; then waits until the playing thread has left off.
		bool ChangeState( PlaybackState state, params PlaybackState[] fromStates )
		{
			Thread thread;
			lock ( this )
			{
				if ( Array.IndexOf( fromStates, this.playbackState ) < 0 )
				{
					return false;
				}
				this.playbackState = state;
				thread = this.playThread;
			}
			JoinThread( thread );
			return true;
		}

		static void JoinThread( object thread )
		{
			if ( thread != null && thread != Thread.CurrentThread )
			{
				( ( Thread )thread ).Join();
			}
		}

		void PlayThread( object pastThread )
		{
			JoinThread( pastThread );
			WaveFormat format = this.waveProvider.WaveFormat;
			// A tenth of a second a read, in whole blocks.
			byte[] buffer = new byte[Math.Max( 1, format.AverageBytesPerSecond / 10 / format.BlockAlign ) * format.BlockAlign];
			Stopwatch clock = Stopwatch.StartNew();
			long playedBytes = 0;

			while ( this.playThread == Thread.CurrentThread && this.playbackState == PlaybackState.Playing )
			{
				int readBytes = this.waveProvider.Read( buffer, 0, buffer.Length );
				if ( readBytes == 0 )
				{
					lock ( this )
					{
						if ( this.playThread != Thread.CurrentThread || this.playbackState != PlaybackState.Playing )
						{
							return;
						}
						this.playbackState = PlaybackState.Stopped;
					}
					this.RaisePlaybackStopped();
					return;
				}

				playedBytes += readBytes;
				long waitMilliseconds = playedBytes * 1000 / format.AverageBytesPerSecond - clock.ElapsedMilliseconds;
				if ( waitMilliseconds > 0 )
				{
					Thread.Sleep( ( int )waitMilliseconds );
				}
			}
		}

		void RaisePlaybackStopped()
		{
			EventHandler<StoppedEventArgs> handler = this.PlaybackStopped;
			if ( handler == null )
			{
				return;
			}
			if ( this.syncContext == null )
			{
				handler( this, new StoppedEventArgs( null ) );
				return;
			}
			this.syncContext.Post( state => handler( this, new StoppedEventArgs( null ) ), null );
		}
	}
}
