// Replacement for the sales company's apartment status API (that server cannot be had): an HTTP
// server on 127.0.0.1 that takes the POSTed form field ApartmentNumber and answers
// {"data":{"Status":"..."}} from apartments.json beside it. A number not in the file is answered
// with the status "Unknown", which the app does not know.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public static class StatusServer
{
    /// <summary>Starts answering on the prefix (such as "http://127.0.0.1:5080/") until the listener stops.</summary>
    public static HttpListener Start(string prefix, string dataFile)
    {
        var statuses = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(dataFile));
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                Answer(context, statuses);
            }
        });
        return listener;
    }

    static void Answer(HttpListenerContext context, Dictionary<string, string> statuses)
    {
        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
        string number = "";
        foreach (string pair in body.Split('&'))
        {
            string[] kv = pair.Split('=', 2);
            if (kv.Length == 2 && Uri.UnescapeDataString(kv[0]) == "ApartmentNumber")
                number = Uri.UnescapeDataString(kv[1].Replace('+', ' '));
        }
        string status = statuses.TryGetValue(number, out string s) ? s : "Unknown";
        byte[] reply = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { data = new { Status = status } }));
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(reply, 0, reply.Length);
        context.Response.Close();
    }

    static void Main(string[] args)
    {
        string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
        Start(prefix, Path.Combine(AppContext.BaseDirectory, "apartments.json"));
        Console.WriteLine("Apartment status server on " + prefix + " (Ctrl+C stops it)");
        Task.Delay(-1).Wait();
    }
}
