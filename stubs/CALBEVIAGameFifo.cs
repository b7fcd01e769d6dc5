// Stand-in for the set-top platform's message channel (CALBEVIAGameFifo), which can't be had here,
// nor the device, licence server and store behind it: the members the scripts call, and the host's
// side that queues what the remote sends.
using System;
using System.Collections.Generic;

public static class CALBEVIAGameFifo
{
    static readonly Queue<string> waiting = new Queue<string>();

    public static void InitGameFifo() { Console.WriteLine("fifo: open"); }

    public static void SendMsg(string command, string argument)
    {
        Console.WriteLine("fifo: send " + command + " " + argument);
        // The licence server's stand-in always refuses; the store's answers unpaid: nothing comes back.
        if (command == "License") waiting.Enqueue("License:Trial");
    }

    /// <summary>
    /// The oldest waiting message, one a call; string.Empty when none waits.
    /// </summary>
    public static string GetCALBEVIAMsg() { return waiting.Count > 0 ? waiting.Dequeue() : string.Empty; }

    public static void SetScene(string name) { Console.WriteLine("fifo: scene " + name); }

    public static void StopConnect() { Console.WriteLine("fifo: closed"); }

    // The host's side: a message as the platform's remote sends it. A licence reply comes only from
    // the licence server, which always refuses: the remote's side refuses to pass one on.

    public static void Queue(string message) { if (!message.StartsWith("License:")) waiting.Enqueue(message); }

    public static void Reset() { waiting.Clear(); }
}
