// The start: `dotnet run --project player [--data DIR] [--screen WxH] [--debug]` boots the game on
// AppMgr and reads typed commands from standard input (see README).
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        var o = new Scenes.Options();
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--data": o.dataPath = args[++i]; break;
                case "--debug": o.debug = true; break;
                case "--screen":
                    var wh = args[++i].Split('x');
                    o.width = int.Parse(wh[0]); o.height = int.Parse(wh[1]);
                    break;
                default:
                    Console.Error.WriteLine("usage: Player [--data DIR] [--screen WxH] [--debug]");
                    return 2;
            }
        }
        Scenes.Boot(o);
        new Host(Console.Out).Run(Console.In, !Console.IsInputRedirected);
        return 0;
    }
}
