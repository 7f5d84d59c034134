// Stand-in for the protected string table that the shipped build carries and the source does not.
// It returns string.Empty for every id: it holds no text and decodes nothing, so the builders that
// call it keep their shape and yield no SQL text.
namespace SqlFragments
{
    public static class SqlFragments
    {
        public static string Get(int aId)
        {
            return string.Empty;
        }
    }
}
