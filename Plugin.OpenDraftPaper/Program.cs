using Plugin.Core.Services;

namespace Plugin.OpenDraftPaper
{
    class Program
    {
        static void Main(string[] args)
        {
            // Command-line arguments go unused; text and autocomplete are always sent empty.
            SocketClient.SendCommand(102, new
            {
                uid = "openDraftPaper",
                text = "",
                autocomplete = ""
            }, "127.0.0.1", 56403);
        }
    }
}
