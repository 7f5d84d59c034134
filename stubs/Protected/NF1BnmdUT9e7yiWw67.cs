// Stand-in for the second form of the protected string table that the shipped build carries and
// the source does not (NF1BnmdUT9e7yiWw67.VHnixnpLv5y, called by DownloadCommand). It returns
// string.Empty for every id: it holds no text and decodes nothing.
namespace CSuDF9n3AWTqtOintb
{
    public static class NF1BnmdUT9e7yiWw67
    {
        public static string VHnixnpLv5y(int aId)
        {
            return string.Empty;
        }
    }
}
