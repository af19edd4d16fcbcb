/*
 * Exercises NORRIDEX_NAudioLibrary.Music on a short tone in three formats: loading, length,
 * playing to the end, stopping, looping, pausing, volume and position, together with loads that
 * fail and the static Safe helpers called with null. Playback runs alongside the test thread, so
 * most checks poll with SpinWait and time limits instead of checking once.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Music = NORRIDEX_NAudioLibrary.Music;

namespace UltimaKitchenTimer.Tests
{
    /// <summary>
    /// Music over NAudio and the stand-in sound device.
    /// </summary>
    public class MusicTests : TestBase
    {
        // Its namespace and the folder Data name the embedded tone.wav.
        class SoundForm : Form { }

        [Theory]
        [InlineData("tone.wav")]
        [InlineData("tone.mp3")]
        [InlineData("tone.ogg")]
        public void SoundLoadsPlaysEndsStopsAndLoops(string dataName)
        {
            Music music = new Music();
            Assert.Equal(Music.enERROR.NOT_ERROR, music.LoadAnything(CopyData(dataName, dataName)));
            // The tone lasts about 0.3 s, and the range allows each format's length to differ
            // slightly.
            Assert.InRange(music.GetFinalPositionAsTime().TotalSeconds, 0.29, 0.4);

            music.PlayAsBGM();
            Assert.True(music.ConfirmNowPlaying());
            // At the end, the position rests on the final position and playback reports stopped
            // within a second.
            Assert.True(SpinWait.SpinUntil(music.ConfirmEndMusic, 3000));
            Assert.Equal(music.GetFinalPosition(), music.GetPosition());
            Assert.True(SpinWait.SpinUntil(music.ConfirmNowStopping, 1000));
            Assert.Equal(music.GetFinalPositionAsTime(), music.GetPositionAsTime());

            // Stop rewinds the position to 0.
            music.Stop();
            Assert.True(music.ConfirmNowStopping());
            Assert.Equal(0L, music.GetPosition());

            // Over three lengths of the tone later, the loop has started it over.
            music.SetLoop(true);
            music.PlayAsBGM();
            Thread.Sleep(1000);
            // After a one-second sleep, more than three tone lengths, the sound is still playing
            // and not at its end, which shows the loop restarted it.
            Assert.True(SpinWait.SpinUntil(() => music.ConfirmNowPlaying() && !music.ConfirmEndMusic(), 500));
            // Without looping, the current pass runs out, and a second later the sound has
            // stopped.
            music.SetLoop(false);
            Thread.Sleep(1000);
            // NVorbis gives a rewound .ogg a few samples fewer, so its end is checked as not past the end.
            Assert.True(music.ConfirmNowStopping() && music.GetPositionAsTime() <= music.GetFinalPositionAsTime());
            music.Invalidate();
            Assert.True(music.ConfirmNowStopping());
        }

        [Fact]
        public void PauseVolumeAndPositionOfAResourceSound()
        {
            Music music = new Music();
            // The embedded resource is found through SoundForm's type and the folder name "Data".
            Assert.Equal(Music.enERROR.NOT_ERROR, music.LoadWaveFromResource(new SoundForm(), "Data", "tone.wav"));

            for (int volume = 0; volume <= 100; volume++)
            {
                music.SetVolume(volume);
                Assert.Equal(volume, music.GetVolume());
            }
            // The double overload takes a fraction of the length, so 0.5 lands mid-sound within 8
            // units, while the float overload takes seconds, so 0.1f gives 0.1 s.
            music.SetPosition(0.5);
            Assert.InRange(music.GetPosition(), music.GetFinalPosition() / 2 - 8, music.GetFinalPosition() / 2 + 8);
            music.SetPosition(0.1f);
            Assert.Equal(0.1, music.GetPositionAsTime().TotalSeconds, 3);

            music.PlayAsBGM();
            // A paused sound counts as neither playing nor stopped, and its position does not move
            // during the 200 ms sleep.
            music.Pause();
            Assert.False(music.ConfirmNowPlaying());
            Assert.False(music.ConfirmNowStopping());
            long paused = music.GetPosition();
            Thread.Sleep(200);
            Assert.Equal(paused, music.GetPosition());
            // PlayAsSE after a pause leaves the position below the paused one, so playback starts
            // from the beginning again instead of resuming.
            music.PlayAsSE();
            Assert.True(music.GetPosition() < paused);
            music.Invalidate();
        }

        [Fact]
        public void BrokenOrUnknownSoundIsNotLoadedAndSafeHelpersPassOverNull()
        {
            File.WriteAllText("broken.ogg", "not a sound");
            File.WriteAllText("sound.flac", "not read");
            // A file with sound contents that cannot be read, and a .flac extension, both give
            // NOT_LOAD, while the upper-case .WAV name still loads.
            Assert.Equal(Music.enERROR.NOT_LOAD, new Music().LoadAnything("broken.ogg"));
            Assert.Equal(Music.enERROR.NOT_LOAD, new Music().LoadAnything("sound.flac"));
            Assert.Equal(Music.enERROR.NOT_ERROR, new Music().LoadAnything(CopyData("tone.wav", "LOUD.WAV")));

            Music nothing = null;
            // The Safe helpers accept a null Music without throwing.
            NORRIDEX_NAudioLibrary.SafePlay(nothing);
            NORRIDEX_NAudioLibrary.SafePause(nothing);
            NORRIDEX_NAudioLibrary.SafeStop(nothing);
            Music[] musics = { new Music(), null };
            Assert.Equal(Music.enERROR.NOT_ERROR, musics[0].LoadOgg(CopyData("tone.ogg", "tone.ogg")));
            NORRIDEX_NAudioLibrary.SafePlay(musics[0]);
            Assert.True(musics[0].ConfirmNowPlaying());
            // SafeInvalidateMusic takes the array by ref, copes with its null entry and sets the
            // array to null.
            NORRIDEX_NAudioLibrary.SafeInvalidateMusic(ref musics);
            Assert.Null(musics);
        }
    }
}
