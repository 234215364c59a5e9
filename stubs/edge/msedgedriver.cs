// Stand-in for msedgedriver (Microsoft Edge WebDriver) on this machine: a plain W3C WebDriver server.
//
// Selenium starts it with --port=N. POST /session launches the browser binary named in the
// ms:edgeOptions capability (Hp_Edge.exe; Mono runs a managed .exe as it is) and answers a session;
// DELETE /session ends it. No page renderer exists here, so element searches find nothing and other
// commands are unknown. It is a C# program so that it still runs after a driver update has unzipped
// it without the exec bit. HpEdge finds it beside itself as msedgedriver.exe.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

internal static class Msedgedriver
{
    private static readonly JavaScriptSerializer json = new JavaScriptSerializer();
    private static readonly Dictionary<string, Process> sessions = new Dictionary<string, Process>();

    private static void Main(string[] args)
    {
        string port = args.Where(a => a.StartsWith("--port=")).Select(a => a.Substring(7)).LastOrDefault() ?? "9515";
        var listener = new HttpListener();
        listener.Prefixes.Add("http://localhost:" + port + "/");
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("Starting msedgedriver stand-in on port " + port);
        bool running = true;
        while (running)
        {
            HttpListenerContext context = listener.GetContext();
            string method = context.Request.HttpMethod;
            string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            bool known = parts.Length >= 2 && parts[0] == "session" && sessions.ContainsKey(parts[1]);
            Console.Error.WriteLine("msedgedriver: " + method + " " + context.Request.Url.AbsolutePath);
            if (method == "GET" && parts[0] == "status")
                Answer(context, 200, new { ready = true, message = "ready" });
            else if (method == "GET" && parts[0] == "shutdown")
            {
                Answer(context, 200, null);
                foreach (Process browser in sessions.Values)
                    End(browser);
                running = false;
            }
            else if (method == "POST" && parts.Length == 1 && parts[0] == "session")
                NewSession(context);
            else if (method == "POST" && known && parts.Length == 3 && parts[2] == "elements")
                Answer(context, 200, new object[0]);
            else if (method == "POST" && known && parts.Length == 3 && parts[2] == "element")
                Answer(context, 404, new { error = "no such element", message = "no page renderer here", stacktrace = "" });
            else if (method == "DELETE" && known && parts.Length == 2)
            {
                End(sessions[parts[1]]);
                sessions.Remove(parts[1]);
                Answer(context, 200, null);
            }
            else
                Answer(context, 404, new { error = "unknown command", message = method + " " + context.Request.Url.AbsolutePath, stacktrace = "" });
        }
        listener.Stop();
    }

    private static void NewSession(HttpListenerContext context)
    {
        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
        Dictionary<string, object> wanted = Part(json.DeserializeObject(body), "capabilities");
        var capabilities = new Dictionary<string, object>(Part(wanted, "alwaysMatch"));
        if (wanted.TryGetValue("firstMatch", out object firstMatch))
            foreach (var pair in Part(firstMatch, 0))
                capabilities[pair.Key] = pair.Value;
        Dictionary<string, object> edgeOptions = Part(capabilities, "ms:edgeOptions");
        if (!edgeOptions.TryGetValue("binary", out object binary) || string.IsNullOrEmpty(binary as string))
        {
            Answer(context, 500, new { error = "session not created", message = "no binary in ms:edgeOptions", stacktrace = "" });
            return;
        }
        string arguments = edgeOptions.TryGetValue("args", out object list) ? string.Join(" ", ((IList)list).Cast<string>()) : "";
        string session = Guid.NewGuid().ToString("N");
        sessions[session] = Process.Start(new ProcessStartInfo((string)binary, arguments) { UseShellExecute = false });
        object browserName = capabilities.TryGetValue("browserName", out object name) ? name : "webview2";
        Answer(context, 200, new { sessionId = session, capabilities = new { browserName } });
    }

    /// <summary>A JSON object's member, or a JSON array's item, as an object; empty when it is missing.</summary>
    private static Dictionary<string, object> Part(object parent, object key)
    {
        object value = parent is Dictionary<string, object> map ? (map.TryGetValue((string)key, out object member) ? member : null)
            : parent is IList list && key is int index && index < list.Count ? list[index] : null;
        return value as Dictionary<string, object> ?? new Dictionary<string, object>();
    }

    private static void End(Process browser)
    {
        if (!browser.HasExited)
            browser.Kill();
    }

    private static void Answer(HttpListenerContext context, int status, object value)
    {
        byte[] body = Encoding.UTF8.GetBytes(json.Serialize(new Dictionary<string, object> { { "value", value } }));
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json; charset=utf-8";
        context.Response.ContentLength64 = body.Length;
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }
}
