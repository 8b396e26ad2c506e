// The start: does what Unity and the first scene would do, then runs frames.
public static class Program
{
    public static int Main(string[] args)
    {
        return 0;
    }
}
