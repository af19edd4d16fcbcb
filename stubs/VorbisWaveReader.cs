// Replacement for the NAudio.Vorbis package, which is not served here: a WaveStream that hands
// decoding on to the served package NVorbis and gives 32-bit float samples.
using System;
using System.IO;
using NAudio.Wave;

namespace NAudio.Vorbis
{
	public class VorbisWaveReader : WaveStream
	{
		readonly NVorbis.VorbisReader vorbisReader;
		readonly WaveFormat waveFormat;
		float[] sampleBuffer = new float[0];

		public VorbisWaveReader( string fileName ) : this( new NVorbis.VorbisReader( fileName ) ) { }

		public VorbisWaveReader( Stream sourceStream ) : this( new NVorbis.VorbisReader( sourceStream, false ) ) { }

		VorbisWaveReader( NVorbis.VorbisReader vorbisReader )
		{
			this.vorbisReader = vorbisReader;
			this.waveFormat = WaveFormat.CreateIeeeFloatWaveFormat( vorbisReader.SampleRate, vorbisReader.Channels );
		}

		public override WaveFormat WaveFormat { get { return this.waveFormat; } }

		// NVorbis counts in sample frames; a WaveStream counts in bytes.
		public override long Length { get { return this.vorbisReader.TotalSamples * this.waveFormat.BlockAlign; } }

		public override long Position
		{
			get { return this.vorbisReader.SamplePosition * this.waveFormat.BlockAlign; }
			set { this.vorbisReader.SamplePosition = value / this.waveFormat.BlockAlign; }
		}

		public override int Read( byte[] buffer, int offset, int count )
		{
			int sampleCount = count / this.waveFormat.BlockAlign * this.waveFormat.Channels;
			if ( this.sampleBuffer.Length < sampleCount )
			{
				this.sampleBuffer = new float[sampleCount];
			}

			int readSamples = this.vorbisReader.ReadSamples( this.sampleBuffer, 0, sampleCount );
			Buffer.BlockCopy( this.sampleBuffer, 0, buffer, offset, readSamples * sizeof( float ) );
			return readSamples * sizeof( float );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.vorbisReader.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
