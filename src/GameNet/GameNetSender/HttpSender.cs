/*
 * Sends blocking HTTP POST requests to the game server and turns the JSON reply into a T through
 * JsonConvertor<T>. Each request uses a ten-second timeout, an octet-stream content type and a
 * static CookieContainer, so cookies set by one reply go out with later requests. Because they are
 * statics of a generic class, the container and allDone exist once per closed type T. Any
 * exception is logged and yields default(T), which is null for reference types. A console-driven
 * variant writes its body on a callback thread, and two helpers build escaped query strings and
 * inflate gzip text.
 */
using System;
using System.Net;
using System.IO;
using System.Collections;
using System.Text;
using JsonFx.Json;
using System.IO.Compression;
using System.Threading;
using UnityEngine;

namespace GameNet.GameNetSender
{
	public class HttpSender<T>
	{
		const string SERVER_URL = "http://api.game-server.example/";
		
		const string GATE_SERVER_URL = "http://api.game-server.example/";

		/// <summary>
		/// Shared across all callers; reset before each wait.
		/// </summary>
		public  static ManualResetEvent allDone = new ManualResetEvent(false);

		static CookieContainer m_cookieContainer = new CookieContainer();


		/// <summary>
		/// Sends the command twice: appended to the base URL as the path, and as the UTF-8 request
		/// body. The reply is logged with the full URL before parsing.
		/// </summary>
		public static T RequstServerDTY(string command)
		{
			try
			{
				T t = default(T);
				byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(command);
				HttpWebRequest myWebRequest =(HttpWebRequest)WebRequest.Create(new System.Uri( SERVER_URL + command));
				myWebRequest.Timeout = 10000;
				myWebRequest.Method ="POST";
				myWebRequest.ContentType = "application/octet-stream";
				//发送Cookie信息到服务端
				myWebRequest.CookieContainer = HttpSender<T>.m_cookieContainer;
				// Set before GetRequestStream, since HttpWebRequest fixes the body length once the
				// stream is opened.
				myWebRequest.ContentLength = byteArray.Length;
				Stream myStream = myWebRequest.GetRequestStream();

				myStream.Write(byteArray, 0, byteArray.Length);

				// GetResponse blocks the calling thread until the reply arrives or the timeout
				// elapses.
				HttpWebResponse response =(HttpWebResponse) myWebRequest.GetResponse();
				StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
				string responseStr = sr.ReadToEnd();
				Debug.Log( SERVER_URL + command + "   "+ responseStr );
				t = JsonConvertor<T>.Json2Object (responseStr);


				sr.Close ();
				response.Close ();
				myStream.Close();
				
				return t;
			}
			catch (Exception e )
			{
				Debug.Log("SERVER_URL : "+SERVER_URL+"  command : "+command +"  "+ e);
				return default(T);
			}
			
		}


		/// <summary>
		/// Posts the command as the body to the base URL and decodes the reply as UTF-8.
		/// </summary>
		public static T RequstServerForData(string command)
		{
			try
			{
				T t = default(T);
				byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(command);
				HttpWebRequest myWebRequest =(HttpWebRequest)WebRequest.Create(new System.Uri( SERVER_URL));
				myWebRequest.Timeout = 10000;
				myWebRequest.Method ="POST";
				myWebRequest.ContentType = "application/octet-stream";
				//发送Cookie信息到服务端
				myWebRequest.CookieContainer = HttpSender<T>.m_cookieContainer;
				myWebRequest.ContentLength = byteArray.Length;
				Stream myStream = myWebRequest.GetRequestStream();
				
				myStream.Write(byteArray, 0, byteArray.Length);
				
				HttpWebResponse response =(HttpWebResponse) myWebRequest.GetResponse();
				
				//得到回应的字符串
				StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);

				string responseStr = sr.ReadToEnd();
				
				Debug.Log( command + "   "+ responseStr );
				t = JsonConvertor<T>.Json2Object (responseStr);
				
				
				sr.Close ();
				response.Close ();
				myStream.Close();
				
				return t;

				
			}
			catch (Exception e )
			{
			Debug.Log("SERVER_URL : "+SERVER_URL+"  command : "+command +"  "+ e);
				return default(T);
			}
			
		}


