// Replacement for NAudio's Mp3FileReader, which decodes through Windows' ACM codec: this one hands
// decoding on to the served package NLayer and gives 32-bit float samples.
using System.IO;

namespace NAudio.Wave
{
	public class Mp3FileReader : WaveStream
	{
		readonly NLayer.MpegFile mpegFile;
		readonly WaveFormat waveFormat;

		public Mp3FileReader( string mp3FileName ) : this( new NLayer.MpegFile( mp3FileName ) ) { }

		public Mp3FileReader( Stream inputStream ) : this( new NLayer.MpegFile( inputStream ) ) { }

		Mp3FileReader( NLayer.MpegFile mpegFile )
		{
			this.mpegFile = mpegFile;
			this.waveFormat = WaveFormat.CreateIeeeFloatWaveFormat( mpegFile.SampleRate, mpegFile.Channels );
		}

		public override WaveFormat WaveFormat { get { return this.waveFormat; } }

		// MpegFile counts its length and position in bytes of float samples, as a WaveStream does.
		public override long Length { get { return this.mpegFile.Length; } }

		public override long Position
		{
			get { return this.mpegFile.Position; }
			set { this.mpegFile.Position = value; }
		}

		public override int Read( byte[] buffer, int offset, int count )
		{
			return this.mpegFile.ReadSamples( buffer, offset, count );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.mpegFile.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
