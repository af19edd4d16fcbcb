// Plain stand-in for NAudio's Media Foundation readers (.m4a). Media Foundation is a service of the
// Windows host, which is not here: opening a file or stream says so.
using System;
using System.IO;

namespace NAudio.Wave
{
	public class MediaFoundationReader : WaveStream
	{
		public MediaFoundationReader( string file ) : this() { }

		protected MediaFoundationReader()
		{
			throw new NotSupportedException( "Media Foundation is a Windows service; it is not on this host." );
		}

		public override WaveFormat WaveFormat { get { return null; } }
		public override long Length { get { return 0L; } }
		public override long Position { get; set; }

		public override int Read( byte[] buffer, int offset, int count )
		{
			return 0;
		}
	}

	public class StreamMediaFoundationReader : MediaFoundationReader
	{
		public StreamMediaFoundationReader( Stream stream ) { }
	}
}