		/// <summary>
		/// Same request and parsing as RequstServerForData, posting to SERVER_URL, but without
		/// logging the reply.
		/// </summary>
		public static T RequstGateServerForData(string command)
		{
			try
			{
				T t = default(T);
				byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(command);
				HttpWebRequest myWebRequest =(HttpWebRequest)WebRequest.Create(new System.Uri( SERVER_URL));
				myWebRequest.Timeout = 10000;
				myWebRequest.Method ="POST";
				myWebRequest.ContentType = "application/octet-stream";
				//发送Cookie信息到服务端
				myWebRequest.CookieContainer = HttpSender<T>.m_cookieContainer;
				myWebRequest.ContentLength = byteArray.Length;
				Stream myStream = myWebRequest.GetRequestStream();
				
				myStream.Write(byteArray, 0, byteArray.Length);
				
				HttpWebResponse response =(HttpWebResponse) myWebRequest.GetResponse();
				
				//得到回应的字符串
				StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);

				string responseStr = sr.ReadToEnd();
				
				t = JsonConvertor<T>.Json2Object (responseStr);
				
				
				sr.Close ();
				response.Close ();
				myStream.Close();
				
				return t;
				
				
			}
			catch (Exception e )
			{
			Debug.Log("SERVER_URL : "+SERVER_URL+"  command : "+command +"  "+ e);
				return default(T);
			}
			
		}

		/// <summary>
		/// ReadCallback posts the command followed by the line typed on the console, and the body
		/// sets its own length.
		/// </summary>
		public static T GetPostServerRequstTestString(string theCommand)
		{
			try
			{
				T executeObject = default(T);
				byte[] bytesToSend = System.Text.Encoding.UTF8.GetBytes(theCommand);

				HttpWebRequest theRequest =(HttpWebRequest)WebRequest.Create(new System.Uri( SERVER_URL));

				theRequest.Timeout = 10000;
				theRequest.Method ="POST";
				theRequest.ContentType = "application/octet-stream";
				theRequest.CookieContainer = HttpSender<T>.m_cookieContainer;

				// Reset must come before BeginGetRequestStream, so a Set left over from an earlier
				// call cannot release WaitOne early.
				allDone.Reset();
				theRequest.BeginGetRequestStream(new AsyncCallback(ReadCallback),new object[] { theRequest, bytesToSend } );
				// Blocks until ReadCallback has written and closed the body; GetResponse below
				// must not run before that.
				allDone.WaitOne();
				HttpWebResponse response =(HttpWebResponse) theRequest.GetResponse();
				
				//得到回应的字符串
				StreamReader theStreamReader = new StreamReader(response.GetResponseStream(),  Encoding.Default);

				string resultString =  theStreamReader.ReadToEnd();

				executeObject =(T)  JsonConvertor<T>.Json2Object (resultString);
				
				theStreamReader.Close ();
				response.Close ();
				
				return executeObject;			
				
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return default(T);
			}
			
		}

		/// <summary>
		/// state must be the two-element array built by GetPostServerRequstTestString, with the
		/// request first and the bytes second.
		/// </summary>
		private static void ReadCallback(IAsyncResult asynchronousResult)
		{
			object[] state = (object[])asynchronousResult.AsyncState;
			HttpWebRequest myWebRequest = (HttpWebRequest)state[0];
			byte[] commandBytes = (byte[])state[1];

			Stream theStream =  myWebRequest.EndGetRequestStream(asynchronousResult);
			System.Console.WriteLine("Please enter the input data to be posted:");

			//Post设置参数; no console gives no line
			String postData = System.Console.ReadLine() ?? string.Empty;

			byte[] postBytes = Encoding.UTF8.GetBytes(postData);

			theStream.Write(commandBytes, 0, commandBytes.Length);
			theStream.Write(postBytes, 0, postBytes.Length);
			// Closing the stream finishes the body before allDone.Set wakes the waiting caller.
			theStream.Close();

			allDone.Set();
		}

		public static string buildQueryStringHashTable(Hashtable ht)

		{

			StringBuilder sb = new StringBuilder();

			foreach (DictionaryEntry item in ht)

			{
				sb.Append(
					WWW.EscapeURL(item.Key.ToString()) + "=" + WWW.EscapeURL(item.Value.ToString())+"&");
			}
			
			return sb.ToString();

		}



		/// <summary>
		/// Treats each char as one byte, so only chars up to 255 survive; reads until the stream ends.
		/// </summary>
		public static string UnZipPhp(string value)
		{
			byte[] byteArray = new byte[value.Length];
			int i = 0;
			foreach (var vt in value.ToCharArray())
			{
				byteArray[i++] = (byte)vt;
			}
			MemoryStream msDecompressed = new MemoryStream(byteArray);
			GZipStream gzipDecompressed = new GZipStream(msDecompressed, CompressionMode.Decompress);
			// The read buffer is reused at the compressed length, and the loop copies each chunk
			// until Read returns 0.
			byteArray = new byte[byteArray.Length];
			MemoryStream msText = new MemoryStream();
			int read;
			while ((read = gzipDecompressed.Read(byteArray, 0, byteArray.Length)) > 0)
			{
				msText.Write(byteArray, 0, read);
			}
			byteArray = msText.ToArray();
			int decompressedByteCount = byteArray.Length;
			StringBuilder decompressedText = new StringBuilder(decompressedByteCount);
			// Each output byte becomes one char, so multi-byte UTF-8 text comes back as separate
			// chars in the 0–255 range rather than as decoded characters.
			for (int j = 0; j < decompressedByteCount; j++)
			{
				decompressedText.Append((char)byteArray[j]);
			}

			gzipDecompressed.Close();
			msDecompressed.Close();

			gzipDecompressed.Dispose();
			msDecompressed.Dispose();

			return decompressedText.ToString();
		}
	}
}
