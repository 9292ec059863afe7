// The phone: starts the app, then runs the commands of standard input, one a line, printing the screen after each.
using System;
var phone = new Phone.Device();
Console.Write(phone.Start());
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
{
    if (Console.IsInputRedirected)
        Console.WriteLine("> " + line);
    Console.Write(phone.Run(line));
}
