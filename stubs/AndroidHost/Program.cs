// Stands in for the Android device: runs the app (SyriLio.Droid's launcher activity) on the device stand-in with its data
// folder in the system's temp folder, prints the screen, and then takes the user's lines from standard input
// until their end, printing the screen after each:
//   tap <text>    taps what the screen labels so (button, list row, tab, menu item, map marker, ...)
//   type <text>   types into the focused entry (else the first on screen)
//   back          the back key
//   url <link>    a link tapped inside the web page on screen
// Permission requests are asked of the user (y/n, also on standard input); intents for other apps are printed.
using System;
using System.IO;
using System.Reflection;
using StandIn;

Device.Init(Path.Combine(Path.GetTempPath(), "syrilio-device"));
Device.AskPermission = permission =>
{
    Console.Write("Allow " + permission + "? (y/n) ");
    var answer = Console.ReadLine();
    Echo(answer);
    return answer?.Trim().StartsWith("y", StringComparison.OrdinalIgnoreCase) == true;
};
Device.IntentSent += intent => Console.WriteLine(">> intent for another app: " + intent);

Device.Start(Assembly.Load("SyriLioDroid"));
Print();
for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
{
    Echo("> " + line);
    var parts = line.Trim().Split(' ', 2);
    var text = parts.Length > 1 ? parts[1] : "";
    var done = parts[0] switch
    {
        "tap" => Device.Tap(text),
        "type" => Device.Type(text),
        "back" => Back(),
        "url" => Device.TapLink(text),
        _ => false,
    };
    if (!done)
    {
        Console.WriteLine("(nothing to " + line.Trim() + ")");
    }

    Print();
}

static bool Back()
{
    Device.Back();
    return true;
}

/// <summary>Shows piped input in the output, as typed input shows on the terminal.</summary>
static void Echo(string text)
{
    if (Console.IsInputRedirected)
    {
        Console.WriteLine(text);
    }
}

static void Print()
{
    Console.WriteLine(string.Join(Environment.NewLine, Device.Describe()));
    Console.WriteLine();
}
