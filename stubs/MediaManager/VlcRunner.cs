// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace VlcRunner
{
    public partial class App
    {
        public static string LogPath { get; set; }
    }

    public partial class AudioTrackInfo
    {

        public VlcRunner.Channels Channels { get; set; } = new VlcRunner.Channels();

        public string Language { get; set; }

        public string Title { get; set; }
        public int Id { get; set; }
    }

    public partial class Player
    {

        public void Pause()
        {
        }

        public bool Play()
        {
            return default;
        }

        public System.Threading.Tasks.Task Load(string filePathOrUrl)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }



        public double Rate { get; set; }


        public double Duration { get; set; }

        public double Position { get; set; }

        public global::PlayerInfo.States PlaybackState { get; set; }


        public Player(System.Windows.Controls.Image image)
        {
        }
        public Player()
        {
        }

        public void Stop()
        {
        }
    }

    public partial class Channels
    {
    }


}
