// Stand-in for the string decoder that the code's hidden strings go through.
// It decodes nothing: it returns the hidden key unchanged.

internal static class Module
{
    public static string DecodeString(string value, int key)
    {
        return value;
    }
}
