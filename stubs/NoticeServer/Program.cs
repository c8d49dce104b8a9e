// Stand-in for the game's notice server: answers GET /veterandriver/notification.php with the current text of FILE, on 127.0.0.1 only.
using System;
using System.IO;
using System.Net;
using System.Text;

if (args.Length != 2 || !int.TryParse(args[0], out int port))
{
	Console.Error.WriteLine("usage: NoticeServer PORT FILE");
	return 2;
}
string file = args[1];
HttpListener listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
listener.Start();
Console.WriteLine("listening on http://127.0.0.1:" + port + "/ serving " + file);
while (true)
{
	HttpListenerContext context = listener.GetContext();
	HttpListenerResponse response = context.Response;
	byte[] body;
	if (context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath == "/veterandriver/notification.php" && File.Exists(file))
	{
		body = Encoding.UTF8.GetBytes(File.ReadAllText(file, Encoding.UTF8));
		response.StatusCode = 200;
	}
	else
	{
		body = Encoding.UTF8.GetBytes("not found\n");
		response.StatusCode = 404;
	}
	response.ContentType = "text/plain; charset=utf-8";
	response.ContentLength64 = body.Length;
	try
	{
		response.OutputStream.Write(body, 0, body.Length);
		response.Close();
	}
	catch (Exception e) when (e is IOException || e is HttpListenerException)
	{
		// The client went away; serve the next one.
	}
}
