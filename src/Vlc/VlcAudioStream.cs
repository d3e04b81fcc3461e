/*
 * Adapts a VLC audio track to IAudioStream and reports the channel count as its quality text.
 */
using VlcRunner;

namespace CytaRo.Vlc;

public class VlcAudioStream: IAudioStream
{
    private readonly AudioTrackInfo vlcTrack;

    public VlcAudioStream(AudioTrackInfo vlcTrack)
    {
        this.vlcTrack = vlcTrack;
    }

    public int Id => vlcTrack.Id;
    public string Name => vlcTrack.Title;
    public string Language => vlcTrack.Language;
    public string Quality => vlcTrack.Channels.ToString();
}
