// Stand-in for the game's web API: a local HTTP server on 127.0.0.1 answering what the host sets. Not the project's code.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class WebApiServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly ConcurrentDictionary<string, string> answers = new ConcurrentDictionary<string, string>();
    readonly List<(string Path, string Body)> requests = new List<(string Path, string Body)>();
    readonly string basePath;

    public WebApiServer(string baseUrl)
    {
        if (!baseUrl.EndsWith("/")) throw new ArgumentException("baseUrl must end with '/'", nameof(baseUrl));
        var uri = new Uri(baseUrl);
        if (uri.Host != "127.0.0.1") throw new ArgumentException("binds to 127.0.0.1 only", nameof(baseUrl));
        basePath = uri.AbsolutePath;
        listener.Prefixes.Add(baseUrl);
        listener.Start();
        new Thread(Loop) { IsBackground = true, Name = "WebApiServer" }.Start();
    }

    public void Answer(string path, string json) => answers[path.TrimStart('/')] = json;

    public IReadOnlyList<(string Path, string Body)> Requests { get { lock (requests) return requests.ToArray(); } }

    void Loop()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = listener.GetContext(); } catch (Exception) { return; }
            try { Handle(ctx); } catch (Exception) { try { ctx.Response.Abort(); } catch (Exception) { } }
        }
    }

    void Handle(HttpListenerContext ctx)
    {
        string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
        path = path.StartsWith(basePath) ? path.Substring(basePath.Length) : path.TrimStart('/');
        string body;
        using (var r = new StreamReader(ctx.Request.InputStream, ctx.Request.ContentEncoding ?? Encoding.UTF8)) body = r.ReadToEnd();
        lock (requests) requests.Add((path, body));

        bool known = answers.TryGetValue(path, out var json);
        var bytes = Encoding.UTF8.GetBytes(known ? json : "{\"status\":\"0\"}");
        var res = ctx.Response;
        res.StatusCode = known ? 200 : 404;
        res.ContentType = "application/json; charset=utf-8";
        res.ContentEncoding = Encoding.UTF8;
        res.ContentLength64 = bytes.Length;
        res.OutputStream.Write(bytes, 0, bytes.Length);
        res.Close();
    }

    public void Dispose()
    {
        try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
    }
}
