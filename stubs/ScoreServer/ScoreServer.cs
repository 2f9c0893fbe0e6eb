// Stand-in for the game's leaderboard server at scores.example: postScore.php keeps each player's
// best score and name, cronHighscores.php answers "done", getnewrecord.php answers the top five as
// name$score$rank$uid lines. It also serves requests sent to it as a proxy, whatever their host.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

public static class ScoreServer
{
	class Entry
	{
		public string Name;
		public int Score;
	}

	public static void Main(string[] args)
	{
		Create(args).Run();
	}

	public static WebApplication Create(string[] args)
	{
		WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
		WebApplication app = builder.Build();
		Dictionary<string, Entry> scores = new Dictionary<string, Entry>();
		app.Run(context => Answer(context, scores));
		return app;
	}

	static async Task Answer(HttpContext context, Dictionary<string, Entry> scores)
	{
		IFormCollection form = context.Request.HasFormContentType ? await context.Request.ReadFormAsync() : FormCollection.Empty;
		string uid = form["uid"];
		string page = context.Request.Path.Value.Split('/').Last();
		string reply;
		lock (scores)
		{
			if (page == "postScore.php")
			{
				int score;
				int.TryParse(form["score"], out score);
				Entry entry;
				if (!scores.TryGetValue(uid ?? string.Empty, out entry))
					scores[uid ?? string.Empty] = entry = new Entry { Score = int.MinValue };
				entry.Name = form["name"];
				entry.Score = System.Math.Max(entry.Score, score);
				reply = "done";
			}
			else if (page == "cronHighscores.php")
				reply = "done";
			else if (page == "getnewrecord.php")
				reply = string.Join("\n", scores.OrderByDescending(p => p.Value.Score).Take(5)
					.Select((p, i) => p.Value.Name + "$" + p.Value.Score + "$" + (i + 1) + "$" + p.Key));
			else
			{
				context.Response.StatusCode = 404;
				reply = "no such page";
			}
		}
		await context.Response.WriteAsync(reply);
	}
}
