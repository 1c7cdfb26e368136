// The host's part of the game: what Unity does when it starts this game (the scene, the frame loop
// and input). Filled in by the start of the program.
static class Program
{
    static void Main(string[] args)
    {
    }
}
