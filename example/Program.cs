// The start: does the host's part that Unity would do (filled by the start issue).
public static class Program
{
    public static void Main(string[] args)
    {
    }
}
