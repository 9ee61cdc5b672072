// Stand-in for Module1: the first commit's SERT reveals hidden strings, and they stay hidden here:
// SERT hands back the text that it is given, unchanged.
public static class Module1
{
    public static string SERT(string text, int key)
    {
        return text;
    }
}
