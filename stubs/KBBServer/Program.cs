// Stand-in for the KBB upload server (KBB.cs, Uploads/Uploader1.ashx), on 127.0.0.1.
// It takes the two multipart POSTs of the KBB integration script: the XML order (room=1) and the plan image.
// A known login gets a new job number for the order, both files stored under <store>/<job number>/, and the
// same job number again for the image of that cadjobid; a login it does not know gets "-1".
// Start: KBBServer <port> <store folder> <users file>   (users file: one "login:password" a line)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace KBBServer
{
	public class KbbServer
	{
		private readonly HttpListener fListener = new HttpListener();
		private readonly string fStore;
		private readonly Dictionary<string, string> fUsers = new Dictionary<string, string>();
		private readonly Dictionary<string, int> fJobs = new Dictionary<string, int>();
		private int fLastJob;

		public KbbServer(int port, string store, string usersFile)
		{
			fStore = store;
			Directory.CreateDirectory(fStore);
			foreach (string line in File.ReadAllLines(usersFile))
			{
				int colon = line.IndexOf(':');
				if (colon > 0)
					fUsers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
			}
			fLastJob = 1000 + Directory.GetDirectories(fStore).Length;
			fListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}

		public void Start()
		{
			fListener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			fListener.Close();
		}

		private void Serve()
		{
			while (fListener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = fListener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string answer = Answer(context.Request);
				Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + answer);
				byte[] body = Encoding.ASCII.GetBytes(answer);
				context.Response.ContentType = "text/plain";
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		private string Answer(HttpListenerRequest request)
		{
			string login = request.QueryString["login"] ?? "";
			string password;
			if (request.HttpMethod != "POST" || !fUsers.TryGetValue(login, out password) || password != request.QueryString["password"])
				return "-1";

			string fileName;
			byte[] content = ReadFilePart(request, out fileName);
			string jobKey = login + "/" + request.QueryString["cadjobid"];
			int jobNo;
			lock (fJobs)
			{
				if (request.QueryString["room"] != null)
				{
					jobNo = ++fLastJob;
					fJobs[jobKey] = jobNo;
				}
				else if (!fJobs.TryGetValue(jobKey, out jobNo))
					return "-1";
			}
			string jobFolder = Path.Combine(fStore, jobNo.ToString());
			Directory.CreateDirectory(jobFolder);
			File.WriteAllBytes(Path.Combine(jobFolder, fileName), content);
			return jobNo.ToString();
		}

		// The one file part of a multipart/form-data body: its bytes and the name part of its filename.
		private static byte[] ReadFilePart(HttpListenerRequest request, out string fileName)
		{
			byte[] body;
			using (MemoryStream memory = new MemoryStream())
			{
				request.InputStream.CopyTo(memory);
				body = memory.ToArray();
			}
			string boundary = "--" + request.ContentType.Substring(request.ContentType.IndexOf("boundary=") + 9);
			string text = Encoding.GetEncoding(28591).GetString(body);
			int partStart = text.IndexOf(boundary);
			int headerEnd = text.IndexOf("\r\n\r\n", partStart) + 4;
			int partEnd = text.IndexOf("\r\n" + boundary, headerEnd);
			string header = text.Substring(partStart, headerEnd - partStart);
			int nameStart = header.IndexOf("filename=\"") + 10;
			string sentName = header.Substring(nameStart, header.IndexOf('"', nameStart) - nameStart);
			fileName = sentName.Substring(Math.Max(sentName.LastIndexOf('/'), sentName.LastIndexOf('\\')) + 1);
			byte[] content = new byte[partEnd - headerEnd];
			Array.Copy(body, headerEnd, content, 0, content.Length);
			return content;
		}

		public static int Main(string[] args)
		{
			if (args.Length != 3)
			{
				Console.Error.WriteLine("usage: KBBServer <port> <store folder> <users file>");
				return 2;
			}
			KbbServer server = new KbbServer(int.Parse(args[0]), args[1], args[2]);
			server.Start();
			Console.WriteLine("KBB stand-in listening on http://127.0.0.1:" + args[0] + "/Uploads/Uploader1.ashx");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
