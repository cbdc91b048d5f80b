// Stand-in for NetCoreAudio's Player, with the one member Notification.cs calls: it hands the sound
// file to Debian's aplay (alsa-utils) when that is installed, and plays nothing otherwise.
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace NetCoreAudio
{
    public class Player
    {
        public Task Play(string fileName)
        {
            string aplay = new[] { "/usr/bin/aplay", "/bin/aplay" }.FirstOrDefault(File.Exists);
            if (aplay == null)
                return Task.CompletedTask;

            var process = Process.Start(new ProcessStartInfo(aplay, "-q \"" + fileName + "\"") { UseShellExecute = false });
            return Task.Run(() => process.WaitForExit());
        }
    }
}
