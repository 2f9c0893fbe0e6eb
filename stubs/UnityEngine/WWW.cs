// Stand-in for Unity's WWW: a real HTTP POST of the form's fields. The setting UNICORN_WWW_PROXY
// (a URL such as http://127.0.0.1:5080) sends the requests through that proxy on this machine.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		private static HttpClient client;
		private static string clientProxy;
		private readonly Task<HttpResponseMessage> request;
		private string _text = string.Empty;
		private string _error;
		private bool finished;

		public WWW(string url, WWWForm form)
		{
			if (EngineHost.internetReachability == NetworkReachability.NotReachable)
				request = Task.FromException<HttpResponseMessage>(new HttpRequestException("no connection"));
			else
				request = Client().PostAsync(url, new FormUrlEncodedContent(form.fields));
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { Wait(); return _text; } }
		public string error { get { Wait(); return _error; } }

		private static HttpClient Client()
		{
			string proxy = Environment.GetEnvironmentVariable("UNICORN_WWW_PROXY");
			if (client == null || proxy != clientProxy)
			{
				clientProxy = proxy;
				HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
				if (handler.UseProxy)
					handler.Proxy = new WebProxy(proxy);
				client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
			}
			return client;
		}

		// Waits for the reply, so that a coroutine yielding this request resumes with it the next frame.
		internal bool Wait()
		{
			if (finished)
				return true;
			finished = true;
			try
			{
				HttpResponseMessage response = request.GetAwaiter().GetResult();
				string body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (response.IsSuccessStatusCode)
					_text = body;
				else
					_error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				_error = e.Message;
			}
			return true;
		}
	}
}
