/*
 * Checks the sound system on the server: once the module is set to Server and the multimedia
 * system is prepared, exactly one output device must be found. It must be an ASIO device working
 * in both directions with a single output channel. A generated three-second MP3 then becomes an
 * audio file item whose duration is read from the file itself.
 */
using System;
using System.IO;
using System.Linq;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Modules;
using JalleRio.Alnofen.CarmenSystem.Support;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The sound system as the startup's audio step and the audio items see it.
/// </summary>
[Collection("Station")]
public class AudioEngineTests
{
    [Fact]
    public void The_server_finds_the_one_output_device_and_reads_a_files_real_duration()
    {
        using (var station = new TestStation())
        {
            // The module is set before PrepareMultimediaSystem so that the preparation runs as it
            // does on the server.
            CarmenKernel.Module = ModulesEnum.Server;
            MMSoftSupport.PrepareMultimediaSystem();

            var device = MMSoftSupport.GetDevices().Single();
            Assert.Equal(TypeAudioDriverEnum.ASIO, device.Type);
            Assert.Equal(StreamDirectionAudioDriverEnum.Both, device.StreamDirection);
            Assert.Single(device.ChannelsOutput);

            string file = TestAudio.MakeMp3(Path.Combine(station.Folder, "jingle.mp3"), 3000, "Carmen", "Station ID");
            audiofiles item = audiofilesBE.CreateAudiofileObject(new digitalfade { id = Guid.NewGuid(), fadetime = 100 }, new FileInfo(file));

            // The duration comes from decoding the file, so a 3000 ms tone is accepted within 50
            // ms either way.
            Assert.InRange(item.duration, 2950, 3050);
            // For an audio file item the full path is the path of the file it was created from.
            Assert.Equal(file, AudioItemBE.GetFullAudioFile(item));
        }
    }
}
